/*
 * Drives the XML events through ActivityFlow against one temporary folder. Tests open a.xml into a
 * document variable, read a key from the file or the variable, change a node, and save the
 * document under another name. Failures must come back as XMLException carrying the localized
 * message.
 */
using System.Xml;
using Exceptions.generic;
using Newtonsoft.Json;
using Robot;
using Xunit;

namespace BasicPackage.Tests;

/// <summary>
/// xUnit creates a new instance for each test, so every test gets its own folder holding a.xml with
/// /root/name = "x", and Dispose deletes it afterwards.
/// </summary>
public class XMLEventsTests : IDisposable
{
    readonly string dir = Directory.CreateTempSubdirectory("xmlevents").FullName;

    public XMLEventsTests() => File.WriteAllText(Path.Combine(dir, "a.xml"), "<root><name>x</name></root>");

    public void Dispose() => Directory.Delete(dir, true);

    /// <summary>
    /// Each run gets a String variable dir holding the folder path, which parameters reference as
    /// '{dir}'.
    /// </summary>
    FlowResult Run(params (string Event, string Json)[] activities) =>
        ActivityFlow.Run(new[] { ActivityFlow.Var("dir", "String", dir) }, activities);

    /// <summary>
    /// Opens a.xml, named without its extension, into the variable doc.
    /// </summary>
    const string Open = "{Path:'{dir}',FileName:'a',OutputVariableName:'doc'}";

    [Fact]
    public void OpenLoadsTheDocument()
    {
        var r = Run(("XMLOpen", Open));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("x", Assert.IsType<XmlDocument>(r.Var("doc").Value).SelectSingleNode("/root/name").InnerText);
    }

    [Fact]
    public void ReadKeyFromFile()
    {
        // The file read names a.xml with its extension.
        var r = Run(("XMLReadKeyDocumentFile", "{Path:'{dir}',FileName:'a.xml',Key:'/root/name',OutputVariableName:'o'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("x", r.Var("o").Value);
    }

    [Fact]
    public void ReadKeyFromVariable()
    {
        var r = Run(("XMLOpen", Open), ("XMLReadKeyDocumentVariable", "{DocumentVariableName:'doc',Key:'//name',OutputVariableName:'o'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("x", r.Var("o").Value);
    }

    [Fact]
    public void UpdateKeyValueChangesTheDocument()
    {
        var r = Run(("XMLOpen", Open), ("XMLUpdateKeyValue", "{DocumentVariableName:'doc',Key:'/root/name',KeyValue:'y'}"));
        Assert.False(r.Failed, r.Output);
        Assert.Equal("y", ((XmlDocument)r.Var("doc").Value).SelectSingleNode("/root/name").InnerText);
    }

    [Theory]
    [InlineData(false, "<name>x</name>")]
    [InlineData(true, "<name>y</name>")]
    public void SaveAsWritesTheFileOrKeepsAnExistingOne(bool overwrite, string expected)
    {
        // b.xml already holds "x", and the opened document is changed to "y" before saving.
        // Overwrite false must leave "x" in the file and true must write "y". JsonConvert.ToString
        // gives the JSON literal true or false, and the doubled braces come out single after
        // interpolation.
        File.WriteAllText(Path.Combine(dir, "b.xml"), "<root><name>x</name></root>");
        var r = Run(("XMLOpen", Open), ("XMLUpdateKeyValue", "{DocumentVariableName:'doc',Key:'/root/name',KeyValue:'y'}"),
            ("XMLSaveAs", $"{{DocumentVariableName:'doc',Path:'{{dir}}',FileName:'b',Overwrite:{JsonConvert.ToString(overwrite)}}}"));
        Assert.False(r.Failed, r.Output);
        Assert.Contains(expected, File.ReadAllText(Path.Combine(dir, "b.xml")));
    }

    [Theory]
    [InlineData("XMLOpen", "{Path:'{dir}',FileName:'none',OutputVariableName:'doc'}", "XML_ExceptionFileDoesNotExist")]
    [InlineData("XMLReadKeyDocumentFile", "{Path:'{dir}',FileName:'none',Key:'/root',OutputVariableName:'o'}", "XML_ExceptionFileDoesNotExist")]
    [InlineData("XMLReadKeyDocumentFile", "{Path:'{dir}',FileName:'a',Key:'/root/none',OutputVariableName:'o'}", "XML_ExceptionKeyDoesNotExist")]
    public void RejectsWithTheRuleMessage(string ev, string json, string key)
    {
        // A missing file gives the same message for Open and ReadKeyDocumentFile; a key matching
        // no node gives the key message.
        var r = Run((ev, json));
        Assert.True(r.Failed);
        var ex = Assert.IsType<XMLException>(r.Last().Exception);
        Assert.Equal(Translator.Localization.Translate(key, "BasicPackageTranslator"), ex.Message);
    }

    [Fact]
    public void UpdateOfAMissingNodeIsRejected()
    {
        // Only the message is checked here, not the exception type.
        var r = Run(("XMLOpen", Open), ("XMLUpdateKeyValue", "{DocumentVariableName:'doc',Key:'/root/none',KeyValue:'y'}"));
        Assert.True(r.Failed);
        Assert.Equal(Translator.Localization.Translate("XML_ExceptionKeyDoesNotExist", "BasicPackageTranslator"), r.Last().Exception.Message);
    }
}
