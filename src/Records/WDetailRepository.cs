/*
 * Provides the EF Core repository for WDetail entities keyed by Guid and adds a lookup of every
 * detail that belongs to one record id.
 */
using Zalvotia.Ics.TestRoom.Records;
using System;
using System.Collections.Generic;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using System.Linq;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class WDetailRepository : EfCoreRepository<ITestRoomDbContext, WDetail, Guid>,IWDetailRepository
    {
        public WDetailRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }

        public async Task<List<WDetail>> GetAllListAsync(Guid recordId)
        {
            var queryable = await GetQueryableAsync();
            // The RecordId filter runs in the database, but ToList executes it synchronously after
            // the awaited fetch of the queryable; a record id with no details yields an empty
            // list, not null.
            return queryable.Where(x => x.RecordId == recordId).ToList();
        }
    }
}
