/*
 * Runs each app service end to end through LedScreenHostModule.CallAsync, passing JSON arguments
 * the way the command line does, and checks results through dynamic DTOs. Each test sets up
 * clients and nodes through the services themselves, then asserts on lists, the cache and history
 * entries. The expectations pin down behaviour such as records following nodes, cache keys made
 * from codes, and which list filters narrow the results.
 */
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.Caching;
using Xunit;
using Zalvotia.Ics.LedScreen.Infos.Ctos;
using Zalvotia.Ics.LedScreen.EntityFrameworkCore;

/// <summary>
/// Replaces only the database setup. Because DependsOn is inherited, TestModule gets the same
/// modules as LedScreenHostModule.
/// </summary>
public class TestModule : LedScreenHostModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // An in-memory SQLite database lives only while a connection stays open, so one opened
        // connection is shared by every context to keep the schema and data across scopes.
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        context.Services.AddDbContext<LedScreenDbContext>(x => x.UseSqlite(connection));
    }
}

public class LedScreenTests
{
    /// <summary>
    /// xUnit makes a new class instance for each test, so each test gets its own provider and its
    /// own empty in-memory database.
    /// </summary>
    private readonly IServiceProvider _services = new ServiceCollection().AddApplication<TestModule>().BuildServiceProvider();

    /// <summary>
    /// Prefixes "LedScreen", so "Client" resolves LedScreenClientAppService.
    /// </summary>
    private Task<dynamic> Call(string service, params string[] args) => LedScreenHostModule.CallAsync(_services, ["LedScreen" + service, .. args]);

    /// <summary>
    /// Quotes the id so it reads as a JSON string that deserializes into a Guid parameter.
    /// </summary>
    private static string Id(dynamic dto) => $"\"{dto.Id}\"";

    /// <summary>
    /// Creates a client and then a node under it; for n = 1 that is client C1/c1 with type 1 and
    /// node N1/n1.
    /// </summary>
    private async Task<dynamic> Node(int n) => await Call("ClientNode", "CreateAsync", $$"""{"clientId":{{Id(
        await Call("Client", "CreateAsync", $$"""{"name":"C{{n}}","code":"c{{n}}","clientType":{{n}}}"""))}},"name":"N{{n}}","code":"n{{n}}"}""");

    private async Task<dynamic> List(string service, string input = "{}") => (await Call(service, "GetListAsync", input)).Items;

    [Fact]
    public async Task ClientsAreAllListed()
    {
        await Node(1);
        // GetAllAsync is called with no arguments, so the parameterless overload is chosen.
        Assert.Equal("C1", Assert.Single((await Call("Client", "GetAllAsync")).Items).Name);
    }

    [Fact]
    public async Task NodeHasHeatBeatAndOneRecordThatGoesWithIt()
    {
        var node = await Node(1);
        // The heartbeat cache is keyed by node id; the list call must then return this Time on the
        // node.
        await _services.GetRequiredService<IDistributedCache<LedScreenClientNodeHeatBeatCto, Guid>>().SetAsync((Guid)node.Id, new() { Time = DateTime.Today });
        await Call("ClientNode", "UpdateAsync", Id(node), "{}");
        Assert.Equal(DateTime.Today, Assert.Single(await List("ClientNode")).HeatBeat.Time);
        Assert.Equal(node.Id, Assert.Single(await List("Record")).NodeId);
        await Call("ClientNode", "DeleteAsync", Id(node));
        // Deleting the node must also remove its record.
        Assert.Empty(await List("Record"));
    }

    [Fact]
    public async Task RecordChangeIsListedWithTildesWritesHistoryAndClearsScreenCache()
    {
        await Node(1);
        var cache = _services.GetRequiredService<IDistributedCache>();
        // The key matches the one RemoveCacheAsync builds for client c1 and node n1, so the record
        // update is expected to remove it.
        cache.SetString("c1:n1", "");
        await Call("Record", "UpdateAsync", Id((await List("Record"))[0]), """{"extraProperties":{"guige":5}}""");
        Assert.Null(cache.GetString("c1:n1"));
        var values = (await List("Record"))[0].ExtraProperties;
        // The record's guige and jieguo values and the guige of the second history entry, joined
        // together, must read exactly "5~5".
        Assert.Equal("5~5", $"{values["guige"]}{values["jieguo"]}{(await List("RecordHistory"))[1].ExtraProperties["guige"]}");
    }

    [Fact]
    public async Task UploadSetsChangedWeightAndTemperature()
    {
        var node = await Node(1);
        // The second item sends the client id as its node id and carries no weight.
        var weight = $$"""{"items":[{"nodeId":{{Id(node)}},"weight":2.5},{"nodeId":"{{node.ClientId}}"}]}""";
        await Call("DataUpload", "SetWeightAsynbc", weight);
        await Call("DataUpload", "SetWeightAsynbc", weight);
        await Call("DataUpload", "SetWenDuAsynbc", $$"""{"items":[{"nodeId":{{Id(node)}},"wenDu":30}]}""");
        var values = Assert.Single((await Call("DataUpload", "GetListAsync")).Items).ExtraProperties;
        // Sending the same weights twice and then one WenDu value must leave exactly 3 history
        // entries.
        Assert.Equal("2.5 30 3", $"{values["shuliang"]} {values["wendu"]} {(await List("RecordHistory")).Count}");
    }

    [Theory]
    [InlineData("Client", "name")]
    [InlineData("Client", "code")]
    [InlineData("ClientNode", "clientId")]
    [InlineData("ClientNode", "name")]
    [InlineData("ClientNode", "code")]
    [InlineData("Record", "clientType")]
    [InlineData("Record", "nodeId")]
    [InlineData("Record", "filter")]
    [InlineData("RecordHistory", "nodeId")]
    public async Task ListFilterNarrows(string service, string filter)
    {
        var node = await Node(1);
        await Node(2);
        // Every value is sent as a JSON string; the web options read "1" into the int ClientType.
        // Id filters use node 1's ids, and the other filters use the literal 1, which must match
        // only client or node 1 out of the two created.
        Assert.Single(await List(service, $$"""{"{{filter}}":"{{(filter == "nodeId" ? node.Id : filter == "clientId" ? node.ClientId : 1)}}"}"""));
    }
}
