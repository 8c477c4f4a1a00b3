/*
 * Repository of W records with only the inherited query and insert members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Records
{
    public interface IWRecordRepository : IRepository<WRecord, Guid>
    {
    }
}
