/*
 * Audited record entity bound to one node through NodeId and a Node navigation.
 */
namespace Zalvotia.Ics.LedScreen.Records;

public class LedScreenRecord : AuditedAggregateRoot<Guid>
{
    public Guid NodeId { get; set; }
    public LedScreenClientNode Node { get; set; }
}
