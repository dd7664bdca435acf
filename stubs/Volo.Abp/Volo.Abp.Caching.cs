// Stand-in for the ABP Framework.
using Microsoft.Extensions.Caching.Distributed;

namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem, TCacheKey>
{
    Task<TCacheItem> GetAsync(TCacheKey key);

    Task SetAsync(TCacheKey key, TCacheItem value);
}

public class DistributedCache<TCacheItem, TCacheKey>(IDistributedCache cache) : IDistributedCache<TCacheItem, TCacheKey>
{
    private static string Key(TCacheKey key) => $"{typeof(TCacheItem).Name}:{key}";

    public async Task<TCacheItem> GetAsync(TCacheKey key) =>
        await cache.GetStringAsync(Key(key)) is { } json ? JsonSerializer.Deserialize<TCacheItem>(json) : default;

    public Task SetAsync(TCacheKey key, TCacheItem value) => cache.SetStringAsync(Key(key), JsonSerializer.Serialize(value));
}
