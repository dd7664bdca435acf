// Stand-in for the ABP Framework.
namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public abstract class EfCoreRepository<TDbContext, TEntity, TKey>(TDbContext dbContext)
    : IRepository<TEntity, TKey>, ITransientDependency where TDbContext : DbContext where TEntity : AggregateRoot<TKey>
{
    protected TDbContext DbContext => dbContext;

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(dbContext.Set<TEntity>());

    public virtual Task<IQueryable<TEntity>> WithDetailsAsync() => GetQueryableAsync();

    /// <summary>
    /// A missing id throws InvalidOperationException from SingleAsync here, where ABP throws
    /// EntityNotFoundException.
    /// </summary>
    public async Task<TEntity> GetAsync(TKey id) => await (await WithDetailsAsync()).SingleAsync(x => x.Id.Equals(id));

    public Task<List<TEntity>> GetListAsync() => dbContext.Set<TEntity>().ToListAsync();

    public virtual async Task<TEntity> InsertAsync(TEntity entity) => (await dbContext.AddAsync(entity)).Entity;

    public Task<TEntity> UpdateAsync(TEntity entity)
    {
        dbContext.Entry(entity).State = EntityState.Modified;
        return Task.FromResult(entity);
    }

    public async Task DeleteAsync(TKey id) => dbContext.Remove(await GetAsync(id));
}
