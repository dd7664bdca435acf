/*
 * Contract for the record history application service; it declares no members.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public interface ILedScreenRecordHistoryAppService : IApplicationService;
