// Stand-in for the ABP Framework.
using System.Text.Json.Serialization;

namespace Volo.Abp.ObjectExtending;

public class ExtensibleObject : IHasExtraProperties
{
    [JsonInclude]
    public ExtraPropertyDictionary ExtraProperties { get; protected set; } = [];
}
