/*
 * Adds an IncludeDetails extension for KDetail queries. It returns the queryable as given, so the
 * include argument does not change what is loaded.
 */
using System.Linq;
using Zalvotia.Ics.TestRoom.Records;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Records
{
    public static class KDetailEfCoreQueryableExtensions
    {
        public static IQueryable<KDetail> IncludeDetails(this IQueryable<KDetail> queryable, bool include = true)
        {
            
            return queryable;
        }
    }
}
