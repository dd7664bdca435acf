/*
 * Base class for the module's application services; it routes localized text to LedScreenResource
 * and object mapping to the application module's mapper.
 */
using Zalvotia.Ics.LedScreen.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.LedScreen;

/* Inherit your application services from this class.
 */
public abstract class LedScreenAppService : ApplicationService
{
    protected LedScreenAppService()
    {
        LocalizationResource = typeof(LedScreenResource);
        ObjectMapperContext = typeof(LedScreenApplicationModule);
    }
}
