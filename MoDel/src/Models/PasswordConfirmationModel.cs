/*
 * An immutable result recording whether a password was confirmed, fixed in the constructor.
 */
namespace MoDel.Models
{
    public class PasswordConfirmationModel
    {
        public bool IsConfirmed { get; }

        public PasswordConfirmationModel(bool isConfirmed)
        {
            IsConfirmed = isConfirmed;
        }
    }
}
