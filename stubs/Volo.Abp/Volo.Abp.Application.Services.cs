// Stand-in for the ABP Framework.
using Volo.Abp.MultiTenancy;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application.Services;

public interface IApplicationService;

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    public IServiceProvider LazyServiceProvider { get; set; }
    protected IObjectMapper ObjectMapper => LazyServiceProvider.GetRequiredService<IObjectMapper>();
    protected DataFilter DataFilter { get; } = new();
    protected CurrentTenant CurrentTenant { get; } = new();
    protected Type LocalizationResource { get; set; }
    protected Type ObjectMapperContext { get; set; }
}

public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(IRepository<TEntity, TKey> repository) : ApplicationService
{
    protected IRepository<TEntity, TKey> Repository => repository;
    protected IRepository<TEntity, TKey> ReadOnlyRepository => repository;
    /// <summary>
    /// These policy names are never checked in this stub, unlike ABP, which authorizes calls
    /// against them.
    /// </summary>
    protected virtual string GetPolicyName { get; set; }
    protected virtual string GetListPolicyName { get; set; }

    public virtual async Task<TEntityDto> GetAsync(TKey id) => ObjectMapper.Map<TEntity, TEntityDto>(await Repository.GetAsync(id));

    /// <summary>
    /// Returns every filtered row with no count, sorting or paging, unlike ABP's GetListAsync,
    /// which returns a PagedResultDto.
    /// </summary>
    public virtual async Task<ListResultDto<TEntityDto>> GetListAsync(TGetListInput input) =>
        new(await MapToGetListOutputDtosAsync(await (await CreateFilteredQueryAsync(input)).ToListAsync()));

    protected virtual Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input) => Repository.GetQueryableAsync();

    protected virtual Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities) =>
        Task.FromResult(ObjectMapper.Map<List<TEntity>, List<TEntityDto>>(entities));
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
    : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository)
{
    protected virtual string CreatePolicyName { get; set; }
    protected virtual string UpdatePolicyName { get; set; }
    protected virtual string DeletePolicyName { get; set; }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input) =>
        ObjectMapper.Map<TEntity, TEntityDto>(await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input)));

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        var entity = ObjectMapper.Map(input, await Repository.GetAsync(id));
        return ObjectMapper.Map<TEntity, TEntityDto>(await Repository.UpdateAsync(entity));
    }

    public virtual Task DeleteAsync(TKey id) => Repository.DeleteAsync(id);
}
