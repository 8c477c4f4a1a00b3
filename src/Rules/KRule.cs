/*
 * Rule entity looked up by code, strength level and age; having no tenant, all tenants share it.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public class KRule : AggregateRoot<Guid>
    {
        public string Code { get; set; }

        public string StrengthLevel { get; set; }

        public int Age { get; set; }
    }
}
