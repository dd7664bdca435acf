/*
 * Repository contract for clients, with no operations beyond the generic ones.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public interface ILedScreenClientRepository : IRepository<LedScreenClient, Guid>;
