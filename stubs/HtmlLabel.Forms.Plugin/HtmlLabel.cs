// Stand-in for HtmlLabel.Forms.Plugin (HtmlLabel), written for this machine: the package is not served
// here. A Xamarin.Forms Label whose Text is HTML: it uses Xamarin.Forms' own HTML text (TextType Html).
using Xamarin.Forms;

namespace LabelHtml.Forms.Plugin.Abstractions
{
    public class HtmlLabel : Label
    {
        public HtmlLabel()
        {
            TextType = TextType.Html;
        }
    }
}
