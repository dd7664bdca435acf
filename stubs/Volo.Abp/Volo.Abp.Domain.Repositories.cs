// Stand-in for the ABP Framework.
namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey>
{
    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<IQueryable<TEntity>> WithDetailsAsync();

    Task<TEntity> GetAsync(TKey id);

    Task<List<TEntity>> GetListAsync();

    Task<TEntity> InsertAsync(TEntity entity);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task DeleteAsync(TKey id);
}
