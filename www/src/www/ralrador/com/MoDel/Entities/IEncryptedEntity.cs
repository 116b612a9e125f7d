/*
 * Declares the contract for entities that carry encrypted bytes, read-only and settable encryption
 * flags, and an optional version.
 */
namespace www.ralrador.com.MoDel.Entities
{
    public interface IEncryptedEntity
    {
        byte[] EncryptedData { get; set; }
        bool IsEncrypted { get; }
        bool IsEncryptedInDb { get; set; }
        int? EncryptionVersion { get; set; }
    }

}
