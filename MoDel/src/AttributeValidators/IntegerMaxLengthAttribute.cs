/*
 * Treats the limit as a maximum numeric value, not a digit count: with a limit of 100, "150" fails
 * while "99" and "-5" pass.
 */
namespace MoDel.AttributeValidators
{
    internal class IntegerMaxLengthAttribute : ValidationAttribute
    {
        private readonly int _length;

        public IntegerMaxLengthAttribute(int length, string message) : base(message)
        {
            _length = length;
        }

        public override bool Validate(object target, object owner)
        {
            int value;
            // Non-integer text, or text outside the int range, fails.
            if (!int.TryParse(target.ToString(), out value))
                return false;

            if (value > _length)
                return false;
            else
                return true;
        }
    }
}
