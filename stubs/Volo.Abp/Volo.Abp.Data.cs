// Stand-in for the ABP Framework.
using System.Globalization;

namespace Volo.Abp.Data;

public class ExtraPropertyDictionary : Dictionary<string, object>;

public interface IHasExtraProperties
{
    ExtraPropertyDictionary ExtraProperties { get; }
}

public static class HasExtraPropertiesExtensions
{
    public static bool HasProperty(this IHasExtraProperties source, string name) => source.ExtraProperties.ContainsKey(name);

    public static T GetProperty<T>(this IHasExtraProperties source, string name, T defaultValue = default) =>
        source.ExtraProperties.GetValueOrDefault(name) is { } value
            ? (T)Convert.ChangeType(value is JsonElement element ? element.ToString() : value, typeof(T), CultureInfo.InvariantCulture)
            : defaultValue;

    public static void SetProperty(this IHasExtraProperties source, string name, object value) => source.ExtraProperties[name] = value;
}

public class DataFilter
{
    /// <summary>
    /// Disables nothing and returns null, unlike ABP, which returns a scope that re-enables the
    /// filter.
    /// </summary>
    public IDisposable Disable<TFilter>() => null;
}
