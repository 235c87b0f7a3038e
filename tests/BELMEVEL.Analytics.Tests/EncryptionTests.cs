/*
 * Round-trips strings, an XML fragment and a whole XmlDocument through BELMEVELEncryption and the
 * GlobalHelper wrappers, and checks empty, null and bad input. The tests expect output from an
 * instance to decrypt through GlobalHelper.
 */
using System;
using System.Xml;
using BELMEVEL.Analytics;
using Xunit;

public class EncryptionTests
{
    private const string Fragment = "<Login>sa</Login><Password>p@ss</Password>";

    [Fact]
    public void StringRoundTripGivesTheTextBack()
    {
        var cipher = GlobalHelper.EncryptString("Pässword 1");

        Assert.NotEqual("Pässword 1", cipher);
        Assert.Equal("Pässword 1", GlobalHelper.DecryptString(cipher));
        var encryption = new BELMEVELEncryption();
        Assert.Equal("hello world", encryption.DecryptString(encryption.EncryptString("hello world")));
    }

    [Theory]
    [InlineData("")]
    [InlineData(null)]
    public void EmptyOrNullGivesEmptyString(string input)
    {
        // Both directions are expected to map empty and null to an empty string rather than throw.
        Assert.Equal(string.Empty, GlobalHelper.EncryptString(input));
        Assert.Equal(string.Empty, GlobalHelper.DecryptString(input));
    }

    [Fact]
    public void XmlFragmentRoundTripGivesTheFragmentBack()
    {
        var cipher = new BELMEVELEncryption().EncryptXMLString(Fragment);

        // FromBase64String throws on text that is not Base64, so this call alone checks the
        // cipher's form.
        Convert.FromBase64String(cipher);
        Assert.DoesNotContain("p@ss", cipher);
        Assert.Equal(Fragment, GlobalHelper.DecryptXMLString(cipher));
    }

    [Fact]
    public void CipherValueThatIsNotOneThrows()
    {
        // The argument is not output of EncryptXMLString; any exception type passes.
        Assert.ThrowsAny<Exception>(() => GlobalHelper.DecryptXMLString("bm90IGEgY2lwaGVy"));
    }

    [Fact]
    public void XmlDocumentRoundTripRestoresTheDocument()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<?xml version=\"1.0\"?><Settings><Server>srv</Server><Password>p@ss</Password></Settings>");
        var plain = doc.OuterXml;
        var encryption = new BELMEVELEncryption();

        var encrypted = encryption.EncryptXMLDocument(doc);
        // The whole document becomes one EncryptedData root, and decrypting must restore OuterXml
        // exactly, XML declaration included.
        Assert.Equal("EncryptedData", encrypted.DocumentElement.LocalName);
        Assert.DoesNotContain("p@ss", encrypted.OuterXml);

        Assert.Equal(plain, encryption.DecryptXMLDocument(encrypted).OuterXml);
    }
}
