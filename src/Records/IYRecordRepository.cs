/*
 * Adds a Y record lookup by machine and test number, which throws when that pair matches twice.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Records
{
    public interface IYRecordRepository : IRepository<YRecord, Guid>
    {
        Task<YRecord> GetAsync(string machine, string testNo);
    }
}
