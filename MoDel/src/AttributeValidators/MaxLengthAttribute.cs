/*
 * Fails when the value's ToString text is longer than the limit; with a limit of 5, "hello" passes
 * and "hello!" fails.
 */
namespace MoDel.AttributeValidators
{

    public class MaxLengthAttribute : ValidationAttribute
{
    private readonly int _length;

    public MaxLengthAttribute(int length, string message) : base(message)
    {
        _length = length;
    }

    public override bool Validate(object target, object owner)
    {
        if (target.ToString().Length > _length)
            return false;
        else
            return true;
    }
}
}
