/*
 * Login page code-behind that hides the navigation bar, attaches a LoginViewModel and builds the
 * XAML, then loads the view model in the background and focuses the login button once loading
 * finishes. The focus handlers pass password entries to FieldHelper.
 */
namespace MoDel.Views
{
	using System;
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;

	using Helpers;
	using Localization;
	using UI.Controls;

	using ViewModels;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LoginPage : ContentPageBase
	{
		bool _isInitialized;

		public LoginPage()
		{
			NavigationPage.SetHasNavigationBar(this, false);

			InitViewModel(new LoginViewModel());

			InitializeComponent();

			TaskHelper.RunUnattended(async () =>
			{
				await ViewModel.LoadAsync();

				// Focus touches UI, so it is sent back to the main thread.
				App.BeginInvokeOnMainThread(() => LoginBTN.Focus());
			});
		}

		/// <summary>
		/// The cast holds because the constructor passes a LoginViewModel to InitViewModel.
		/// </summary>
		new LoginViewModel ViewModel =>
			(LoginViewModel)_viewModel;

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			if (!_isInitialized)
			{
				_isInitialized = true;
			}
		}

		/// <summary>
		/// The sender is cast to Entry, so attach this only to Entry controls.
		/// </summary>
		void EditorFiltered_Focused(object sender, FocusEventArgs e)
		{
			UI.Helpers.FieldHelper.PasswordFieldAZERTYFixOnIOS_Focussed((Entry)sender);
		}
		void EditorFiltered_Unfocused(object sender, FocusEventArgs e)
		{
			UI.Helpers.FieldHelper.PasswordFieldAZERTYFixOnIOS_Unfocussed((Entry)sender);
		}
	}
}
