// Stand-in for Volo.Abp.EntityFrameworkCore: the module, the context base with its tenant filter,
// the registration of a context with its repositories, and the repository base over EF Core.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Caching;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore
{
    public class AbpEntityFrameworkCoreModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddMemoryCache();
            context.Services.AddSingleton<IDataFilter, DataFilter>();
            context.Services.AddSingleton<ICurrentTenant, CurrentTenant>();
            context.Services.AddSingleton(typeof(IDistributedCache<>), typeof(DistributedCache<>));
            context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(DbContextProvider<>));
        }
    }

    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>() where TEntity : class;

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Puts the tenant filter on every IMultiTenant entity: only rows of the current tenant (with no
    /// tenant, rows with none), unless IDataFilter has IMultiTenant disabled.
    /// </summary>
    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
        }

        // The filter reads these members, so each query sees the tenant and filter of its moment.
        protected bool IsMultiTenantFilterEnabled => this.GetService<IDataFilter>().IsEnabled<IMultiTenant>();

        protected Guid? CurrentTenantId => this.GetService<ICurrentTenant>().Id;

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);
            foreach (var entityType in modelBuilder.Model.GetEntityTypes()
                         .Where(t => typeof(IMultiTenant).IsAssignableFrom(t.ClrType)).ToList())
            {
                typeof(AbpDbContext<TDbContext>).GetMethod(nameof(ConfigureMultiTenantFilter), BindingFlags.NonPublic | BindingFlags.Instance)
                    .MakeGenericMethod(entityType.ClrType)
                    .Invoke(this, new object[] { modelBuilder });
            }
        }

        private void ConfigureMultiTenantFilter<TEntity>(ModelBuilder modelBuilder) where TEntity : class
        {
            modelBuilder.Entity<TEntity>().HasQueryFilter(
                e => !IsMultiTenantFilterEnabled || EF.Property<Guid?>(e, nameof(IMultiTenant.TenantId)) == CurrentTenantId);
        }
    }

    public interface IDbContextProvider<TDbContext> where TDbContext : IEfCoreDbContext
    {
        Task<TDbContext> GetDbContextAsync();
    }

    public class DbContextProvider<TDbContext> : IDbContextProvider<TDbContext> where TDbContext : IEfCoreDbContext
    {
        private readonly IServiceProvider _serviceProvider;

        public DbContextProvider(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Resolves the context straight from the scope; ABP's provider takes it from the current
        /// unit of work and throws when none is active.
        /// </summary>
        public Task<TDbContext> GetDbContextAsync()
        {
            return Task.FromResult(_serviceProvider.GetRequiredService<TDbContext>());
        }
    }

    /// <summary>
    /// How the host chooses the EF Core provider: Configure&lt;AbpDbContextOptions&gt;(o =&gt; o.Configure(c =&gt;
    /// c.DbContextOptions.UseSqlite(c.ConnectionString))).
    /// </summary>
    public class AbpDbContextOptions
    {
        internal Action<AbpDbContextConfigurationContext> Configurer { get; private set; }

        public void Configure(Action<AbpDbContextConfigurationContext> action)
        {
            Configurer = action;
        }
    }

    public class AbpDbContextConfigurationContext
    {
        public string ConnectionString { get; }

        public DbContextOptionsBuilder DbContextOptions { get; }

        public AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
        {
            ConnectionString = connectionString;
            DbContextOptions = dbContextOptions;
        }
    }

    public class AbpDbContextRegistrationOptions
    {
        private readonly IServiceCollection _services;

        public AbpDbContextRegistrationOptions(IServiceCollection services)
        {
            _services = services;
        }

        /// <summary>
        /// Registers the repository under its class and each of its repository interfaces.
        /// </summary>
        public void AddRepository<TEntity, TRepository>() where TRepository : class, IRepository
        {
            _services.AddTransient(sp =>
            {
                var repository = ActivatorUtilities.CreateInstance<TRepository>(sp);
                repository.LazyServiceProvider = sp;
                return repository;
            });
            foreach (var type in typeof(TRepository).GetInterfaces().Where(i => i != typeof(IRepository)))
            {
                _services.AddTransient(type, sp => sp.GetRequiredService<TRepository>());
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpEfCoreServiceCollectionExtensions
    {
        /// <summary>
        /// Registers the context per scope, opened on the connection string that its
        /// [ConnectionStringName] names, and its IEfCoreDbContext interfaces as that same context.
        /// </summary>
        public static IServiceCollection AddAbpDbContext<TDbContext>(
            this IServiceCollection services,
            Action<AbpDbContextRegistrationOptions> optionsBuilder)
            where TDbContext : AbpDbContext<TDbContext>
        {
            services.AddDbContext<TDbContext>((sp, builder) =>
            {
                var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>().Name;
                var connectionString = sp.GetRequiredService<IConfiguration>().GetConnectionString(name);
                sp.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configurer
                    .Invoke(new AbpDbContextConfigurationContext(connectionString, builder));
            });
            foreach (var type in typeof(TDbContext).GetInterfaces()
                         .Where(i => i != typeof(IEfCoreDbContext) && typeof(IEfCoreDbContext).IsAssignableFrom(i)))
            {
                services.AddScoped(type, sp => sp.GetRequiredService<TDbContext>());
            }

            optionsBuilder(new AbpDbContextRegistrationOptions(services));
            return services;
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    public class AbpModelBuilderConfigurationOptions
    {
        public string TablePrefix { get; set; }

        public string Schema { get; set; }

        public AbpModelBuilderConfigurationOptions(string tablePrefix, string schema)
        {
            TablePrefix = tablePrefix;
            Schema = schema;
        }
    }

    /// <summary>
    /// ConfigureByConvention below does nothing in this stub, whereas ABP's version also maps its
    /// base class properties such as the extra properties and the concurrency stamp.
    /// </summary>
    public static class AbpEntityTypeBuilderExtensions
    {
        /// <summary>
        /// The stand-in base types add only Id, which EF Core maps by its own conventions.
        /// </summary>
        public static void ConfigureByConvention(this EntityTypeBuilder b)
        {
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    /// <summary>
    /// Queries the scope's context; FindAsync throws when more than one entity matches and
    /// InsertAsync saves at once.
    /// </summary>
    public class EfCoreRepository<TDbContext, TEntity, TKey> : IRepository<TEntity, TKey>
        where TDbContext : IEfCoreDbContext
        where TEntity : class
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        public IServiceProvider LazyServiceProvider { get; set; }

        protected IDataFilter DataFilter => LazyServiceProvider.GetRequiredService<IDataFilter>();

        protected ICurrentTenant CurrentTenant => LazyServiceProvider.GetRequiredService<ICurrentTenant>();

        protected AsyncQueryableExecuter AsyncExecuter { get; } = new();

        public async Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
        }

        public async Task<TEntity> FindAsync(Expression<Func<TEntity, bool>> predicate)
        {
            return await (await GetQueryableAsync()).Where(predicate).SingleOrDefaultAsync();
        }

        public async Task<List<TEntity>> GetListAsync()
        {
            return await (await GetQueryableAsync()).ToListAsync();
        }

        /// <summary>
        /// This stub adds and saves in one call, whereas ABP's InsertAsync saves only when autoSave
        /// is true and otherwise leaves saving to the unit of work.
        /// </summary>
        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            await dbContext.Set<TEntity>().AddAsync(entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }
    }

    /// <summary>
    /// Runs a query asynchronously through EF Core.
    /// </summary>
    public class AsyncQueryableExecuter
    {
        public Task<T[]> ToArrayAsync<T>(IQueryable<T> queryable)
        {
            return queryable.ToArrayAsync();
        }

        public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable)
        {
            return queryable.FirstOrDefaultAsync();
        }
    }
}
