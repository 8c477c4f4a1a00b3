/*
 * Provides the EF Core repository for YDetail entities keyed by Guid. It reaches
 * ITestRoomDbContext through the injected provider and inherits its query and write methods from
 * EfCoreRepository.
 */
using Zalvotia.Ics.TestRoom.Records;
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.TestRoom.EntityFrameworkCore;

namespace Zalvotia.Ics.TestRoom.Records
{
    public class YDetailRepository : EfCoreRepository<ITestRoomDbContext, YDetail, Guid>,IYDetailRepository
    {
        public YDetailRepository(IDbContextProvider<ITestRoomDbContext> dbContextProvider)
            : base(dbContextProvider)
        {

        }
    }
}
