/*
 * Drives the DLL activity's assistant dialog through bUnit. The test picks the DLL reference,
 * class, method and constructor, maps the parameters, saves, reopens the dialog to check what is
 * selected, then runs the saved activity in the robot. Every test opens the same compiled
 * assembly, copied once into the configured DLL folder under a Guid that is fixed for the test
 * class.
 */
using Bunit;
using CompoundDataModels.Variables;
using DllEventsIde;
using IDELibrary.DllManagementData;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BasicPackage.Tests;

public class DllEventsIdeTests
{
    [Fact]
    public void DefaultsLoadAndSaveBack() => DesignerRoundTrip.CheckFilled("DllEventsIde.DllIde, DllEventsIde", "Dll", "DllReferenceId");

    /// <summary>
    /// Static, so every test in the class shares one reference id and one compiled DLL.
    /// </summary>
    static readonly Guid DllId = Guid.NewGuid();
    static readonly string Dll = DllEventsTests.Compile(
        "public class Calc { int b = 100; public Calc() { } public Calc(int b) { this.b = b; } public static int Add(int x, int y) => x + y; public int AddBase(int x) => b + x; }" +
        "public class More { static int Half(int x) => x / 2; public static int Add(int x, int y) => x + y; public static int Add(int x, int y, int z) => x + y + z; }");

    // a DLL reference of the workflow: Calc (static Add(x, y), instance AddBase(x) with constructors () and (b))
    static AssistantHost Open()
    {
        // The robot and the assistant look the DLL up as DllsPath/<reference id>/calc.dll. The
        // copy is skipped when an earlier test has already placed the file there.
        var folder = Path.Combine(GlobalVariables.Globals.Config.DllsPath, DllId.ToString());
        Directory.CreateDirectory(folder);
        if (!File.Exists(Path.Combine(folder, "calc.dll"))) File.Copy(Dll, Path.Combine(folder, "calc.dll"));
        var ide = new DllIde();
        ide.LoadActivityParametersDefault();
        return new AssistantHost(ide, d =>
        {
            d.DataManagementInstance.DllReferences.Add(new DllReferenceData { Id = DllId, Name = "calc", MainDll = new DllFile("calc.dll", 1, "calc.dll") });
            // x is an Integer holding 2 and r is an empty String, which is where the method's
            // result goes.
            d.DataManagementInstance.Variables.AddRange([new VariableIde(AssistantHost.Var("x", "Integer", 2)), new VariableIde(AssistantHost.Var("r", "String"))]);
        });
    }

    /// <summary>
    /// The index is the position among the dialog's select elements. In these tests 0 is the DLL, 1
    /// the class, 2 the method, 3 the constructor (only for instance methods), and the last one is
    /// the result variable.
    /// </summary>
    static void Select(AssistantHost host, int index, string value) => host.Modal.FindAll("select")[index].Change(value);

    // pick the DLL, class, instance method and constructor, map their parameters and the result; reopened it shows them; the saved activity runs in the robot
    [Fact]
    public void AssistantMapsAMethodAndTheRobotRunsIt()
    {
        using var host = Open();
        Select(host, 0, DllId.ToString());
        Select(host, 1, "Calc");
        Select(host, 2, "AddBase");
        Select(host, 3, "Void .ctor(Int32)");
        host.Modal.FindAll("input")[0].Change("{x}");
        host.Modal.FindAll("input")[1].Change("40");
        Select(host, 4, "r");
        host.Accept();

        // The saved path is relative to the DLL folder: the reference id folder plus the file
        // name.
        Assert.Equal((DllId, Path.Combine(DllId.ToString(), "calc.dll"), "Calc", "AddBase", "Void .ctor(Int32)", "r"),
            ((Guid)host["DllReferenceId"], (string)host["PathDll"], (string)host["TypeClass"], (string)host["Method"], (string)host["Constructor"], (string)host["VariableResult"]));
        Assert.Equal(["{x}", "40"], ((List<string>)host["ParametersMethod"]).Concat((List<string>)host["ParametersConstructor"]));
        // A second host over the same designer object and DLL references shows that reopening
        // restores the chosen class, method and constructor.
        using var again = new AssistantHost(host.Ide, d => d.DataManagementInstance.DllReferences.AddRange(host.Data.DataManagementInstance.DllReferences));
        Assert.Equal(["Calc", "AddBase", "Void .ctor(Int32)"], again.Modal.FindAll("select").Skip(1).Take(3).Select(s => s.QuerySelector("option[selected]")?.GetAttribute("value")));
        // AddBase through Calc(40) with x = 2 gives 40 + 2 = 42.
        var r = Robot.FlowRunner.Run(DllEventsTests.Flow(new object[] { new { Name = "x", Type = "Integer", Value = 2 }, new { Name = "r", Type = "String" } },
            new[] { new { Id = DllId, FullPath = Dll } }, ("Dll", JObject.Parse(host.Ide.GetBaseActivityFromParameters().ActivityParameters))));
        Assert.False(r.Failed, r.Output);
        Assert.Equal(42, r.Var("r").Value);
    }

    // the method lookup: a class lists its declared methods; a static method takes no constructor, an instance one offers the class's constructors
    [Theory]
    [InlineData("Add", 2, null)]
    [InlineData("AddBase", 1, "|Void .ctor()|Void .ctor(Int32)")]
    public void MethodLookup(string method, int parameters, string constructors)
    {
        using var host = Open();
        Select(host, 0, DllId.ToString());
        Select(host, 1, "Calc");
        // The first option is empty; the class's constructors do not appear among the methods.
        Assert.Equal(["", "Add", "AddBase"], host.Modal.FindAll("select")[2].QuerySelectorAll("option").Select(o => o.GetAttribute("value")));
        Select(host, 2, method);
        // Each parameter is one table row, plus a header row.
        Assert.Equal(parameters, host.Modal.FindAll("tr").Count - 1);
        // A constructor select exists only when there are five selects; the static Add has none,
        // so the expected value is null.
        Assert.Equal(constructors, host.Modal.FindAll("select").Count == 5 ? string.Join("|", host.Modal.FindAll("select")[3].QuerySelectorAll("option").Select(o => o.GetAttribute("value"))) : null);
    }

    // a private method, and an overloaded name (its first overload), show their parameters
    [Theory]
    [InlineData("Half", 1)]
    [InlineData("Add", 2)]
    public void PrivateOrOverloadedMethodShowsItsParameters(string method, int parameters)
    {
        using var host = Open();
        Select(host, 0, DllId.ToString());
        Select(host, 1, "More");
        Select(host, 2, method);
        Assert.Equal(parameters, host.Modal.FindAll("tr").Count - 1);
    }
}
