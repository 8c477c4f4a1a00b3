/*
 * Provides the EF Core repository for YRecord entities and adds a lookup by the Machine and TestNo
 * pair.
 */
using Zalvotia.Ics.TestRoom.Records;
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class YRecordRepository : EfCoreRepository<ITestRoomDbContext, YRecord, Guid>,IYRecordRepository
    {
        public YRecordRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }

        public Task<YRecord> GetAsync(string machine,string testNo)
        {
            // Both fields must match exactly. Despite the Get prefix, FindAsync yields null when
            // no record has that pair, so callers must check the result.
            return FindAsync(x => x.Machine == machine && x.TestNo == testNo);
        }
    }
}
