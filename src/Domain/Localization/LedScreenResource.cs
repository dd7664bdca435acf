/*
 * Empty marker type for the module's localization resource.
 */
namespace Zalvotia.Ics.LedScreen.Localization;

public class LedScreenResource;
