/*
 * Tenant-owned K test record; a plain list from its repository returns only the current tenant's
 * records, as the tests check.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class KRecord : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public DateTime RecordTime { get; set; }

        public int State { get; set; }

        public bool IsClosed { get; set; }

        public string TestNo { get; set; }
    }
}
