// Stand-in for the ABP Framework.

namespace Volo.Abp.Domain.Entities;

public abstract class AggregateRoot<TKey> : IHasExtraProperties
{
    public virtual TKey Id { get; protected set; }
    public virtual ExtraPropertyDictionary ExtraProperties { get; protected set; } = [];
}
