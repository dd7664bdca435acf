/*
 * Repository contract for client nodes, using only the generic operations.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public interface ILedScreenClientNodeRepository : IRepository<LedScreenClientNode, Guid>;
