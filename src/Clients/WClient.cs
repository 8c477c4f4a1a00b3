/*
 * Client entity with a code; TenantId subjects it to the context's tenant filter.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.TestRoom.Clients;

public class WClient : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public string Code { get; set; }
}
