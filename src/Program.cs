// The start, in place of ABP's HTTP host: one app-service call per run.
using Zalvotia.Ics.LedScreen;
using Zalvotia.Ics.LedScreen.EntityFrameworkCore;

// Builds the module graph rooted at LedScreenHostModule, runs one app-service method chosen by
// command-line arguments, and prints its result as JSON with web naming when there is one.
// CallAsync does the work inside a single DI scope: it creates the schema if needed, finds the
// method by reflection, awaits it, and only then saves the context, so changes tracked by the call
// are written and change handlers run once per call.
var result = await LedScreenHostModule.CallAsync(new ServiceCollection().AddApplication<LedScreenHostModule>().BuildServiceProvider(), args);
if (result != null) Console.WriteLine(JsonSerializer.Serialize(result, JsonSerializerOptions.Web));

[DependsOn(typeof(LedScreenApplicationModule), typeof(LedScreenEntityFrameworkCoreModule))]
public class LedScreenHostModule : AbpModule
{
    /// <summary>
    /// Each scope gets a context on the SQLite file LedScreen.db in the working directory.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context) =>
        context.Services.AddDbContext<LedScreenDbContext>(options => options.UseSqlite("Data Source=LedScreen.db"));

    /// <summary>
    /// args[0] names the service without the "AppService" suffix, args[1] the method, and every
    /// further argument is one JSON value per parameter; for example "LedScreenClient GetListAsync
    /// {}" resolves LedScreenClientAppService and its one-parameter GetListAsync.
    /// </summary>
    public static async Task<object> CallAsync(IServiceProvider provider, params string[] args)
    {
        using var scope = provider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<LedScreenDbContext>();
        // Creates the tables on first use; an existing database is left as is.
        dbContext.Database.EnsureCreated();
        // Single throws when no type, or more than one, in the assembly of LedScreenAppService has
        // that name.
        var type = typeof(LedScreenAppService).Assembly.GetTypes().Single(x => x.Name == args[0] + "AppService");
        // Overloads are told apart only by parameter count: "UpdateAsync" with two JSON arguments
        // picks the two-parameter UpdateAsync.
        var method = type.GetMethods().Single(x => x.Name == args[1] && x.GetParameters().Length == args.Length - 2);
        var task = (Task)method.Invoke(scope.ServiceProvider.GetRequiredService(type),
            [.. method.GetParameters().Zip(args[2..], (x, arg) => JsonSerializer.Deserialize(arg, x.ParameterType, JsonSerializerOptions.Web))]);
        await task;
        // Runs after the awaited call, so a method that throws leaves nothing saved.
        await dbContext.SaveChangesAsync();
        // A method declared as plain Task has no Result property, so null comes back and nothing
        // is printed.
        return method.ReturnType.GetProperty("Result")?.GetValue(task);
    }
}
