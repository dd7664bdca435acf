/*
 * Record repository that loads each record together with its node and that node's client, so
 * callers can reach the client and node codes. Lookups by node id go through that detailed query,
 * and a cache entry for a screen is removed by the key "clientCode:nodeCode".
 */
using Microsoft.Extensions.Caching.Distributed;

namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class LedScreenRecordRepository(LedScreenDbContext dbContext, IDistributedCache cache)
    : EfCoreRepository<LedScreenDbContext, LedScreenRecord, Guid>(dbContext), ILedScreenRecordRepository
{
    public override async Task<IQueryable<LedScreenRecord>> WithDetailsAsync() =>
        (await GetQueryableAsync()).Include(x => x.Node).ThenInclude(x => x.Client);

    /// <summary>
    /// Gives null when the node has no record, not an exception.
    /// </summary>
    public async Task<LedScreenRecord> GetByNodeIdAsync(Guid nodeId) =>
        await (await WithDetailsAsync()).FirstOrDefaultAsync(x => x.NodeId == nodeId);

    /// <summary>
    /// Example: client code c1 and node code n1 remove the key "c1:n1".
    /// </summary>
    public Task RemoveCacheAsync(string clientCode, string nodeCode) => cache.RemoveAsync($"{clientCode}:{nodeCode}");

    /// <summary>
    /// Loads Node and then Node.Client right after adding, before any save, so the returned record
    /// already has both navigations; the second load reads entity.Node, so the order matters.
    /// </summary>
    public override async Task<LedScreenRecord> InsertAsync(LedScreenRecord entity)
    {
        await DbContext.Entry(await base.InsertAsync(entity)).Reference(x => x.Node).LoadAsync();
        await DbContext.Entry(entity.Node).Reference(x => x.Client).LoadAsync();
        return entity;
    }
}
