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
}
