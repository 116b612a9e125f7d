/*
 * Serializes a document's DataSet dictionary to JSON, encrypts its UTF-8 bytes with AES using the
 * password hash as the key, and stores the result in EncryptedDataSet. Decrypt runs the same steps
 * in reverse and refills DataSet. Both methods change the passed document in place and return it.
 */
using System.Collections.Generic;
using System.Text;
using MoDel.DataLayer.Entities;
using MoDel.Security;
using Newtonsoft.Json;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Security
{
	public class DocumentEncryption
	{
		public static DocumentModel Encrypt(DocumentModel document, byte[] pwdHash)
		{
			JsonSerializerSettings settings = new JsonSerializerSettings();
			// Auto writes type names for values whose runtime type differs from the declared one,
			// so Decrypt can rebuild the right FieldValueBase2 subtypes; the settings in both
			// methods must stay matched.
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.NullValueHandling = NullValueHandling.Include;
			var docString = Newtonsoft.Json.JsonConvert.SerializeObject(document.DataSet, settings);

			var dbArray = System.Text.UTF8Encoding.UTF8.GetBytes(docString);
			
			byte[] encryptedData = AES.Encrypt(dbArray, pwdHash);

			document.EncryptedDataSet = encryptedData;

			return document;
		}

		public static DocumentModel Decrypt(DocumentModel document, byte[] pwdHash)
		{
			byte[] decryptedDataWithoutIV = AES.Decrypt(document.EncryptedDataSet, pwdHash);

			var docString = System.Text.UTF8Encoding.UTF8.GetString(decryptedDataWithoutIV);
			
			JsonSerializerSettings settings = new JsonSerializerSettings();
			settings.TypeNameHandling = TypeNameHandling.Auto;
			settings.NullValueHandling = NullValueHandling.Include;
			var docDataSet = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, FieldValueBase2>>(docString, settings);
			document.DataSet = docDataSet;

			return document;
		}
	}
}
