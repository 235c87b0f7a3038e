using System;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using System.Text;

namespace BELMEVEL.Analytics
{
	/// <summary>
	/// Summary description for BELMEVELEncryption.
	/// </summary>
	public class BELMEVELEncryption
	{
		/// <summary>
		/// Encrypts a string using the standard BELMEVEL Key and IV
		/// </summary>
		/// <param name="StringToEncrypt">String to be Encrypted</param>
		/// <returns>The encrypted string</returns>
		public string EncryptString(string StringToEncrypt)
		{
			try
			{
				if (StringToEncrypt != null || StringToEncrypt == string.Empty)
				{
				TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
				return Transform(StringToEncrypt, des.CreateEncryptor(BELMEVELKeys.SYSDESKey, BELMEVELKeys.SYSDESIV));
				}
				else
				{
					return string.Empty;
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Decrypts a string using the standard BELMEVEL key and IV.
		/// </summary>
		/// <param name="EncryptedString">Encrypted string</param>
		/// <returns>Decrypted string (if it is an encrypted string)</returns>
		public string DecryptString(string EncryptedString)
		{
			try
			{
				if (EncryptedString != null || EncryptedString == string.Empty)
				{
					TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
					return Transform(EncryptedString, des.CreateDecryptor(BELMEVELKeys.SYSDESKey, BELMEVELKeys.SYSDESIV));
				}
				else
				{
					return string.Empty;
				}
			}
			catch
			{
				throw;
			}
		}

		private string Transform(string Text, ICryptoTransform CryptoTransform)
		{
			try
			{
				//First convert the string to a Byte Array;
				MemoryStream stream = new MemoryStream();
				CryptoStream cryptStream = new CryptoStream(stream,CryptoTransform,CryptoStreamMode.Write);
				byte[] input = Encoding.GetEncoding(28591).GetBytes(Text);
				//Beat the hell out of the Byte Array
				cryptStream.Write(input, 0, input.Length);
				cryptStream.FlushFinalBlock();
				//Go back to string
				return Encoding.GetEncoding(28591).GetString(stream.ToArray());
			}
			catch
			{
				throw;
			}
		}


		/// <summary>
		/// Encrypts a given XML node with the elements in it using the standard BELMEVEL Key and IV.
		/// </summary>
		/// <param name="XMLStringToEncrypt">The node that you would like to encrypt.</param>
		/// <returns>Returns the encrypted string.</returns>
		public string EncryptXMLString(string XMLStringToEncrypt)
		{
			try
			{
				if (XMLStringToEncrypt != null || XMLStringToEncrypt == string.Empty)
				{
					XmlDocument doc = new XmlDocument();
					doc.PreserveWhitespace = true;
					doc.LoadXml(string.Format("<BelmevelSecrets>{0}</BelmevelSecrets>", XMLStringToEncrypt));

				TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
				tripleDes.Key = BELMEVELKeys.SYSDESKey;
				tripleDes.IV = BELMEVELKeys.SYSDESIV;

					TrippleDESDocumentEncryption docEncrypt = new TrippleDESDocumentEncryption(doc,tripleDes);
					docEncrypt.Encrypt("BelmevelSecrets");
					XmlNodeList xNodes = docEncrypt.Doc.GetElementsByTagName("CipherValue");
					return xNodes.Item(0).InnerXml;
				}
				else
				{
					return string.Empty;
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
		}


		/// <summary>
		/// Decrypts an XML Value that was encrypted using the BELMEVELEncryption Class
		/// </summary>
		/// <param name="EncryptedString">The encrypted string that you would like to decrypt.</param>
		/// <returns>Returns the decrypted string.</returns>
		public string DecryptXMLString(string EncryptedString)
		{
			//Since the XML BASE-64 needs to be wrapped in a node
			if (EncryptedString != null)
			{
				StringBuilder sXML = new StringBuilder();
				sXML.Append("<EncryptedData Type='http://www.w3.org/2001/04/xmlenc#Element' xmlns='http://www.w3.org/2001/04/xmlenc#'>");
				sXML.Append("<EncryptionMethod Algorithm='http://www.w3.org/2001/04/xmlenc#tripledes-cbc' />");
				sXML.Append("<CipherData><CipherValue>{0}</CipherValue></CipherData></EncryptedData>");

				XmlDocument doc = new XmlDocument();
				doc.PreserveWhitespace = true;
				doc.LoadXml(string.Format(sXML.ToString(), EncryptedString));

				TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
				tripleDes.Key = BELMEVELKeys.SYSDESKey;
				tripleDes.IV = BELMEVELKeys.SYSDESIV;
				TrippleDESDocumentEncryption docEncrypt = new TrippleDESDocumentEncryption(doc,tripleDes);
				try
				{
					docEncrypt.Decrypt();
					return docEncrypt.Doc.SelectSingleNode("BelmevelSecrets").InnerXml;
				}
				catch(Exception ex)
				{
					throw ex;
				}
				finally
				{
					docEncrypt.Clear();
				}
			}
			else
			{
				return string.Empty;
			}
		}


		public XmlDocument EncryptXMLDocument(XmlDocument xmldoc)
		{
				TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
				tripleDes.Key = BELMEVELKeys.SYSDESKey;
				tripleDes.IV = BELMEVELKeys.SYSDESIV;

				TrippleDESDocumentEncryption docEncrypt = new TrippleDESDocumentEncryption(xmldoc,tripleDes);
				docEncrypt.Encrypt(xmldoc.DocumentElement.Name);
				return docEncrypt.Doc;
		}

		public XmlDocument DecryptXMLDocument(XmlDocument xmldoc)
		{
			TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
			tripleDes.Key = BELMEVELKeys.SYSDESKey;
			tripleDes.IV = BELMEVELKeys.SYSDESIV;
			TrippleDESDocumentEncryption docEncrypt = new TrippleDESDocumentEncryption(xmldoc,tripleDes);
			try
			{
				docEncrypt.Decrypt();
				return docEncrypt.Doc;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				docEncrypt.Clear();
			}
		}



	}

	internal static class BELMEVELKeys
	{
		/// <summary>
		/// This is the Key value for BELMEVEL encryption (placeholder, supply the real key)
		/// </summary>
		internal static byte[] SYSKey = {0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08,0x09,0x0A,0x0B,0x0C,0x0D,0x0E,0x0F,0x10,0x11,0x12,0x13,0x14,0x15,0x16,0x17,0x18,0x19,0x1A,0x1B,0x1C,0x1D,0x1E,0x1F,0x20};

		/// <summary>
		/// This is the IV Value for BELMEVEL encryption (placeholder, supply the real IV)
		/// </summary>
		internal static byte[] SYSIV = {0x21,0x22,0x23,0x24,0x25,0x26,0x27,0x28,0x29,0x2A,0x2B,0x2C,0x2D,0x2E,0x2F,0x30};

		/// <summary>
		/// This is the Key value for TripleDes BELMEVEL encryption (placeholder, supply the real key)
		/// </summary>
		internal static byte[] SYSDESKey = {0x01,0x02,0x03,0x04,0x05,0x06,0x07,0x08,0x09,0x0A,0x0B,0x0C,0x0D,0x0E,0x0F,0x10,0x11,0x12,0x13,0x14,0x15,0x16,0x17,0x18};

		/// <summary>
		/// This is the IV Value for BELMEVEL encryption (placeholder, supply the real IV)
		/// </summary>
		internal static byte[] SYSDESIV = {0x21,0x22,0x23,0x24,0x25,0x26,0x27,0x28};
	}
}
