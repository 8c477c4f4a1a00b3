/*
 * Provides the EF Core repository for KRule entities and adds a lookup that always filters on Code
 * and narrows further by strength level and age only when those arguments are given.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using System.Linq;
using Volo.Abp.EntityFrameworkCore;
using System.Threading.Tasks;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public class KRuleRepository : EfCoreRepository<ITestRoomDbContext, KRule, Guid>,IKRuleRepository
    {
        public KRuleRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }

        public async Task<KRule> GetAsync(string code, string strengthLevel, int age)
        {
            var queryable = await GetQueryableAsync();
            // An empty or null strengthLevel skips that filter, and an age of zero or less skips
            // the age filter. For example, GetAsync("A", null, 0) matches on Code alone.
            var query = queryable.Where(x => x.Code == code)
                .WhereIf(!string.IsNullOrEmpty(strengthLevel), x => x.StrengthLevel == strengthLevel)
                .WhereIf(age > 0, x => x.Age == age);
            // The query runs asynchronously and gives null when nothing matches. It has no
            // ordering, so when several rules pass the filters, which one comes back is left to
            // the database.
            return await AsyncExecuter.FirstOrDefaultAsync(query);
        }
    }
}
