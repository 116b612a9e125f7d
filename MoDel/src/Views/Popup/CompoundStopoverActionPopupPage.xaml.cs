/*
 * Shows a popup offering check-in or check-out at a compound stopover. Each view model command
 * sends a Result with the chosen action through MessagingCenterHelper, then closes the topmost
 * popup.
 */
#region Using Directives

using System;
using System.Windows.Input;

using MoDel.Resx;
using MoDel.Localization;
using MoDel.Helpers;
using MoDel.ViewModels;

using Rg.Plugins.Popup.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

#endregion


namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompoundStopoverActionPopupPage : PopupPageBase
    {
        #region Init

        public CompoundStopoverActionPopupPage()
        {
            ViewModel viewModel = new ViewModel();
            // The view model is attached before InitializeComponent and loaded after it, so the
            // XAML is built against this instance.
            InitViewModel(viewModel);
            InitializeComponent();
            LoadViewModel();
            viewModel.Title = TextResources.v4_what_would_you_like_to_do;
        }

        #endregion
        
        #region For Code Runner

        /// <summary>
        /// Message payload for whoever listens through MessagingCenterHelper; it carries only the
        /// chosen action.
        /// </summary>
        public class Result
        {
            public CompoundStopoverView.Action Action { get; set; }
        }

        #endregion

        public class ViewModel : ViewModelBase
        {
            #region Public Properties

            /// <summary>
            /// Expression-bodied, so every read of the property builds a new Command.
            /// </summary>
            public ICommand CheckInCommand =>
                new Command(async () =>
                {
                    // The message is sent before the popup is popped, with the view model as
                    // sender.
                    MessagingCenterHelper.Send(this, new Result{ Action = CompoundStopoverView.Action.CheckIn });
                    await PopupNavigation.Instance.PopAsync();
                });
            
            public ICommand CheckOutCommand =>
                new Command(async () =>
                {
                    MessagingCenterHelper.Send(this, new Result{ Action = CompoundStopoverView.Action.CheckOut });
                    await PopupNavigation.Instance.PopAsync();
                });

            #endregion
        }
    }
}
