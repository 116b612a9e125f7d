/*
 * View contracts: IDataFormView receives the dynamic controls to show, optionally in exclusive
 * mode, scrolls to a point or an element, and takes focus; IPoppedPage is told when its page is
 * popped.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MoDel.DataForms;
using MoDel.UI.DynamicControls;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.Views
{
    public interface IDataFormView
    {
        Task UpdateFormControls(ICollection<IDynamicControl> formControls, bool isExclusiveMode);
        Task ScrollToAsync(double x, double y, bool animated);
        Task ScrollToAsync(Element element, ScrollToPosition position, bool animated);
        void RequestFocus();

    }

    public interface IPoppedPage
    {
        void PagePopped();
    }
}
