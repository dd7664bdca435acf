// Stand-in for the ABP Framework.
using System.Reflection;
using Volo.Abp.Caching;

namespace Volo.Abp.Modularity;

public abstract class AbpModule
{
    internal IServiceCollection Services;

    public virtual void ConfigureServices(ServiceConfigurationContext context) { }

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class => Services.Configure(configureOptions);
}

public class DependsOnAttribute(params Type[] dependedTypes) : Attribute
{
    public Type[] DependedTypes => dependedTypes;
}

public record ServiceConfigurationContext(IServiceCollection Services);

public static class AbpApplicationServiceCollectionExtensions
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services) where TStartupModule : AbpModule
    {
        services.AddDistributedMemoryCache().AddTransient(typeof(IDistributedCache<,>), typeof(DistributedCache<,>));
        var modules = new HashSet<Type>();
        void Visit(Type module)
        {
            if (modules.Add(module))
                foreach (var dependency in module.GetCustomAttribute<DependsOnAttribute>()?.DependedTypes ?? []) Visit(dependency);
        }
        Visit(typeof(TStartupModule));
        foreach (var type in modules.Select(x => x.Assembly).Distinct().SelectMany(x => x.GetTypes()).Where(x => !x.IsAbstract && !x.IsGenericTypeDefinition))
        {
            var lifetime = typeof(IScopedDependency).IsAssignableFrom(type) ? ServiceLifetime.Scoped : ServiceLifetime.Transient;
            if (lifetime == ServiceLifetime.Scoped || typeof(ITransientDependency).IsAssignableFrom(type))
                foreach (var serviceType in type.GetInterfaces().Append(type))
                    services.Add(new(serviceType, provider =>
                    {
                        var instance = ActivatorUtilities.CreateInstance(provider, type);
                        if (instance is ApplicationService applicationService) applicationService.LazyServiceProvider = provider;
                        return instance;
                    }, lifetime));
        }
        // Only ConfigureServices runs, starting with the startup module; ABP configures
        // dependencies first and also runs the pre- and post-configure steps.
        foreach (var module in modules.Select(x => (AbpModule)Activator.CreateInstance(x)))
        {
            module.Services = services;
            module.ConfigureServices(new(services));
        }
        return services;
    }
}
