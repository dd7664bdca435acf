/*
 * Audited client entity holding a name, a code and an integer type.
 */
namespace Zalvotia.Ics.LedScreen.Infos;

public class LedScreenClient : AuditedAggregateRoot<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    public int ClientType { get; set; }
}
