/*
 * History entry for one node, carrying creation audit fields only.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecordHistory : CreationAuditedAggregateRoot<Guid>
{
    public Guid NodeId { get; set; }
}
