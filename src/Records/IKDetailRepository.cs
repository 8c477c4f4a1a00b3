/*
 * Repository of K details with only the inherited query and insert members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Records
{
    public interface IKDetailRepository : IRepository<KDetail, Guid>
    {
    }
}
