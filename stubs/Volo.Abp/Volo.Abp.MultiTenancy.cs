// Stand-in for the ABP Framework.
namespace Volo.Abp.MultiTenancy;

public interface IMultiTenant;

public class CurrentTenant
{
    /// <summary>
    /// Returns null here; ABP returns a disposable that restores the previous tenant.
    /// </summary>
    public IDisposable Change(Guid? id) => null;
}
