/*
 * Fails when the value's ToString text is shorter than the limit; with a limit of 3, "ab" fails,
 * "abc" passes, and an empty string fails unless the limit is 0.
 */
namespace MoDel.AttributeValidators
{
    public class MinLengthAttribute : ValidationAttribute
    {
        private readonly int _length;

        public MinLengthAttribute(int length, string message) : base(message)
        {
            _length = length;
        }

        public override bool Validate(object target, object owner)
        {
            if (target.ToString().Length < _length)
                return false;
            else
                return true;
        }
    }
}
