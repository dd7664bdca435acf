/*
 * Domain layer module with no dependencies or configuration of its own.
 */
namespace Zalvotia.Ics.LedScreen;

public class LedScreenDomainModule : AbpModule;
