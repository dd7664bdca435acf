/*
 * EF Core repository for record histories, relying on the generic base only.
 */
namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class LedScreenRecordHistoryRepository(LedScreenDbContext dbContext)
    : EfCoreRepository<LedScreenDbContext, LedScreenRecordHistory, Guid>(dbContext), ILedScreenRecordHistoryRepository;
