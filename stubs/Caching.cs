// Stand-in for Volo.Abp.Caching: a cache of items keyed by item type, current tenant and key, kept
// in Microsoft.Extensions.Caching.Memory. A null from the factory is not stored.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Memory;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem> where TCacheItem : class
{
    Task<TCacheItem> GetOrAddAsync(string key, Func<Task<TCacheItem>> factory);
}

public class DistributedCache<TCacheItem> : IDistributedCache<TCacheItem> where TCacheItem : class
{
    private readonly IMemoryCache _memoryCache;
    private readonly ICurrentTenant _currentTenant;

    public DistributedCache(IMemoryCache memoryCache, ICurrentTenant currentTenant)
    {
        _memoryCache = memoryCache;
        _currentTenant = currentTenant;
    }

    public async Task<TCacheItem> GetOrAddAsync(string key, Func<Task<TCacheItem>> factory)
    {
        var cacheKey = (typeof(TCacheItem), _currentTenant.Id, key);
        if (_memoryCache.TryGetValue(cacheKey, out TCacheItem item))
        {
            return item;
        }

        item = await factory();
        if (item != null)
        {
            _memoryCache.Set(cacheKey, item);
        }

        return item;
    }
}
