/*
 * Provides the EF Core repository for WRule entities and adds a lookup of a single rule by its
 * exact Name.
 */
using Zalvotia.Ics.TestRoom.Records;
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using System.Linq;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public class WRuleRepository : EfCoreRepository<ITestRoomDbContext, WRule, Guid>,IWRuleRepository
    {
        public WRuleRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }

        public async Task<WRule> GetByNameAsync(string name)
        {
            var queryable = await GetQueryableAsync();
            // FirstOrDefault runs synchronously after the awaited fetch of the queryable and
            // returns null when no rule has that name. When names repeat, the row the database
            // returns first wins.
            return queryable.FirstOrDefault(x => x.Name == name);
        }
    }
}
