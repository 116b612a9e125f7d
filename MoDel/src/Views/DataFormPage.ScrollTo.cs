/*
 * Scroll requests made through the view interface are forwarded to the page's ScrollView, with
 * each call marshalled onto the main thread so callers on any thread can scroll it.
 */
using System.Threading.Tasks;
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataFormPage : ContentPageBase, IDataFormView
    {
        public DataFormPage()
        {
            InitializeComponent();
        }


        public async Task ScrollToAsync(double x, double y, bool animated)
        {
            // Awaiting inside the lambda makes the returned task finish only when the scroll
            // itself completes, not merely once it has been dispatched.
            await Device.InvokeOnMainThreadAsync(async () => await ScrollView.ScrollToAsync(x, y, animated));
        }

        public async Task ScrollToAsync(Element element, ScrollToPosition position, bool animated)
        {
            await Device.InvokeOnMainThreadAsync(async () => await ScrollView.ScrollToAsync(element, position, animated));
        }
    }
}
