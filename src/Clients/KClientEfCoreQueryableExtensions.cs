/*
 * Extension for KClient queries that hands back the given query unchanged, whether include is true
 * or false, so no related data is added to the load.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.Clients;

namespace Zalvotia.Ics.TestRoom.Clients;

public static class KClientEfCoreQueryableExtensions
{
    public static IQueryable<KClient> IncludeDetails(this IQueryable<KClient> queryable, bool include = true)
    {
        if (!include)
        {
            return queryable;
        }

        return queryable;
    }
}
