/*
 * Checks the rule lookups: a K rule by code narrowed by strength level and age, and a W rule by
 * exact name. Rules carry no tenant, so the tenant of the scope does not limit what is found.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoom.Rules;

namespace Zalvotia.Ics.TestRoom;

public class RuleRepositoryTests : TestRoomTestBase
{
    [Fact]
    public async Task J8_K_rule_is_found_by_code_narrowed_by_strength_level_and_age()
    {
        var c30Age7 = new KRule { Code = "C", StrengthLevel = "C30", Age = 7 };
        var c40Age28 = new KRule { Code = "C", StrengthLevel = "C40", Age = 28 };
        var c30Age28 = new KRule { Code = "C", StrengthLevel = "C30", Age = 28 };
        await Insert(c30Age7, c40Age28, c30Age28);

        await InScope(null, async sp =>
        {
            var kRules = sp.GetRequiredService<IKRuleRepository>();
            // The test expects a null level with age 0 to give c30Age7, the first inserted of the
            // three C rules.
            Assert.Equal(c30Age7.Id, (await kRules.GetAsync("C", null, 0)).Id);
            Assert.Equal(c40Age28.Id, (await kRules.GetAsync("C", "C40", 0)).Id);
            // Both age-28 rules have code C, and the test expects c40Age28, the earlier inserted
            // one.
            Assert.Equal(c40Age28.Id, (await kRules.GetAsync("C", "", 28)).Id);
            Assert.Equal(c30Age28.Id, (await kRules.GetAsync("C", "C30", 28)).Id);
            // C40 exists only at age 28, so asking for age 7 finds nothing.
            Assert.Null(await kRules.GetAsync("C", "C40", 7));
            Assert.Null(await kRules.GetAsync("D", null, 0));
        });
    }

    [Fact]
    public async Task J9_W_rule_is_found_by_exact_name()
    {
        var rule = new WRule { Name = "Tension" };
        await Insert(new WRule { Name = "Tension test" }, rule);

        await InScope(null, async sp =>
        {
            var wRules = sp.GetRequiredService<IWRuleRepository>();
            // Tension test, inserted first, contains Tension but is not taken for it, and the
            // prefix Tens finds nothing.
            Assert.Equal(rule.Id, (await wRules.GetByNameAsync("Tension")).Id);
            Assert.Null(await wRules.GetByNameAsync("Tens"));
        });
    }
}
