// Stand-in for the ABP Framework.
using AutoMapper;
using Microsoft.Extensions.Options;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule;

public class AbpAutoMapperOptions
{
    public List<Action<AbpAutoMapperConfigurationContext>> Configurators { get; } = [];
}

public record AbpAutoMapperConfigurationContext(IMapperConfigurationExpression MapperConfiguration, IServiceProvider ServiceProvider);

public class AutoMapperObjectMapper(IServiceProvider serviceProvider, IOptions<AbpAutoMapperOptions> options) : IObjectMapper
{
    private readonly IMapper _mapper = new MapperConfiguration(configuration =>
        options.Value.Configurators.ForEach(configure => configure(new(configuration, serviceProvider)))).CreateMapper();

    public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

    public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => _mapper.Map(source, destination);
}

public static class AbpAutoMapperServiceCollectionExtensions
{
    /// <summary>
    /// TContext is ignored and one shared mapper is registered, unlike ABP, which registers a
    /// mapper for each context type.
    /// </summary>
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
        services.AddSingleton<IObjectMapper, AutoMapperObjectMapper>();
}
