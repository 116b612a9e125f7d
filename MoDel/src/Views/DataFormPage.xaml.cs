/*
 * Hosts a data-entry form whose controls the view model adds, removes or replaces through this
 * page, in one of two containers: the normal list or the exclusive one. Inside a container,
 * controls alternate with one-pixel gray dividers, so the control at form position k sits at child
 * index 2k. Every change and scroll is marshalled onto the main thread. A full rebuild also picks
 * the control that RequestFocus later focuses.
 */
using Forms9Patch;
using MoDel.DataForms;
using MoDel.Models;
using MoDel.UI;
using MoDel.UI.DynamicControls;
using P42.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.InputKit.Shared.Controls;
using MoDel.ViewModels;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DataFormPage : ContentPageBase, IDataFormView
    {
        readonly DataFormViewModel _vm;
        /// <summary>
        /// Set only by a full rebuild, so RequestFocus does nothing until UpdateFormControls has
        /// run.
        /// </summary>
        IDynamicControl _controlToFocus;

        public DataFormPage(VehicleDetails vehicleDetails, EditingContext editingContext)
		{
            // The view model gets this page plus the insert and remove methods as callbacks for
            // changing single controls.
            _vm = new DataFormViewModel(vehicleDetails, editingContext, this, InsertFormControl, RemoveFormControl);
            InitViewModel(_vm);
            InitializeComponent();

            LoadViewModel();

        }

        public async Task UpdateFormControls(ICollection<IDynamicControl> formControls, bool isExclusiveMode)
        {
            await App.InvokeOnMainThreadAsync(() => UpdateFormControlsImpl(formControls, isExclusiveMode));
        }

        public async Task InsertFormControl(IDynamicControl control, int position, bool isExclusiveMode)
        {
            await App.InvokeOnMainThreadAsync(() => 
            {
                IViewContainer<View> controlsContainer = isExclusiveMode ? ExclusiveControlsContainer : ControlsContainer;
                AddControls(controlsContainer, control, position);
            });
        }

        public async Task RemoveFormControl(IDynamicControl control, bool isExclusiveMode)
        {
            await App.InvokeOnMainThreadAsync(() =>
            {
                IViewContainer<View> controlsContainer = isExclusiveMode ? ExclusiveControlsContainer : ControlsContainer;
                // Removes the control, then one adjacent divider: the one after it, or the one
                // before if it was last. For example, with [c0, d, c1], removing c1 at 2 leaves
                // [c0, d], and index 2 is past the end, so the divider at 1 goes.
                int i = controlsContainer.Children.IndexOf(control.GetToolkitUIElement());
                controlsContainer.Children.RemoveAt(i);
                if (i < controlsContainer.Children.Count)
                    controlsContainer.Children.RemoveAt(i);
                else if (i > 0)
                    controlsContainer.Children.RemoveAt(i - 1);
            });
        }

        async Task UpdateFormControlsImpl(ICollection<IDynamicControl> formControls, bool isExclusiveMode)
        {
            // Clears both containers, so a rebuild for one mode also empties the other.
            _controlToFocus = null;
            ControlsContainer.Children.Clear();
            ExclusiveControlsContainer.Children.Clear();

            int i = 0;
            // we want to layout the viewModels, but separate then by a horizontal divider
            
            foreach (IDynamicControl control in formControls)
            {
                // Only the first control that asks for focus and is editable wins; later
                // candidates are ignored.
                if (_controlToFocus == null && control.ShouldFocus && !control.IsReadOnly)
                {
                    _controlToFocus = control;
                }
                AddControls(isExclusiveMode ? ExclusiveControlsContainer : ControlsContainer, control, i);                    

                // now make sure none of the controls have the focus, since we may
                // reuse them for the non-exclusive mode
                control.Unfocus();
                i++;
            }

            await Task.CompletedTask;
        }

        void AddControls(IViewContainer<View> controlsContainer, IDynamicControl control, int index)
        {
            BoxView divider = new BoxView
            {
                HeightRequest = 1,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.LightGray
            };
            bool insertAtTop = index == 0;
            // Maps form position to child index. Position 0 puts the control at 0, with a divider
            // after it if the container isn't empty. For position 2, i = 3: [c0, d, c1] becomes
            // [c0, d, c1, c2], then the divider is inserted at 3 ahead of it, giving [c0, d, c1,
            // d, c2].
            int i = index == 0 ? 0 : (index * 2) - 1;
            if (insertAtTop && controlsContainer.Children.Count > 0)
                controlsContainer.Children.Insert(i, divider);
            controlsContainer.Children.Insert(i, control.GetToolkitUIElement());
            if (!insertAtTop)
                controlsContainer.Children.Insert(i, divider);
        }

        /// <summary>
        /// Both scroll overloads forward to the ScrollView on the main thread.
        /// </summary>
        public async Task ScrollToAsync(double x, double y, bool animated)
            => await App.InvokeOnMainThreadAsync(() => ScrollView.ScrollToAsync(x, y, animated));

        public async Task ScrollToAsync(Element element, ScrollToPosition position, bool animated)
            => await App.InvokeOnMainThreadAsync(() => ScrollView.ScrollToAsync(element, position, animated));

        public void RequestFocus()
        {
            _controlToFocus?.RequestFocus();
        }
    }
}
