/*
 * Adds an IncludeDetails extension for KRule queries. It returns the queryable as given, so the
 * include argument does not change what is loaded.
 */
using System.Linq;
using Zalvotia.Ics.TestRoom.Rules;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public static class KRuleEfCoreQueryableExtensions
    {
        public static IQueryable<KRule> IncludeDetails(this IQueryable<KRule> queryable, bool include = true)
        {          
            return queryable;
        }
    }
}
