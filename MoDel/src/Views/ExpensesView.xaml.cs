/*
 * Builds a carousel content view for expenses: it attaches a new ExpensesViewModel, builds the
 * compiled XAML and layout, then loads the view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using P42.Utils;
using P42.Utils.ReflectionExtensions;

using MoDel.ViewModels;
using MoDel.Resx;


namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpensesView : CarouselContentViewBase
    {	
		public ExpensesView (ContentPageBase rootPage): base(rootPage)
        {
            // The view model is attached before the XAML is built, and loading runs last, after
            // layout.
            InitViewModel(new ExpensesViewModel());
			InitializeComponent();
			InitializeLayout();
            LoadViewModel();
		}	
	}
}
