// Stand-in for the ABP Framework.
namespace Volo.Abp.Domain.Entities.Events;

public class EntityChangedEventData<TEntity>(TEntity entity)
{
    public TEntity Entity => entity;
}
