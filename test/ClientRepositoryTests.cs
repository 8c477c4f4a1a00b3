/*
 * Checks the client repositories against the tenant filter: lookups by code cross tenants, while
 * lists and code arrays stay within the current tenant. Rows are written through Insert, and each
 * check runs through InScope with the tenant it names, resolving repositories from that scope. The
 * Y test also checks that a client once found keeps coming back after its row is deleted, and that
 * a miss is not remembered.
 */
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom;

public class ClientRepositoryTests : TestRoomTestBase
{
    [Fact]
    public async Task J3_K_and_W_clients_are_found_by_code_across_tenants()
    {
        await Insert(new KClient { TenantId = TenantA, Code = "K1" });
        await Insert(new WClient { TenantId = TenantA, Code = "W1" });

        await InScope(TenantB, async sp =>
        {
            var kClients = sp.GetRequiredService<IKClientRepository>();
            var wClients = sp.GetRequiredService<IWClientRepository>();
            Assert.Equal(TenantA, (await kClients.GetCacheAsync("K1")).TenantId);
            Assert.Equal(TenantA, (await wClients.GetCacheAsync("W1")).TenantId);
            // A code with no row gives null rather than throwing.
            Assert.Null(await kClients.GetCacheAsync("none"));
            Assert.Null(await wClients.GetCacheAsync("none"));
            // The rows belong to tenant A, so the tenant filter hides them from tenant B's plain
            // list even though GetCacheAsync above found them.
            Assert.Empty(await kClients.GetListAsync());
            Assert.Empty(await wClients.GetListAsync());
        });
    }

    [Fact]
    public async Task J4_Y_client_is_found_across_tenants_through_the_cache()
    {
        await Insert(new YClient { TenantId = TenantA, Code = "Y1" });
        YClient first = null;
        await InScope(TenantB, async sp => first = await sp.GetRequiredService<IYClientRepository>().GetCacheAsync("Y1"));
        Assert.Equal(TenantA, first.TenantId);

        // With no tenant, the filter would limit the delete to Y clients with no tenant;
        // IgnoreQueryFilters makes it remove every row.
        await InScope(null, sp => sp.GetRequiredService<TestRoomDbContext>().YClients.IgnoreQueryFilters().ExecuteDeleteAsync());
        await InScope(TenantA, async sp =>
        {
            var yClients = sp.GetRequiredService<IYClientRepository>();
            // No Y client row remains, so this passes only if the client found earlier from tenant
            // B is served again without reading the table.
            Assert.Equal(first.Id, (await yClients.GetCacheAsync("Y1")).Id);
            Assert.Null(await yClients.GetCacheAsync("Y2"));
        });

        await Insert(new YClient { TenantId = TenantB, Code = "Y2" });
        // Y2 was looked up above while absent; finding it now shows that the earlier miss was not
        // kept.
        await InScope(null, async sp => Assert.Equal(TenantB, (await sp.GetRequiredService<IYClientRepository>().GetCacheAsync("Y2")).TenantId));
    }

    [Fact]
    public async Task J5_Client_codes_are_those_of_the_current_tenant()
    {
        await Insert(new KClient { TenantId = TenantA, Code = "KA" }, new KClient { TenantId = TenantB, Code = "KB" });
        await Insert(new WClient { TenantId = TenantA, Code = "WA" }, new WClient { TenantId = TenantB, Code = "WB" });
        await Insert(new YClient { TenantId = TenantA, Code = "YA" }, new YClient { TenantId = TenantB, Code = "YB" });

        await InScope(TenantA, async sp =>
        {
            // Each type has one row per tenant, so tenant A's array holds only its own code.
            Assert.Equal(new[] { "KA" }, await sp.GetRequiredService<IKClientRepository>().GetCodeArrayAsync());
            Assert.Equal(new[] { "WA" }, await sp.GetRequiredService<IWClientRepository>().GetClientCodeArray());
            Assert.Equal(new[] { "YA" }, await sp.GetRequiredService<IYClientRepository>().GetClientCodeArray());
        });
    }
}
