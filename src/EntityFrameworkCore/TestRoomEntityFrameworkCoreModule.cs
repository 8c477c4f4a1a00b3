/*
 * ABP module that registers the TestRoom EF Core context. It binds each of the twelve entities to
 * its custom repository, so injecting a repository for an entity gives the class with the extra
 * methods.
 */
using Volo.Abp.Data;
using Volo.Abp.Modularity;
using Volo.Abp.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.TestRoom.Clients;
using Zalvotia.Ics.TestRoom.Records;
using Zalvotia.Ics.TestRoom.Rules;

namespace Zalvotia.Ics.TestRoom.EntityFrameworkCore;

/// <summary>
/// Depends on the domain module for the entity types and on ABP's EF Core module for
/// AddAbpDbContext.
/// </summary>
[DependsOn(
    typeof(TestRoomDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
)]
public class TestRoomEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<TestRoomDbContext>(options =>
        {
            // AddRepository swaps the default generic repository for the given class, e.g.
            // YClientRepository and its cached code lookup.
            options.AddRepository<YRecord, YRecordRepository>();
options.AddRepository<YDetail, YDetailRepository>();
options.AddRepository<YClient, YClientRepository>();
options.AddRepository<WRecord, WRecordRepository>();
options.AddRepository<WDetail, WDetailRepository>();
options.AddRepository<WClient, WClientRepository>();
options.AddRepository<WRule, WRuleRepository>();
options.AddRepository<TestRoomClose, TestRoomCloseRepository>();
options.AddRepository<KRecord, KRecordRepository>();
options.AddRepository<KDetail, KDetailRepository>();
options.AddRepository<KClient, KClientRepository>();
options.AddRepository<KRule, KRuleRepository>();

        });
    }
}
