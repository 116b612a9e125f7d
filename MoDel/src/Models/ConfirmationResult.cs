namespace MoDel.Models
{
    /// <summary>
    /// The answer of the confirm/cancel popup (ConfirmationViewModel).
    /// </summary>
    public class ConfirmationResult
    {
        public bool Confirmed { get; }

        public ConfirmationResult(bool confirmed)
        {
            Confirmed = confirmed;
        }
    }
}
