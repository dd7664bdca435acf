/*
 * Contract for the record application service, with no members beyond IApplicationService.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public interface ILedScreenRecordAppService : IApplicationService;
