using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace MoDel.Extensions
{
    public static class CryptographyExtensions
    {
        /// <summary>
        /// Reads an RSA public key written as the XML serialization of RSAParameters
        /// (&lt;RSAParameters&gt;&lt;Exponent&gt;…&lt;/Exponent&gt;&lt;Modulus&gt;…&lt;/Modulus&gt;&lt;/RSAParameters&gt;,
        /// values in base64).
        /// </summary>
        public static RSAParameters ConvertPublicKeyFromString(string publicKey)
        {
            using (var reader = new StringReader(publicKey))
            {
                var serializer = new XmlSerializer(typeof(RSAParameters));
                return (RSAParameters)serializer.Deserialize(reader);
            }
        }
    }
}
