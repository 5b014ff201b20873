using Xunit;

namespace BasicPackage.Tests;

public class CryptographyEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("DecryptIde.DecryptIde", "Decrypt", "{'InputText':'x','EncryptInputPassword':'x','DecryptedOutputText':'x'}")]
    [InlineData("EncryptIde.EncryptIde", "Encrypt", "{'InputText':'x','EncryptInputPassword':'x','EncryptedOutputText':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"CryptographyEventsIde.{type}, CryptographyEventsIde"), eventName, values);
}
