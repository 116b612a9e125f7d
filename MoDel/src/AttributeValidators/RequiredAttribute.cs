/*
 * Decides whether a property counts as filled in, checking for null first and then the value's
 * type.
 */
using System;

namespace MoDel.AttributeValidators
{
    public class RequiredAttribute : ValidationAttribute
    {
        public RequiredAttribute(string message) : base(message)
        {
        }

        public override bool Validate(object target, object owner)
        {
            if (target == null) {
                return false;
            }

            var stringValue = target as string;
            // Whitespace-only text passes; only empty text fails here.
            if (stringValue != null) {
                return !string.IsNullOrEmpty (stringValue);
            }

            // A required bool must be true, so a false flag fails.
            if (target is bool) {
                return (bool)target;
            }

            // DateTime.MinValue, the default for an unset date, fails.
            if (target is DateTime) {
                return (DateTime)target != DateTime.MinValue;
            }

            // Every other type passes, including numbers equal to zero.
            return true;
        }
    }
}
