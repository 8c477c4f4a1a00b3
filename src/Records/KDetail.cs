/*
 * Tenant-owned detail entity that refers to its record only through the RecordId value.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class KDetail : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid RecordId { get; set; }
    }
}
