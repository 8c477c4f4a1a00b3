/*
 * Adds a lookup by code that crosses tenants, and the current tenant's codes.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Clients;

public interface IKClientRepository : IRepository<KClient, Guid>
{
    Task<KClient> GetCacheAsync(string code);

    Task<string[]> GetCodeArrayAsync();
}
