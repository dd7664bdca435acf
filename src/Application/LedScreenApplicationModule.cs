/*
 * Declares the application module and the modules it depends on, and sets up AutoMapper so the
 * module's object mapper uses LedScreenApplicationAutoMapperProfile.
 */
using Zalvotia.Ics.LedScreen.Localization;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.LedScreen;

[DependsOn(
    typeof(LedScreenDomainModule),
    typeof(LedScreenApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule))]
public class LedScreenApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<LedScreenApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            options.Configurators.Add(d =>
            {
                // The profile class is registered for injection, so it is resolved from the
                // service provider here rather than constructed directly.
                var profile = d.ServiceProvider.GetService<LedScreenApplicationAutoMapperProfile>();
                d.MapperConfiguration.AddProfile(profile);
            });
        });
    }
}
