/*
 * Adds a listing of W details by record id; an unknown id gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TestRoom.Records
{
    public interface IWDetailRepository : IRepository<WDetail, Guid>
    {
        Task<List<WDetail>> GetAllListAsync(Guid recordId);
    }
}
