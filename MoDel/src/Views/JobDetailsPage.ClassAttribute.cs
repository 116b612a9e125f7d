using FFImageLoading.Forms;
using MoDel.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobDetailsPage : ContentPageBase
    {
    }

}
