/*
 * Identifies expenses forms by comparing a form's or document description's TypeName with
 * "EXPENSES", as an exact, case-sensitive match.
 */
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Helpers
{
    public class DocumentHelper
    {
        public const string EXPENSES_LABEL = "EXPENSES";
        public static bool IsExpensesForm(Form2 form)
        {
            return form.TypeName == EXPENSES_LABEL;
        }
        public static bool IsExpensesForm(Models.DocumentDescription document)
        {
            return document.TypeName == EXPENSES_LABEL;
        }
    }
}
