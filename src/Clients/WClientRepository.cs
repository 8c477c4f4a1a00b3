/*
 * Repository for WClient entities on the TestRoom context. The lookup by code reads the database
 * directly, with tenant filtering off, even though a distributed cache is injected. The code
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

public class WClientRepository : EfCoreRepository<ITestRoomDbContext, WClient, Guid>, IWClientRepository
{
    private readonly IDistributedCache<WClient> _cache;
    public WClientRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider, IDistributedCache<WClient> cache) : base(dbContextProvider)
    {
        _cache=cache;
    }

    public async Task<WClient> GetCacheAsync(string code)
    {
        // Tenant filtering is off until the method ends, so a code can match a client owned by any
        // tenant.
        using var _ = DataFilter.Disable<IMultiTenant>();
       
        return await FindAsync(x => x.Code == code);
        
    }

    public async Task<string[]> GetClientCodeArray()
    {
        // Loads full entities and projects them in memory, so every column of every visible client
        // is read before the codes are taken.
        var list=await GetListAsync();
        return list.Select(x=>x.Code).ToArray();
    }
}
