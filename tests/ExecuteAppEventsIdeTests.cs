using Xunit;

namespace BasicPackage.Tests;

public class ExecuteAppEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("BringAppToFrontIde.BringAppToFrontIde", "BringAppToFront", "{'VariableName':'x'}")]
    [InlineData("CloseAppIde.CloseAppIde", "CloseApp", "{'VariableProcessName':'x'}")]
    [InlineData("ExecuteAppIde.ExecuteAppIde", "ExecuteApp", "{'Path':'x','TimeOut':'x','OutputVariableName':'x'}")]
    [InlineData("MaximizeAppIde.MinimizeAppIde", "MaximizeApp", "{'VariableName':'x'}")]
    [InlineData("MinimizeAppIde.MinimizeAppIde", "MinimizeApp", "{'VariableName':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"ExecuteAppEventsIde.{type}, ExecuteAppEventsIde"), eventName, values);
}
