/*
 * Adds a W rule lookup by exact name; a prefix finds nothing.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public interface IWRuleRepository : IRepository<WRule, Guid>
    {
        Task<WRule> GetByNameAsync(string name);
    }
}
