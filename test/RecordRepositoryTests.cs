/*
 * Checks the record and detail repositories: the Y record lookup by machine and test number, the W
 * detail listing by record id, and storage of each record, detail and closure type under the
 * tenant filter. The first two tests build rows without a TenantId and read them in a scope with
 * no tenant, which the filter matches. The last test writes under tenant A and reads back under
 * tenants A and B.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Zalvotia.Ics.TestRoom.Records;

namespace Zalvotia.Ics.TestRoom;

public class RecordRepositoryTests : TestRoomTestBase
{
    [Fact]
    public async Task J6_Y_record_is_found_by_machine_and_test_number()
    {
        var wanted = new YRecord { Machine = "M1", TestNo = "T1" };
        // Each of the other two records shares one half of the pair with wanted, so a match needs
        // both machine and test number.
        await Insert(wanted, new YRecord { Machine = "M1", TestNo = "T2" }, new YRecord { Machine = "M2", TestNo = "T1" });

        await InScope(null, async sp =>
        {
            var yRecords = sp.GetRequiredService<IYRecordRepository>();
            // EF Core gives a Guid key a value when the entity is added, so wanted.Id is set once
            // Insert returns.
            Assert.Equal(wanted.Id, (await yRecords.GetAsync("M1", "T1")).Id);
            // M2 with T2 shares one half of the pair with the other records but matches none of
            // them.
            Assert.Null(await yRecords.GetAsync("M2", "T2"));

            await yRecords.InsertAsync(new YRecord { Machine = "M1", TestNo = "T1" });
            // A second M1/T1 record makes the pair ambiguous, and the lookup throws instead of
            // picking one.
            await Assert.ThrowsAsync<InvalidOperationException>(() => yRecords.GetAsync("M1", "T1"));
        });
    }

    [Fact]
    public async Task J7_W_details_are_listed_by_record()
    {
        var recordId = Guid.NewGuid();
        // Two details point at recordId and a third at a new id, so the listing must hold exactly
        // two.
        await Insert(new WDetail { RecordId = recordId }, new WDetail { RecordId = recordId }, new WDetail { RecordId = Guid.NewGuid() });

        await InScope(null, async sp =>
        {
            var wDetails = sp.GetRequiredService<IWDetailRepository>();
            var details = await wDetails.GetAllListAsync(recordId);
            Assert.Equal(2, details.Count);
            Assert.All(details, d => Assert.Equal(recordId, d.RecordId));
            Assert.Empty(await wDetails.GetAllListAsync(Guid.NewGuid()));
        });
    }

    [Fact]
    public async Task J10_Records_details_and_closures_are_stored_and_listed_per_tenant()
    {
        await InScope(TenantA, async sp =>
        {
            await sp.GetRequiredService<IYDetailRepository>().InsertAsync(new YDetail { TenantId = TenantA });
            await sp.GetRequiredService<IWRecordRepository>().InsertAsync(new WRecord { TenantId = TenantA, GroupNo = "G1" });
            await sp.GetRequiredService<IKRecordRepository>().InsertAsync(new KRecord { TenantId = TenantA, TestNo = "T1" });
            await sp.GetRequiredService<IKDetailRepository>().InsertAsync(new KDetail { TenantId = TenantA });
            // TestRoomClose has no TenantId, so the tenant filter does not apply to it and it is
            // left out of the tenant B checks below.
            await sp.GetRequiredService<ITestRoomCloseRepository>().InsertAsync(new TestRoomClose());
        });

        await InScope(TenantA, async sp =>
        {
            Assert.Single(await sp.GetRequiredService<IYDetailRepository>().GetListAsync());
            Assert.Equal("G1", Assert.Single(await sp.GetRequiredService<IWRecordRepository>().GetListAsync()).GroupNo);
            Assert.Equal("T1", Assert.Single(await sp.GetRequiredService<IKRecordRepository>().GetListAsync()).TestNo);
            Assert.Single(await sp.GetRequiredService<IKDetailRepository>().GetListAsync());
            Assert.Single(await sp.GetRequiredService<ITestRoomCloseRepository>().GetListAsync());
        });
        // Tenant B sees none of tenant A's rows through the plain lists.
        await InScope(TenantB, async sp =>
        {
            Assert.Empty(await sp.GetRequiredService<IYDetailRepository>().GetListAsync());
            Assert.Empty(await sp.GetRequiredService<IWRecordRepository>().GetListAsync());
            Assert.Empty(await sp.GetRequiredService<IKRecordRepository>().GetListAsync());
            Assert.Empty(await sp.GetRequiredService<IKDetailRepository>().GetListAsync());
        });
    }
}
