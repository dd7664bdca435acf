/*
 * Record repository contract that adds a lookup by node id and removal of a cache entry by client
 * and node codes.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public interface ILedScreenRecordRepository : IRepository<LedScreenRecord, Guid>
{
    Task<LedScreenRecord> GetByNodeIdAsync(Guid nodeId);

    Task RemoveCacheAsync(string clientCode, string nodeCode);
}
