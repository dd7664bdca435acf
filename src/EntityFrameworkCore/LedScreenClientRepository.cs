/*
 * EF Core repository for clients, using only the inherited generic operations.
 */
namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

public class LedScreenClientRepository(LedScreenDbContext dbContext)
    : EfCoreRepository<LedScreenDbContext, LedScreenClient, Guid>(dbContext), ILedScreenClientRepository;
