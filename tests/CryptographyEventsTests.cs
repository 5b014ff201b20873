/*
 * Round-trips text through the Encrypt and Decrypt run-time activities in one flow, and checks
 * that decrypting a variable that does not exist fails with a CryptographyException.
 */
using Robot;
using Xunit;

public class CryptographyEventsTests
{
    [Theory]
    [InlineData("{key}", "user key")]
    [InlineData("user key", "{key}")]
    [InlineData("", "")]
    public void EncryptThenDecryptGivesTheTextBack(string encryptKey, string decryptKey)
    {
        // "{key}" resolves to the key variable's value "user key", so the first two cases pair a
        // variable reference with the same literal key and the third uses an empty password on
        // both sides; "{text} world" becomes "Hello world" before encryption.
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("text", "String", "Hello"), Flow.Var("key", "String", "user key") },
            ("Encrypt", new { InputText = "{text} world", EncryptInputPassword = encryptKey, EncryptedOutputText = "enc" }),
            ("Decrypt", new { InputText = "enc", EncryptInputPassword = decryptKey, DecryptedOutputText = "dec" })));

        Assert.False(r.Failed);
        Assert.NotEqual("Hello world", r.Var("enc").Value);
        Assert.Equal("Hello world", r.Var("dec").Value);
    }

    [Fact]
    public void DecryptOfAMissingVariableFails()
    {
        var r = FlowRunner.Run(Flow.Chain(null, ("Decrypt", new { InputText = "missing", DecryptedOutputText = "dec" })));

        Assert.True(r.Failed);
        Assert.IsType<Exceptions.generic.CryptographyException>(r.Steps[^1].Result.Exception);
    }
}
