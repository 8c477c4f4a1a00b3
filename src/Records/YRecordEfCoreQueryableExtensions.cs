/*
 * Adds an IncludeDetails extension for YRecord queries. It returns the queryable as given, so the
 * include argument does not change what is loaded.
 */
using System.Linq;
using Zalvotia.Ics.TestRoom.Records;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Records
{
    public static class YRecordEfCoreQueryableExtensions
    {
        public static IQueryable<YRecord> IncludeDetails(this IQueryable<YRecord> queryable, bool include = true)
        {
            
            return queryable;
        }
    }
}
