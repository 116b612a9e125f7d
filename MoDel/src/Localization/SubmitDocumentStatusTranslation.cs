/*
 * Turns a SubmitDocumentStatus value into display text by looking up its DisplayAttribute name as
 * a resource key, and falls back to the enum's ToString when there is no attribute or no
 * translation.
 */
using MoDel.DataLayer.Entities;
using MoDel.Extensions;

namespace MoDel.Localization
{
    public class SubmitDocumentStatusTranslation
    {
        private readonly TranslateExtension _translationExtension;

        public SubmitDocumentStatusTranslation()
        {
            _translationExtension = new TranslateExtension();
        }

        public string GetTranslation(SubmitDocumentStatus status)
        {
            var displayName = status.GetAttributeOfType<System.ComponentModel.DataAnnotations.DisplayAttribute>()?.Name;
            if (displayName != null)
            {
                var result = _translationExtension.GetTranslation(displayName);
                // A missing resource makes GetTranslation return the extension's Text, which is
                // never set here, so null means no translation was found.
                if (result != null)
                    return result;
            }
            return status.ToString();
        }
    }
}
