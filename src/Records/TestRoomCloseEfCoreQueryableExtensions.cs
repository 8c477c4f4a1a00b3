/*
 * Adds an IncludeDetails extension for TestRoomClose queries. It returns the queryable as given,
 * so the include argument does not change what is loaded.
 */
using System.Linq;
using Zalvotia.Ics.TestRoom.Records;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Records
{
    public static class TestRoomCloseEfCoreQueryableExtensions
    {
        public static IQueryable<TestRoomClose> IncludeDetails(this IQueryable<TestRoomClose> queryable, bool include = true)
        {
            
            return queryable;
        }
    }
}
