/*
 * Builds a vehicle chat page whose view model is given a callback that animates the chat list to
 * make an item visible.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using P42.Utils;
using MoDel.Models;
using MoDel.ViewModels;
using MoDel.Localization;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleChatPage : ContentPageBase
    {


        VehicleChatViewModel _vm;
        public VehicleChatPage(VehicleDetailsShort details)
        {
            // The callback reads ChatCollection only when invoked, so it relies on
            // InitializeComponent having run first.
            _vm = new VehicleChatViewModel(details, (i) => { ChatCollection.ScrollTo(i, position: ScrollToPosition.MakeVisible, animate: true); });
            InitViewModel(_vm);


            InitializeComponent();
            LoadViewModel();
        }
    }
}
