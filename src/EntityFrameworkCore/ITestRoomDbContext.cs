/*
 * EF Core context contract for the TestRoom module. It exposes one DbSet per entity, and
 * repositories resolve it through IDbContextProvider.
 */
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.Records;
using Zalvotia.Ics.TestRoom.Rules;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.EntityFrameworkCore;

/// <summary>
/// Tells ABP to use the connection string named TestRoom for this context instead of the default
/// one.
/// </summary>
[ConnectionStringName("TestRoom")]
public interface ITestRoomDbContext : IEfCoreDbContext
{
    DbSet<YRecord> YRecords { get; set; }
    DbSet<YDetail> YDetails { get; set; }
    DbSet<YClient> YClients { get; set; }
    DbSet<WRecord> WRecords { get; set; }
    DbSet<WDetail> WDetails { get; set; }
    DbSet<WClient> WClients { get; set; }
    DbSet<WRule> WRules { get; set; }
    DbSet<TestRoomClose> TestRoomCloses { get; set; }
    DbSet<KRecord> KRecords { get; set; }
    DbSet<KDetail> KDetails { get; set; }
    DbSet<KClient> KClients { get; set; }
    DbSet<KRule> KRules { get; set; }

}
