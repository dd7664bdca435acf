/*
 * Input, output and filter shapes for clients and their nodes. Create and update shapes start Name
 * and Code as empty strings rather than null, so an omitted field deserializes to "". Node output
 * carries a HeatBeat object beside its own fields, and the node filter reuses the client Name and
 * Code filters and adds an optional ClientId.
 */
using Zalvotia.Ics.LedScreen.Infos.Ctos;

namespace Zalvotia.Ics.LedScreen.Infos.Dtos;

/// <summary>
/// Extends the update shape with ClientId, so only creation can carry the owning client.
/// </summary>
public class CreateLedScreenClientNodeDto : UpdateLedScreenClientNodeDto
{
    public Guid ClientId { get; set; }
}

public class CreateUpdateLedScreenClientDto
{
    public string Name { get; set; } = "";
    public string Code { get; set; } = "";
    public int ClientType { get; set; }
}

public class LedScreenClientDto : EntityDto<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    public int ClientType { get; set; }
}

public class LedScreenClientGetListInput
{
    public string Name { get; set; }
    public string Code { get; set; }
}

public class LedScreenClientNodeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public LedScreenClientNodeHeatBeatCto HeatBeat { get; set; }
}

public class LedScreenClientNodeGetListInput : LedScreenClientGetListInput
{
    public Guid? ClientId { get; set; }
}

public class UpdateLedScreenClientNodeDto
{
    public string Name { get; set; } = "";
    public string Code { get; set; } = "";
}
