/*
 * Audited node entity that belongs to one client through ClientId and a Client navigation.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClientNode : AuditedAggregateRoot<Guid>
{
    public Guid ClientId { get; set; }
    public LedScreenClient Client { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
}
