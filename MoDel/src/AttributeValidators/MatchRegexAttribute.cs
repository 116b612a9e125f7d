/*
 * Tests the value's ToString text against a pattern that is fixed when the attribute is
 * constructed.
 */
using System.Text.RegularExpressions;

namespace MoDel.AttributeValidators
{
    public class MatchRegexAttribute : ValidationAttribute
    {
        private readonly Regex _regex;

        public MatchRegexAttribute(string expression, string message) : base(message)
        {
           _regex = new Regex(expression);
        }

        public override bool Validate(object target, object owner)
        {
            // IsMatch succeeds on a match anywhere in the text, so checking the whole value needs
            // ^ and $ anchors in the pattern.
            if (!_regex.IsMatch(target.ToString()))
                return false;
            else
                return true;
        }
    }
}
