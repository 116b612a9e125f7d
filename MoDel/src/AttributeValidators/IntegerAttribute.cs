/*
 * Accepts a value only when its text has no character outside 0-9: "42" passes, "-5" and "1.5"
 * fail, and an empty string passes.
 */
using System.Text.RegularExpressions;

namespace MoDel.AttributeValidators
{
    public class IntegerAttribute : ValidationAttribute
    {
        public IntegerAttribute(string message) : base(message)
        {
        }

        public override bool Validate(object target, object owner)
        {
            var regex = new Regex(@"[^0-9]");

            if (regex.IsMatch(target.ToString()))
                return false;
            else
                return true;
        }
    }
}
