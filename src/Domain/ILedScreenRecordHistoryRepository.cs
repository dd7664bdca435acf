/*
 * Repository contract for record histories, adding nothing to the generic repository.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public interface ILedScreenRecordHistoryRepository : IRepository<LedScreenRecordHistory, Guid>;
