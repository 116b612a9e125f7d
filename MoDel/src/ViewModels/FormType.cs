namespace MoDel.ViewModels
{
    /// <summary>
    /// Type names of the job forms, as Form2.TypeName holds them (like "EXPENSES" for the expenses
    /// form).
    /// </summary>
    public static class FormType
    {
        public const string Collection = "COLLECTION";
        public const string Delivery = "DELIVERY";
    }
}
