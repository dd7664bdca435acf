/*
 * EF Core module that depends on the domain module, so loading it also loads the domain module.
 */
namespace Zalvotia.Ics.LedScreen.EntityFrameworkCore;

[DependsOn(typeof(LedScreenDomainModule))]
public class LedScreenEntityFrameworkCoreModule : AbpModule;
