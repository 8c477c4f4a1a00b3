/*
 * Maps the TestRoom tables for Entity Framework Core. Each DbSet exposes one entity type to the
 * repositories, which reach the context through ITestRoomDbContext. OnModelCreating applies ABP's
 * model setup first and then this module's entity mappings.
 */
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.Records;
using Zalvotia.Ics.TestRoom.Rules;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.EntityFrameworkCore;

/// <summary>
/// ABP takes the connection string named TestRoom from configuration and uses the Default one when
/// that name is not set.
/// </summary>
[ConnectionStringName("TestRoom")]
public class TestRoomDbContext : AbpDbContext<TestRoomDbContext>, ITestRoomDbContext
{
    /* Add DbSet properties for your Aggregate Roots / Entities here. */

    public DbSet<YRecord> YRecords { get; set; }

    public DbSet<YDetail> YDetails { get; set; }

    public DbSet<YClient> YClients { get; set; }

    public DbSet<WRecord> WRecords { get; set; }

    public DbSet<WDetail> WDetails { get; set; }

    public DbSet<WClient> WClients { get; set; }

    public DbSet<WRule> WRules { get; set; }

    public DbSet<TestRoomClose> TestRoomCloses { get; set; }

    public DbSet<KRecord> KRecords { get; set; }

    public DbSet<KDetail> KDetails { get; set; }

    public DbSet<KClient> KClients { get; set; }

    public DbSet<KRule> KRules { get; set; }

    public TestRoomDbContext(DbContextOptions<TestRoomDbContext> options)
        : base(options)
    {

    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // The base call must stay first so that ABP's conventions are in place before
        // ConfigureTestRoom adds or overrides the module's mappings.
        base.OnModelCreating(builder);

        /* Configure your own tables/entities inside here */

        builder.ConfigureTestRoom();
    }
}
