/*
 * Adds a K rule lookup by code, narrowed by strength level and age.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public interface IKRuleRepository : IRepository<KRule, Guid>
    {
        Task<KRule> GetAsync(string code, string strengthLevel, int age);
    }
}
