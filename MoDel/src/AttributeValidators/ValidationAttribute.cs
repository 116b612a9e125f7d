/*
 * Base for the property validators: Validate receives the property's value as target and the
 * object holding it as owner, and returns false on failure.
 */
using System;

namespace MoDel.AttributeValidators
{
    public abstract class ValidationAttribute : Attribute
    {
        public abstract bool Validate(object target, object owner);

        protected ValidationAttribute(string message)
        {
            this.Message = message;
        }

        public string Message { get; private set; }

        /// <summary>
        /// True for null, an empty string, or any value that is not a string.
        /// </summary>
        protected bool HasDefaultValue(object value)
        {
            return String.IsNullOrEmpty(value as string);
        }
    }
}
