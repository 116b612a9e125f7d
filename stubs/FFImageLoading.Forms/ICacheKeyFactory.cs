// Stand-in for FFImageLoading.Forms (ICacheKeyFactory), written for this machine: the package is not
// served here. Lets the app choose the cache key of an image from its source and binding context.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public interface ICacheKeyFactory
    {
        string GetKey(ImageSource imageSource, object bindingContext);
    }
}
