/*
 * Markup extension that turns an embedded resource id into an ImageSource. A blank id yields null,
 * and passing a null assembly leaves the choice of assembly to Xamarin.Forms.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.MarkupExtensions
{
    [ContentProperty("ResourceId")]
    public class EmbeddedImage : IMarkupExtension
    {
        public string ResourceId { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (string.IsNullOrWhiteSpace(ResourceId))
            {
                return null;
            }

            ImageSource imageSource = ImageSource.FromResource(ResourceId, (System.Reflection.Assembly)null);
            return imageSource;
        }
    }
}
