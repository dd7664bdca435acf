// Stand-in for the ABP Framework.
namespace Volo.Abp.DependencyInjection;

public interface ITransientDependency;

public interface IScopedDependency;
