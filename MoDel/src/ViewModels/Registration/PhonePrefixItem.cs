namespace MoDel.ViewModels.Registration
{
    /// <summary>
    /// One entry of the phone prefix dropdown: the flag, the text shown, the dialling prefix and
    /// the country code the number length is checked against.
    /// </summary>
    public class PhonePrefixItem
    {
        public string IconSource { get; set; }

        public string Label { get; set; }

        public string Value { get; set; }

        public string Contry { get; set; }

        public override string ToString() => Label;
    }
}
