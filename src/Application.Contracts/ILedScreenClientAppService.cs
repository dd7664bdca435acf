/*
 * Contract for the client application service; it adds no members to IApplicationService.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public interface ILedScreenClientAppService : IApplicationService;
