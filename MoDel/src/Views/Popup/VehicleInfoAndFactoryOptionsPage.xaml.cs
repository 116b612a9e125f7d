/*
 * Popup page built from a vehicle info and factory options model; the constructor passes that
 * model to the base class, builds the XAML, then calls the base loading step, and a nested class
 * holds the displayed vehicle fields.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using MoDel.ViewModels.Popup;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VehicleInfoAndFactoryOptionsPage : PopupPageBase
    {
        public VehicleInfoAndFactoryOptionsPage(VehicleInfoAndFactoryOptionsModel model)
        {
            // The model goes to the base class before the XAML is built, and loading runs only
            // after it.
            InitViewModel(model);
            InitializeComponent();
            LoadViewModel();
        }
        
        /// <summary>
        /// Plain property bag: vehicle text fields plus an array of option entries.
        /// </summary>
        public class DataModel
        {
            public string RegNo { get; set; }
            public string Make { get; set; }
            public string Model { get; set; }
            public string Derivative { get; set; }
            public string Color { get; set; }
            public www.ralrador.com.MoDel.Entities.VehicleOption2[] VehicleOptions { get; set; }
        }
    }
}
