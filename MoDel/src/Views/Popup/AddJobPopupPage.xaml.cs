/*
 * Popup page for adding a job: it takes its view model from the XAML binding context, gives it two
 * progress identifiers and the page itself, then passes a load to TaskHelper.RunUnattended. The
 * view model's event subscriptions follow visibility, attached on appearing and detached on
 * disappearing.
 */
using System;

using Rg.Plugins.Popup.Pages;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Helpers;
using MoDel.ViewModels.Popup;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddJobPopupPage : PopupPage
    {
        readonly AddJobViewModel _viewModel;

        public AddJobPopupPage (string progressUpdateId, string progressCancelledId)
        {
            InitializeComponent ();

            // InitializeComponent must run first, because the binding context comes from the XAML;
            // the cast requires it to be an AddJobViewModel.
            _viewModel = (AddJobViewModel)BindingContext;
            _viewModel.ProgressUpdateId = progressUpdateId;
            _viewModel.ProgressCancelledId = progressCancelledId;
            _viewModel.Init (this);
            TaskHelper.RunUnattended (async () =>
            {
                await _viewModel.LoadAsync ();
            });
        }

        protected override void OnAppearing ()
        {
            base.OnAppearing ();
            _viewModel.SubscribeEvents ();
            RegNo.Focus ();
        }

        protected override void OnDisappearing ()
        {
            base.OnDisappearing ();
            // Pairs with SubscribeEvents in OnAppearing.
            _viewModel.UnsubscribeEvents ();
        }
    }
}
