/*
 * Loads this view's XAML markup into the instance at run time, then binds the RootContext field to
 * the element of that name.
 */
using System.CodeDom.Compiler;
using MoDel.DataLayer;
using MoDel.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class CompoundStopoverView : CarouselContentViewBase
    {
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::MoDel.Views.CompoundStopoverView));
            // This must follow LoadFromXaml, because the named element exists only once the markup
            // is loaded.
            RootContext = this.FindByName<global::MoDel.Views.CarouselContentViewBase>("RootContext");
        }
    }
}
