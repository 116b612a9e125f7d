/*
 * Checks that a property holds an email-shaped string using Constants.EMAIL_REGEX; null, empty and
 * any non-string value pass, so pair it with RequiredAttribute to demand one.
 */
using System.Text.RegularExpressions;
using MoDel.Helpers;

namespace MoDel.AttributeValidators
{
    public class EmailAttribute : ValidationAttribute
    {
        private readonly Regex _emailRegex;

        public EmailAttribute(string message) : base(message)
        {
            _emailRegex = new Regex(Constants.EMAIL_REGEX);
        }

        public override bool Validate(object target, object owner)
        {
            return HasDefaultValue(target) || _emailRegex.IsMatch(target as string);
        }
    }
}
