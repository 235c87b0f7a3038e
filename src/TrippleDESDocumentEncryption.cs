using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace BELMEVEL.Analytics
{
    /// <summary>
    /// Encrypts an element of an XML document into an XML Encryption EncryptedData element, and back, with a TripleDES key.
    /// </summary>
    public class TrippleDESDocumentEncryption
    {
        private readonly TripleDES key;

        /// <summary>
        /// Gets the document that is encrypted or decrypted
        /// </summary>
        public XmlDocument Doc { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TrippleDESDocumentEncryption"/> class.
        /// </summary>
        public TrippleDESDocumentEncryption(XmlDocument doc, TripleDES key)
        {
            Doc = doc;
            this.key = key;
        }

        /// <summary>
        /// Replaces the first element of the given name, with its content, by an EncryptedData element
        /// </summary>
        public void Encrypt(string elementName)
        {
            var element = (XmlElement)Doc.GetElementsByTagName(elementName)[0];
            var encryptedXml = new EncryptedXml(Doc);
            var encryptedData = new EncryptedData
            {
                Type = EncryptedXml.XmlEncElementUrl,
                EncryptionMethod = new EncryptionMethod(EncryptedXml.XmlEncTripleDESUrl),
                CipherData = new CipherData(encryptedXml.EncryptData(element, key, false))
            };
            EncryptedXml.ReplaceElement(element, encryptedData, false);
        }

        /// <summary>
        /// Replaces the EncryptedData element by the plain element it holds
        /// </summary>
        public void Decrypt()
        {
            var element = (XmlElement)Doc.GetElementsByTagName("EncryptedData", EncryptedXml.XmlEncNamespaceUrl)[0];
            var encryptedData = new EncryptedData();
            encryptedData.LoadXml(element);
            var encryptedXml = new EncryptedXml(Doc);
            encryptedXml.ReplaceData(element, encryptedXml.DecryptData(encryptedData, key));
        }

        /// <summary>
        /// Clears the key material
        /// </summary>
        public void Clear()
        {
            key.Clear();
        }
    }
}
