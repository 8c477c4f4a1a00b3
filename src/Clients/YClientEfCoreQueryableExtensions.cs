/*
 * Extension for YClient queries that hands back the given query unchanged, whether include is true
 * or false, so no related data is added to the load.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.Clients;

namespace Zalvotia.Ics.TestRoom.Clients;

public static class YClientEfCoreQueryableExtensions
{
    public static IQueryable<YClient> IncludeDetails(this IQueryable<YClient> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
