/*
 * Rule entity found by name; with no tenant, every tenant sees it.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.TestRoom.Rules
{
    public class WRule : AggregateRoot<Guid>
    {
        public string Name { get; set; }
    }
}
