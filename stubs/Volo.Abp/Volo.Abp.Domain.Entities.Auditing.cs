// Stand-in for the ABP Framework.
namespace Volo.Abp.Domain.Entities.Auditing;

public abstract class CreationAuditedAggregateRoot<TKey> : AggregateRoot<TKey>
{
    public virtual DateTime CreationTime { get; protected set; }
    public virtual Guid? CreatorId { get; protected set; }
}

public abstract class AuditedAggregateRoot<TKey> : CreationAuditedAggregateRoot<TKey>
{
    public virtual DateTime? LastModificationTime { get; protected set; }
    public virtual Guid? LastModifierId { get; protected set; }
}
