using Xunit;

namespace BasicPackage.Tests;

public class CryptographyEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("DecryptIde.DecryptIde", "Decrypt", "{'InputText':'x','EncryptInputPassword':'x','DecryptedOutputText':'x'}")]
    [InlineData("EncryptIde.EncryptIde", "Encrypt", "{'InputText':'x','EncryptInputPassword':'x','EncryptedOutputText':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"CryptographyEventsIde.{type}, CryptographyEventsIde"), eventName, values);

    // what the designer saves, the robot runs: Encrypt then Decrypt gives the text back
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        var r = DesignerRoundTrip.Run("[{'Name':'text','Type':'String','Value':'a note'}]",
            (Type.GetType("CryptographyEventsIde.EncryptIde.EncryptIde, CryptographyEventsIde"), "{'InputText':'{text}','EncryptInputPassword':'k','EncryptedOutputText':'enc'}"),
            (Type.GetType("CryptographyEventsIde.DecryptIde.DecryptIde, CryptographyEventsIde"), "{'InputText':'enc','EncryptInputPassword':'k','DecryptedOutputText':'dec'}"));
        Assert.False(r.Failed, r.Output);
        Assert.NotEqual("a note", r.Var("enc").Value);
        Assert.Equal("a note", r.Var("dec").Value);
    }
}
