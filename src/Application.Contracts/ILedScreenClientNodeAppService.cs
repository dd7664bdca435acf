/*
 * Contract for the client node application service; it declares no members of its own.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public interface ILedScreenClientNodeAppService : IApplicationService;
