using System;
using System.Linq;
using System.Reflection;

namespace MoDel.Extensions
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The attribute of type T set on the enum member of this value, or null when the member
        /// has none (or the value matches no named member).
        /// </summary>
        public static T GetAttributeOfType<T>(this Enum enumValue) where T : Attribute
        {
            var member = enumValue.GetType().GetMember(enumValue.ToString()).FirstOrDefault();
            return member?.GetCustomAttribute<T>(false);
        }
    }
}
