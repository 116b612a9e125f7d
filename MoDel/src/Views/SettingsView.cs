using System.CodeDom.Compiler;
using Xamarin.Forms;
using P42.Utils;
using MoDel.UI.Controls;
using MoDel.Localization;
using Xamarin.Forms.Xaml;
namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views/SettingsView.xaml")]
    public partial class SettingsView : CarouselContentViewBase
    {
    }
}
