/*
 * Checks that the robot runs a flow while some listed event assemblies are absent. Also supplies
 * Flow, which other tests use to build flow JSON with ids 1, 2, 3 and each step linked to the
 * next.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Robot;
using Xunit;

public class BasicPackageTests
{
    [Fact]
    public void RobotLoadsTheListedAssembliesAndReportsMissingOnesOnceWithoutFailing()
    {
        var r = FlowRunner.Run(Flow.Chain(null,
            ("DatetimeCreate", new { DefaultDate = "Now", Output = "now" }),
            ("DatetimeCreate", new { DefaultDate = "Today", Output = "today" })));

        Assert.False(r.Failed);
        Assert.Equal(2, r.Steps.Count);
        Assert.Contains("SelectorsEvents", FlowRunner.MissingAssemblies);
        foreach (var name in new BasicPackage.BasicPackage().Events)
        {
            bool built = File.Exists(Path.Combine(AppContext.BaseDirectory, name + ".dll"));
            // Each listed assembly counts as missing exactly when its DLL is not in the test
            // output directory, and then the output reports it once: n occurrences split the text
            // into n+1 pieces.
            Assert.Equal(!built, FlowRunner.MissingAssemblies.Contains(name));
            Assert.Equal(built ? 0 : 1, r.Output.Split($"Assembly {name} not found").Length - 1);
        }
    }
}

/// <summary>Test helper: a flow whose activities run one after another (each one's IdNextActivityTrue is the next, unless given).</summary>
static class Flow
{
    /// <summary>
    /// Id(3) gives "00000000-0000-0000-0000-000000000003", a valid Guid string.
    /// </summary>
    public static string Id(int n) => $"00000000-0000-0000-0000-{n:D12}";

    public static object Var(string name, string type, object value) => new { Name = name, Type = type, Value = value };

    public static string Chain(object[] variables, params (string Event, object Parameters)[] steps) => JsonConvert.SerializeObject(new
    {
        ProjectPath = ".",
        Variables = variables ?? new object[0],
        Activities = steps.Select((s, i) =>
        {
            var parameters = JObject.FromObject(s.Parameters);
            // ??= keeps a given IdNextActivityTrue, and so does an explicit null, which FromObject
            // stores as a JSON null token rather than a C# null. With three steps, step 1 points
            // to Id(2) and step 3 gets null.
            parameters["IdNextActivityTrue"] ??= i + 1 < steps.Length ? Id(i + 2) : null;
            return new { Id = Id(i + 1), EventName = s.Event, Name = s.Event, Caption = s.Event, SingleOutput = false, Parameters = parameters };
        })
    });
}
