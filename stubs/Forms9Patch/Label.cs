// Stand-in for Forms9Patch (Label), written for this machine: the package is not served here.
// A Xamarin.Forms Label that can show HTML: while HtmlText is set, the label shows it as its Text with
// TextType Html (Xamarin.Forms' own HTML text); when HtmlText is cleared, the HTML goes and the label
// is plain text again.
// Setting HtmlText replaces whatever Text held (and a binding on Text with it).
using Xamarin.Forms;

namespace Forms9Patch
{
    public class Label : Xamarin.Forms.Label
    {
        public static readonly BindableProperty HtmlTextProperty =
            BindableProperty.Create(nameof(HtmlText), typeof(string), typeof(Label),
                propertyChanged: (b, o, n) => ((Label)b).OnHtmlTextChanged((string)o, (string)n));

        public string HtmlText
        {
            get => (string)GetValue(HtmlTextProperty);
            set => SetValue(HtmlTextProperty, value);
        }

        void OnHtmlTextChanged(string oldHtml, string html)
        {
            if (html == null)
            {
                TextType = TextType.Text;
                if (Text == oldHtml)
                    Text = null;
                return;
            }
            TextType = TextType.Html;
            Text = html;
        }
    }
}
