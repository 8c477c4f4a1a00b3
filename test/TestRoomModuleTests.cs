/*
 * Checks that starting the module points the database context at the test connection string and
 * that each repository interface resolves to an implementation of matching name. It also checks
 * that every entity maps to a prefixed table with the expected indexed properties, and that the
 * model-builder extension applies prefix and schema options and rejects a null builder. The
 * database tests run inside a host-level scope from the base class.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.Records;

namespace Zalvotia.Ics.TestRoom;

public class TestRoomModuleTests : TestRoomTestBase
{
    [Fact]
    public Task J1_Start_opens_TestRoom_connection_and_joins_custom_repositories()
    {
        // A null tenant runs the check as host, outside any tenant.
        return InScope(null, sp =>
        {
            var dbContext = sp.GetRequiredService<TestRoomDbContext>();
            Assert.Equal(ConnectionString, dbContext.Database.GetConnectionString());
            Assert.Same(dbContext, sp.GetRequiredService<ITestRoomDbContext>());

            // Interfaces come from the context's assembly by name suffix, so adding or removing
            // any interface ending in "Repository" changes the expected count of 12.
            var interfaces = typeof(TestRoomDbContext).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Name.EndsWith("Repository")).ToList();
            Assert.Equal(12, interfaces.Count);
            foreach (var type in interfaces)
            {
                // The resolved type's name must equal the interface name without its first
                // character, e.g. IKRuleRepository must resolve to KRuleRepository.
                Assert.Equal(type.Name.Substring(1), sp.GetRequiredService(type).GetType().Name);
            }

            return Task.CompletedTask;
        });
    }

    [Fact]
    public Task J2_Mapping_names_tables_with_prefix_and_lists_indexes()
    {
        return InScope(null, sp =>
        {
            // Each entity becomes "table:first property of each index"; entities without indexes
            // end in a bare colon, such as prefix + "KClients:".
            var tables = sp.GetRequiredService<TestRoomDbContext>().Model.GetEntityTypes()
                .Select(e => e.GetTableName() + ":" + string.Join(",", e.GetIndexes().Select(i => i.Properties[0].Name)))
                .OrderBy(t => t);
            var p = TestRoomDbProperties.DbTablePrefix;
            Assert.Equal(new[]
            {
                p + "KClients:", p + "KDetails:RecordId,TenantId", p + "KRecords:IsClosed,RecordTime,State,TenantId,TestNo",
                p + "KRules:", p + "TestRoomCloses:", p + "WClients:", p + "WDetails:RecordId,TenantId",
                p + "WRecords:GroupNo,IsClosed,RecordTime,State,TenantId,TestType", p + "WRules:",
                p + "YClients:", p + "YDetails:RecordId,TenantId", p + "YRecords:IsClosed,IsQualified,TenantId,TestNo,TestTime,TestType"
            }, tables);
            return Task.CompletedTask;
        });
    }

    [Fact]
    public void J2_Options_action_sets_prefix_and_schema_and_null_builder_throws()
    {
        // A standalone ModelBuilder has no context, so only what ConfigureTestRoom adds is in the
        // model.
        var builder = new ModelBuilder();
        builder.ConfigureTestRoom(options =>
        {
            options.TablePrefix = "Lab";
            options.Schema = "room";
        });
        var entityType = builder.Model.FindEntityType(typeof(YRecord));
        // Prefix "Lab" plus the entity's table name gives "LabYRecords".
        Assert.Equal("LabYRecords", entityType.GetTableName());
        Assert.Equal("room", entityType.GetSchema());

        // The cast gives the null a type so the extension method can be called on it.
        Assert.Throws<ArgumentNullException>(() => ((ModelBuilder)null).ConfigureTestRoom());
    }
}
