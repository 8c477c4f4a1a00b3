/*
 * Adds an IncludeDetails extension for KRecord queries. It returns the queryable as given, so the
 * include argument does not change what is loaded.
 */
using System.Linq;
using Zalvotia.Ics.TestRoom.Records;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Records
{
    public static class KRecordEfCoreQueryableExtensions
    {
        public static IQueryable<KRecord> IncludeDetails(this IQueryable<KRecord> queryable, bool include = true)
        {
            
            return queryable;
        }
    }
}
