/*
 * Tenant-owned W test record; GroupNo is the value the tests store and read back to check that the
 * record is kept per tenant.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class WRecord : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public DateTime RecordTime { get; set; }

        public string TestType { get; set; }

        public string GroupNo { get; set; }

        public int State { get; set; }

        public bool IsClosed { get; set; }
    }
}
