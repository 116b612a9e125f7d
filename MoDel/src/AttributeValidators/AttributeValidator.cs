/*
 * Validates an object's properties against the ValidationAttribute subclasses placed on them and
 * collects failures into a dictionary keyed by property name. Both ValidateProperties overloads
 * choose which properties to check and hand each one to ValidateProperty. ValidateProperty runs
 * that property's attributes in turn and stops at the first failure, so each property yields at
 * most one error. The stored text comes from TextResources, using the attribute's Message as the
 * resource key. An empty dictionary means every checked property passed.
 */
using System.Collections.Generic;
using System.Reflection;
using MoDel.Resx;


namespace MoDel.AttributeValidators
{
    public static class AttributeValidator
    {
        public static Dictionary<string, string> ValidateProperties(object instance)
        {
            var errors = new Dictionary<string, string>();

            // only public properties not inherited
            PropertyInfo[] properties = instance.GetType().GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Instance);
            foreach (var property in properties)
            {
                ValidateProperty(property, instance, ref errors);
            }
            return errors;
        }

        public static Dictionary<string, string> ValidateProperties(object instance, params string[] propNames)
        {
            var errors = new Dictionary<string, string>();

            // only provided in propNames
            foreach (var propName in propNames)
            {
                // Each name must be a public property of the instance's runtime type, and
                // repeating a name validates it again and overwrites the same key.
                var property = instance.GetType().GetProperty(propName);
                ValidateProperty(property, instance, ref errors);
            }
            return errors;
        }

        private static void ValidateProperty(PropertyInfo property, object instance, ref Dictionary<string, string> errors)
        {
            // get all custom attributes
            var attributes = System.Attribute.GetCustomAttributes(property, typeof(ValidationAttribute));
            if (attributes == null || attributes.Length == 0)
            {
                return;
            }
            // check each attribute
            foreach (System.Attribute attribute in attributes)
            {
                ValidationAttribute validationAttribute = attribute as ValidationAttribute;
                bool valid = validationAttribute.Validate(property.GetValue(instance, null), instance);
                if (!valid)
                {
                    errors[property.Name] = TextResources.ResourceManager.GetString(validationAttribute.Message);
                    break;
                }
            }
        }
    }
}
