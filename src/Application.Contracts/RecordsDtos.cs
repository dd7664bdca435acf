/*
 * Record and history shapes whose payload travels in ExtraProperties rather than typed fields;
 * only ids, creation audit values and list filters are typed.
 */
using Volo.Abp.ObjectExtending;

namespace Zalvotia.Ics.LedScreen.Records.Dtos;

public class CreateLedScreenRecordDto : UpdateLedScreenRecordDto
{
    public Guid NodeId { get; set; }
}

/// <summary>
/// Adds CreatorId and CreationTime on top of NodeId and the extra properties.
/// </summary>
public class CreateUpdateLedScreenRecordHistoryDto : CreateLedScreenRecordDto
{
    public Guid? CreatorId { get; set; }
    public DateTime CreationTime { get; set; }
}

public class LedScreenRecordDto : ExtensibleEntityDto<Guid>
{
    public Guid NodeId { get; set; }
}

/// <summary>
/// Inherits the optional NodeId filter and adds ClientType and a free-text Filter.
/// </summary>
public class LedScreenRecordGetListInput : LedScreenRecordHistoryGetListInput
{
    public int? ClientType { get; set; }
    public string Filter { get; set; }
}

public class LedScreenRecordHistoryDto : LedScreenRecordDto
{
    public DateTime CreationTime { get; set; }
}

public class LedScreenRecordHistoryGetListInput
{
    public Guid? NodeId { get; set; }
}

/// <summary>
/// Has no typed fields, so an update can change only extra properties.
/// </summary>
public class UpdateLedScreenRecordDto : ExtensibleObject;
