/*
 * Checks the XML designer classes: defaults with the robot's parameter names must survive a
 * load-and-save. Designer-saved Open and ReadKeyVariable activities must also run in sequence in
 * the robot.
 */
using Xunit;

namespace BasicPackage.Tests;

public class XMLEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("XMLOpenIde.XMLOpenIde", "XMLOpen", "{'Path':'x','FileName':'x','OutputVariableName':'x'}")]
    [InlineData("XMLReadKeyFileIde.XMLReadKeyFileIde", "XMLReadKeyDocumentFile", "{'Path':'x','FileName':'x','Key':'x','OutputVariableName':'x'}")]
    [InlineData("XMLReadKeyVariableIde.XMLReadKeyVariableIde", "XMLReadKeyDocumentVariable", "{'DocumentVariableName':'x','Key':'x','OutputVariableName':'x'}")]
    [InlineData("XMLSaveAsIde.XMLSaveAsIde", "XMLSaveAs", "{'DocumentVariableName':'x','Path':'x','FileName':'x','Overwrite':true}")]
    [InlineData("XMLUpdateKeyValueIde.XMLUpdateKeyValueIde", "XMLUpdateKeyValue", "{'DocumentVariableName':'x','Key':'x','KeyValue':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"XMLEventsIde.{type}, XMLEventsIde"), eventName, values);

    // what the designer saves, the robot runs: open a file and read a key
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        var dir = Directory.CreateTempSubdirectory("ide").FullName;
        File.WriteAllText(Path.Combine(dir, "s.xml"), "<shop><price>3</price></shop>");
        // Building the first parameters through JObject escapes the temp path, backslashes
        // included. FileName 's' has no extension. The second activity reads //price from the
        // document variable doc that the first one fills.
        var r = DesignerRoundTrip.Run("[]",
            (Type.GetType("XMLEventsIde.XMLOpenIde.XMLOpenIde, XMLEventsIde"), new Newtonsoft.Json.Linq.JObject { ["Path"] = dir, ["FileName"] = "s", ["OutputVariableName"] = "doc" }.ToString()),
            (Type.GetType("XMLEventsIde.XMLReadKeyVariableIde.XMLReadKeyVariableIde, XMLEventsIde"), "{'DocumentVariableName':'doc','Key':'//price','OutputVariableName':'p'}"));
        // The folder is removed before the assertions, so a failing assertion does not leave it
        // behind.
        Directory.Delete(dir, true);
        Assert.False(r.Failed, r.Output);
        Assert.Equal("3", r.Var("p").Value);
    }
}
