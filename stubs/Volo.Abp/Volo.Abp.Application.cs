// Stand-in for the ABP Framework.
namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule;
