/*
 * Builds a fresh SQLite database, seeds K and Y clients for two tenants and prints what the client
 * repositories return while tenant A is current. ExampleHostModule pulls in the test room EF Core
 * module and picks SQLite. Main takes the context and both repositories from one scope and runs
 * the lookups inside a tenant change that is undone when it is disposed.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Example;

[DependsOn(typeof(TestRoomEntityFrameworkCoreModule))]
public class ExampleHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Each registered context opens on SQLite, using the connection string that configuration
        // gives for its name.
        Configure<AbpDbContextOptions>(options => options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString)));
    }
}

public static class Program
{
    public static async Task Main()
    {
        using var application = await AbpApplicationFactory.CreateAsync<ExampleHostModule>(
            options => options.Configuration.BasePath = AppContext.BaseDirectory);
        await application.InitializeAsync();

        using var scope = application.ServiceProvider.CreateScope();
        var services = scope.ServiceProvider;
        var database = services.GetRequiredService<TestRoomDbContext>().Database;
        // Deleting before creating gives each run an empty schema built from the current model.
        await database.EnsureDeletedAsync();
        await database.EnsureCreatedAsync();

        var tenantA = Guid.NewGuid();
        var tenantB = Guid.NewGuid();
        var kClients = services.GetRequiredService<IKClientRepository>();
        var yClients = services.GetRequiredService<IYClientRepository>();
        await kClients.InsertAsync(new KClient { TenantId = tenantA, Code = "K-A1" });
        await kClients.InsertAsync(new KClient { TenantId = tenantA, Code = "K-A2" });
        await kClients.InsertAsync(new KClient { TenantId = tenantB, Code = "K-B1" });
        await yClients.InsertAsync(new YClient { TenantId = tenantA, Code = "Y-A1" });
        await yClients.InsertAsync(new YClient { TenantId = tenantB, Code = "Y-B1" });
        // Null means the lookup found nothing, and any tenant other than A is reported as B.
        string TenantOf(IMultiTenant client) => client == null ? "not found" : client.TenantId == tenantA ? "tenant A" : "tenant B";

        var currentTenant = services.GetRequiredService<ICurrentTenant>();
        using (currentTenant.Change(tenantA))
        {
            // Lookups by code cross tenants, so the B clients print as tenant B, and K-X has no
            // row so it prints not found.
            Console.WriteLine($"K-B1, looked up from tenant A: {TenantOf(await kClients.GetCacheAsync("K-B1"))}");
            Console.WriteLine($"Y-B1, looked up from tenant A: {TenantOf(await yClients.GetCacheAsync("Y-B1"))}");
            Console.WriteLine($"K-X, looked up from tenant A: {TenantOf(await kClients.GetCacheAsync("K-X"))}");
            // The code arrays keep to the current tenant: K-A1 and K-A2 for K, and Y-A1 for Y.
            Console.WriteLine($"Tenant A's K codes: {string.Join(", ", await kClients.GetCodeArrayAsync())}");
            Console.WriteLine($"Tenant A's Y codes: {string.Join(", ", await yClients.GetClientCodeArray())}");
        }

        await application.ShutdownAsync();
    }
}
