/*
 * Clears a signature pad or returns the drawn signature as encoded text.
 */
namespace MoDel.Views.Popup
{
    public interface ISignatureViewHendler
    {
        void Clear();
        string GetEncodedSignature();
    }
}
