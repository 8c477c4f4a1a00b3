/*
 * Aggregate with only its Id and no tenant, so the tenant filter never hides it.
 */
using System;
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class TestRoomClose : AggregateRoot<Guid>
    {
    }
}
