/*
 * Turns an enum member name into localized text. Reflection finds the member named enumVal on the
 * given type, and the Description of its DisplayAttribute is the key looked up in that attribute's
 * ResourceType resources. Without the attribute, an empty string is returned.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace MoDel.Helpers
{
    public static class EnumHelper
    {
        public static string GetDisplayName(string enumVal, Type type)
        {
            var memInfo = type.GetMember(enumVal);
            
            var attributes = memInfo?.First().GetCustomAttribute(typeof(DisplayAttribute));
            if (attributes is DisplayAttribute display && display != null)
            {
                var resourceManager = new ResourceManager(display.ResourceType);
                var desc = resourceManager.GetString(display.Description);
                return desc;
            }

            return string.Empty;
        }
    }
}
