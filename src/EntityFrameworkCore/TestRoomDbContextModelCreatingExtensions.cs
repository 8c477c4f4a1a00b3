/*
 * Maps every TestRoom entity to its own table. The table name is the configured prefix plus a
 * fixed name, placed in the configured schema. ABP's conventions set up the shared base
 * properties. Record and detail tables get non-unique indexes on the columns used for filtering.
 */
using System;
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.Records;
using Zalvotia.Ics.TestRoom.Rules;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.TestRoom.EntityFrameworkCore;

public static class TestRoomDbContextModelCreatingExtensions
{
    public static void ConfigureTestRoom(
        this ModelBuilder builder,
        Action<TestRoomModelBuilderConfigurationOptions> optionsAction = null)
    {
        // Fails fast on a null builder before any mapping is attempted.
        Check.NotNull(builder, nameof(builder));

        // Defaults come from TestRoomDbProperties and apply when the caller passes no
        // optionsAction.
        var options = new TestRoomModelBuilderConfigurationOptions(
            TestRoomDbProperties.DbTablePrefix,
            TestRoomDbProperties.DbSchema
        );

        // The caller's action runs before any entity is mapped, so a prefix or schema it sets
        // reaches every table below.
        optionsAction?.Invoke(options);

builder.Entity<YRecord>(b =>
{
// For example, a prefix of Tr gives the table name TrYRecords.
b.ToTable(options.TablePrefix + "YRecords", options.Schema);
// Applies ABP's mapping for the base-class properties, such as audit fields, tenant id and
// concurrency stamp, depending on which interfaces the entity implements.
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
b.HasIndex(x => x.TestTime);
b.HasIndex(x => x.TestType);
b.HasIndex(x => x.TestNo);
b.HasIndex(x => x.IsQualified);
b.HasIndex(x => x.IsClosed);

});

builder.Entity<YDetail>(b =>
{
b.ToTable(options.TablePrefix + "YDetails", options.Schema);
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
// Indexing RecordId speeds up loading the details that belong to one record.
b.HasIndex(x => x.RecordId);

});

builder.Entity<YClient>(b =>
{
b.ToTable(options.TablePrefix + "YClients", options.Schema);
b.ConfigureByConvention();

});

builder.Entity<WRecord>(b =>
{
b.ToTable(options.TablePrefix + "WRecords", options.Schema);
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
b.HasIndex(x => x.RecordTime);
b.HasIndex(x => x.TestType);
b.HasIndex(x => x.GroupNo);
b.HasIndex(x => x.State);
b.HasIndex(x => x.IsClosed);

});

builder.Entity<WDetail>(b =>
{
b.ToTable(options.TablePrefix + "WDetails", options.Schema);
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
b.HasIndex(x => x.RecordId);

});

builder.Entity<WClient>(b =>
{
b.ToTable(options.TablePrefix + "WClients", options.Schema);
// Clients have no extra indexes, so lookups by Code scan the table.
b.ConfigureByConvention();

});

builder.Entity<WRule>(b =>
{
b.ToTable(options.TablePrefix + "WRules", options.Schema);
b.ConfigureByConvention();

});

builder.Entity<TestRoomClose>(b =>
{
b.ToTable(options.TablePrefix + "TestRoomCloses", options.Schema);
b.ConfigureByConvention();

});

builder.Entity<KRecord>(b =>
{
b.ToTable(options.TablePrefix + "KRecords", options.Schema);
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
b.HasIndex(x => x.RecordTime);
b.HasIndex(x => x.State);
b.HasIndex(x => x.IsClosed);
b.HasIndex(x => x.TestNo);

});

builder.Entity<KDetail>(b =>
{
b.ToTable(options.TablePrefix + "KDetails", options.Schema);
b.ConfigureByConvention();
b.HasIndex(x => x.TenantId);
b.HasIndex(x => x.RecordId);

});

builder.Entity<KClient>(b =>
{
b.ToTable(options.TablePrefix + "KClients", options.Schema);
b.ConfigureByConvention();

});

builder.Entity<KRule>(b =>
{
b.ToTable(options.TablePrefix + "KRules", options.Schema);
b.ConfigureByConvention();

});

    }
}
