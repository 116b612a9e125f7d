namespace MoDel.Views
{
    public partial class JobDetailsPage : ContentPageBase
    {
        /// <summary>
        /// The row of one document; it looks its colours and styles up in parentValues (the
        /// template, the list, its layouts and the page, in that order) and the page by name.
        /// </summary>
        private sealed partial class DocumentTemplateLoader
        {
            internal object[] parentValues;
            internal JobDetailsPage root;
        }
    }
}
