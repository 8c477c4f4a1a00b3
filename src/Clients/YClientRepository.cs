/*
 * Repository for YClient entities that reads a client by code through a distributed cache. It
 * falls back to a database query across all tenants when the code is not yet cached. The code
 * listing loads the current tenant's clients and keeps only their codes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Threading;
using Zalvotia.Ics.TestRoom.Clients;

namespace Zalvotia.Ics.TestRoom.Clients;

public class YClientRepository : EfCoreRepository<ITestRoomDbContext, YClient, Guid>, IYClientRepository
{
    private  readonly IDistributedCache<YClient> _cache;
    public YClientRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider,IDistributedCache<YClient> cache ) : base(dbContextProvider)
    {
        _cache=cache;
    }

    public async Task<YClient> GetCacheAsync(string code)
    {
        // Switching to the host context removes the tenant from ABP's normalized cache key, so
        // every tenant's callers share one entry per code.
        using var _ = CurrentTenant.Change(null);
        // On a cache miss the factory runs and its result is stored under the code. For example,
        // the first call with "A1" queries the database, and later calls with "A1" read the cached
        // entry until it expires.
        return await
            _cache.GetOrAddAsync(
                                code, //Cache key
                                async () =>
                {
                    // The factory runs its own query, so it turns off the tenant filter again for
                    // that query to see every tenant's rows.
                    using var _ = DataFilter.Disable<IMultiTenant>();
                    var query= (await GetQueryableAsync()).Where(x => x.Code == code);
                    // Gives null when no row has the code.
                    return await AsyncExecuter.FirstOrDefaultAsync(query);
                }
                );
    }

    public async Task<string[]> GetClientCodeArray()
    {
        var list=await GetListAsync();
        return list.Select(x=>x.Code).ToArray();
    }
}
