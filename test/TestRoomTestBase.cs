/*
 * Runs each test class instance against its own in-memory SQLite database. The module switches
 * every configured database context to SQLite with its resolved connection string. The base
 * constructor opens a keep-alive connection, boots the application with that connection string,
 * and creates the schema. The helpers run work in a fresh service scope under a chosen tenant.
 * Dispose shuts down the application before releasing the database.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom;

[DependsOn(typeof(TestRoomEntityFrameworkCoreModule))]
public class TestRoomTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options => options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString)));
    }
}

/// <summary>
/// Starts the application on a fresh in-memory SQLite database, kept alive by one open connection.
/// </summary>
public abstract class TestRoomTestBase : IDisposable
{
    /// <summary>
    /// Static, so both tenant ids are generated once and shared by all tests in the process.
    /// </summary>
    protected static readonly Guid TenantA = Guid.NewGuid();
    protected static readonly Guid TenantB = Guid.NewGuid();

    /// <summary>
    /// A new GUID per instance keeps tests apart; shared cache lets every connection with this
    /// string reach the same in-memory database.
    /// </summary>
    protected readonly string ConnectionString = $"Data Source={Guid.NewGuid()};Mode=Memory;Cache=Shared";
    private readonly SqliteConnection _keepAlive;
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    protected TestRoomTestBase()
    {
        _keepAlive = new SqliteConnection(ConnectionString);
        // An in-memory database is dropped when its last connection closes, so this one must stay
        // open for the test's whole life.
        _keepAlive.Open();
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["ConnectionStrings:TestRoom"] = ConnectionString,
            ["Abp:Telemetry:IsEnabled"] = "false"
        }).Build();
        _application = AbpApplicationFactory.Create<TestRoomTestModule>(o => o.Services.ReplaceConfiguration(configuration));
        _application.Initialize();
        // Blocks until the tables exist, since a constructor cannot await.
        InScope(null, sp => sp.GetRequiredService<TestRoomDbContext>().Database.EnsureCreatedAsync()).Wait();
    }

    protected async Task InScope(Guid? tenantId, Func<IServiceProvider, Task> action)
    {
        using var scope = _application.ServiceProvider.CreateScope();
        // The returned handle restores the previous tenant when disposed; null selects the host.
        using (scope.ServiceProvider.GetRequiredService<ICurrentTenant>().Change(tenantId))
        {
            await action(scope.ServiceProvider);
        }
    }

    protected Task Insert<TEntity>(params TEntity[] entities) where TEntity : class
    {
        return InScope(null, async sp =>
        {
            foreach (var entity in entities)
            {
                // All inserts share one scope, and the entity type must be registered as a
                // repository with a Guid key.
                await sp.GetRequiredService<IRepository<TEntity, Guid>>().InsertAsync(entity);
            }
        });
    }

    public void Dispose()
    {
        // The application goes first; closing the keep-alive connection last is what discards the
        // database.
        _application.Dispose();
        _keepAlive.Dispose();
    }
}
