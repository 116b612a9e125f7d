/*
 * Builds dotted control keys such as "Form.Section.Control" and enables forms in sequence, where
 * each ordered form unlocks once its predecessor is finalized.
 */
using MoDel.Models;
using System.Collections.Generic;

namespace MoDel.Helpers
{
    public class FormsHelper
    {
        public static string GetControlKey(string formName, string sectionName, string controlName)
        {
            return formName + "." + sectionName + "." + controlName;
        }

        /// <summary>
        /// The list order is the sequence. Forms with a negative FormOrder are always enabled and
        /// count as finalized for the next form. Otherwise the first ordered form is enabled, and
        /// each later one needs a finalized predecessor or a status of at least Draft. For example,
        /// with A finalized and B and C below Draft, A and B are enabled and C is disabled.
        /// </summary>
        public static void UpdateOrderedDocuments(List<DocumentDescription> documentDescriptions)
        {
            var first = true;
            var previousIsFinalized = false;
            foreach (var documentDescription in documentDescriptions)
            {
                if (documentDescription.FormOrder < 0)
                {
                    documentDescription.IsEnabled = true;
                }
                else
                {
                    if (first)
                    {
                        first = false;
                        documentDescription.IsEnabled = true;
                    }
                    else
                    {
                        documentDescription.IsEnabled = previousIsFinalized || (documentDescription.Status >= FormStatus.Draft);
                    }
                }
                previousIsFinalized = (documentDescription.IsFinal || (documentDescription.Status >= FormStatus.Finalized)) 
                                      || (documentDescription.FormOrder < 0);
            }
        }
    }
}
