/*
 * Wraps a file identifier as a string, lower-casing it whether it comes from a Guid or a string,
 * and converts implicitly to and from Guid and string so callers can pass any of these forms.
 */
using System;

namespace MoDel.Data
{
    public struct FileId
    {
        public FileId(Guid guid)
        {
            Id = GuidToString(guid);
        }


        public FileId(string id)
        {
            // A null id stays null because of the ?. operator, so Id and ToString then return
            // null.
            Id = id?.ToLower();
        }


        public string Id { get; }

        public override string ToString()
        {
            return Id;
        }

        public static string GuidToString(Guid guid)
        {
            return guid.ToString().ToLower();
        }

        public static implicit operator FileId(Guid guid)
        {
            return new FileId(guid);
        }


        public static implicit operator FileId(string id)
        {
            return new FileId(id);
        }


        public static implicit operator string(FileId id)
        {
            return id.Id;
        }
    }
}
