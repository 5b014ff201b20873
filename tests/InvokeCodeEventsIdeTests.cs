/*
 * Tests the InvokeCode designer class in the assistant modal hosted by bUnit. The first test only
 * runs the shared load-and-save check. The others fill the modal's selects and code box, click
 * Accept, wait for a result and then read the saved parameters through the host's indexer. Accept
 * invokes the dotnet SDK, which is why each test can wait for minutes.
 */
using Bunit;
using CompoundDataModels.Variables;
using InvokeCodeEventsIde;
using Xunit;

namespace BasicPackage.Tests;

public class InvokeCodeEventsIdeTests
{
    /// <summary>
    /// The designer type is passed as an assembly-qualified name string rather than a Type,
    /// together with the event name and the DllReferenceId parameter.
    /// </summary>
    [Fact]
    public void DefaultsLoadAndSaveBack() => DesignerRoundTrip.CheckFilled("InvokeCodeEventsIde.InvokeCodeIde, InvokeCodeEventsIde", "InvokeCode", "DllReferenceId");

    // Accept compiles the code with the installed dotnet SDK and reports the result; a compiled DLL becomes the activity's DLL reference
    [Theory]
    [InlineData("return a + 1;", true, "correctamente")]
    [InlineData("return a +;", false, "errores")]
    public void AssistantCompilesTheCodeOnAccept(string code, bool ok, string report)
    {
        var ide = new InvokeCodeIde();
        ide.LoadActivityParametersDefault();
        using var host = new AssistantHost(ide, d => d.DataManagementInstance.Variables.AddRange(
            [new VariableIde(AssistantHost.Var("a", "Integer", 1)), new VariableIde(AssistantHost.Var("res", "Integer"))]));
        // The return-variable picker is the last select in the modal, so it is set to "res" before
        // the first form-select is set to the argument "a".
        host.Modal.FindAll("select")[^1].Change("res");
        host.Modal.Find("select.form-select").Change("a");
        host.Modal.Find("textarea#code").Change(code);
        host.Modal.Find(".modal-footer button.accept").Click();
        // Compiling through the SDK is slow, so the assertion is retried for up to three minutes
        // until the host has a result.
        host.Modal.WaitForAssertion(() => Assert.NotNull(host.Result), TimeSpan.FromMinutes(3));

        // A single tuple comparison checks the saved code, the return variable and the compile
        // flag together.
        Assert.Equal((code, "res", ok), ((string)host["Code"], (string)host["ReturnArgument"], (bool)host["CompilationOk"]));
        Assert.Equal(["a"], (List<string>)host["Arguments"]);
        Assert.Contains(report, (string)host["CompilationResult"]);
        var dll = host.Data.DataManagementInstance.DllReferences.SingleOrDefault();
        // A good compile stores the activity's own internal Id as DllReferenceId, and a failed
        // compile leaves it null, so the DLL reference shares the activity's Id.
        Assert.Equal(ok ? ide.InternalParameters.Id : null, (Guid?)host["DllReferenceId"]);
        // kept in the project's folder: Accept deletes the build folder
        Assert.Equal(ok, dll?.Id == ide.InternalParameters.Id && File.Exists(Path.Combine(GlobalVariables.Globals.Config.DllsPath, dll.Id.ToString(), dll.MainDll.Path)));
    }

    // a saved return variable that the workflow no longer has: Accept reports the code as not compiled
    [Fact]
    public void AssistantReportsAReturnVariableThatIsGone()
    {
        var ide = new InvokeCodeIde();
        ide.LoadActivityParametersDefault();
        // The host is built without variables, so the saved return variable "gone" matches nothing
        // in the workflow.
        ide.EventParameters["ReturnArgument"].UpdateValue("gone");
        ide.EventParameters["Code"].UpdateValue("return 1;");
        using var host = new AssistantHost(ide);
        host.Modal.Find(".modal-footer button.accept").Click();
        host.Modal.WaitForAssertion(() => Assert.NotNull(host.Result), TimeSpan.FromMinutes(3));

        Assert.False((bool)host["CompilationOk"]);
        // "error CS" is the prefix of C# compiler error codes, so the report carries the
        // compiler's own output.
        Assert.Contains("error CS", (string)host["CompilationResult"]);
    }
}
