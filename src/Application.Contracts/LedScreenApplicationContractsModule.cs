namespace Zalvotia.Ics.LedScreen;

public class LedScreenApplicationContractsModule : AbpModule;
