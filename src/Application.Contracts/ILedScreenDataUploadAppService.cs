/*
 * Contract for the data upload application service, with no members of its own.
 */
namespace Zalvotia.Ics.LedScreen.Datas;

public interface ILedScreenDataUploadAppService : IApplicationService;
