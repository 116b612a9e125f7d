/*
 * Popup page that edits text in a multiline editor, focusing the editor on appearing and scrolling
 * toward its bottom once focused.
 */
using MoDel.ViewModels.Popup;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MultilineEditTextPopupPage : PopupPageBase
	{
		public MultilineEditTextPopupPage(string text, string hint)
		{
			InitViewModel(new MultilineEditTextViewModel(text, hint));

			InitializeComponent();

			LoadViewModel();
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			EditorML.Focus();
		}

		/// <summary>
		/// Scrolls to the editor height minus 160, never below zero: a 400-high editor scrolls to
		/// 240, a 100-high one stays at 0.
		/// </summary>
		void EditorML_OnFocused(object sender, FocusEventArgs e) => ScrollView.ScrollToAsync(
			x: 0,
			y: Math.Max(EditorML.Height - 160, 0),
			animated: true);
	}
}
