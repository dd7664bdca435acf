/*
 * EF Core repository for client nodes, adding nothing to the generic base.
 */
namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class LedScreenClientNodeRepository(LedScreenDbContext dbContext)
    : EfCoreRepository<LedScreenDbContext, LedScreenClientNode, Guid>(dbContext), ILedScreenClientNodeRepository;
