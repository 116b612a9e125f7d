/*
 * Passes when the property's value equals another property of the same owner, which is found by
 * name through reflection.
 */
using System.Reflection;

namespace MoDel.AttributeValidators
{
    public class MatchAttribute : ValidationAttribute
    {
        private readonly string _propertyToMatch;

        public MatchAttribute(string propertyToMatch, string message) : base(message)
        {
            _propertyToMatch = propertyToMatch;
        }

        public override bool Validate(object target, object owner)
        {
            var property = owner.GetType().GetProperty(_propertyToMatch);
            var value = property.GetValue(owner, null);

            // object.Equals treats two nulls as equal and compares boxed values by value.
            return object.Equals(target, value);
        }
    }
}
