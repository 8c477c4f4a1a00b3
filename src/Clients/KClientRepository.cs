/*
 * Repository for KClient entities on the TestRoom database context. It adds a lookup by code that
 * searches across all tenants, and a listing of codes that stays limited to the current tenant.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Threading;
using Zalvotia.Ics.TestRoom.Clients;

namespace Zalvotia.Ics.TestRoom.Clients;

public class KClientRepository : EfCoreRepository<ITestRoomDbContext, KClient, Guid>, IKClientRepository
{
    public KClientRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider) : base(dbContextProvider)
    {
    }

    public virtual async Task<KClient> GetCacheAsync(string code)
    {
        // Turning off the multi-tenant filter lets the code match a client of any tenant; the
        // filter comes back when the method returns and the handle is disposed.
        using var _ = DataFilter.Disable<IMultiTenant>();
        // Gives null when no client has this code.
        return await FindAsync(x => x.Code == code);
    }

    public virtual async Task<string[]> GetCodeArrayAsync()
    {
        var queryable = await GetQueryableAsync();
        // Selecting only Code lets the database return just that column instead of whole entities.
        var query = queryable.Select(x=>x.Code);
        return await AsyncExecuter.ToArrayAsync(query);
    }
}
