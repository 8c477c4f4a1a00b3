/*
 * Y test record; Machine and TestNo together identify it for IYRecordRepository.GetAsync, which
 * throws when two records share that pair, so the pair should stay unique.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class YRecord : AggregateRoot<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public DateTime TestTime { get; set; }

        public string TestType { get; set; }

        public string TestNo { get; set; }

        public bool IsQualified { get; set; }

        public bool IsClosed { get; set; }

        public string Machine { get; set; }
    }
}
