// Stand-in for Volo.Abp.Ddd.Domain: the aggregate root base and the repository interface, with the
// members that the module calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Entities
{
    public abstract class AggregateRoot<TKey>
    {
        public virtual TKey Id { get; protected set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// Takes the services of the scope that resolved the repository, as property injection would.
    /// </summary>
    public interface IRepository
    {
        IServiceProvider LazyServiceProvider { get; set; }
    }

    public interface IRepository<TEntity, TKey> : IRepository where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        /// <summary>
        /// The one entity that matches, or null; throws when more than one matches.
        /// </summary>
        Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate);

        Task<List<TEntity>> GetListAsync();

        /// <summary>
        /// Stores the entity and saves at once.
        /// </summary>
        Task<TEntity> InsertAsync(TEntity entity);
    }
}
