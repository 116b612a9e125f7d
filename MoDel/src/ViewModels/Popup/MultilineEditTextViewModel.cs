/*
 * Backs a popup for editing multi-line text. The caller passes the starting text and a hint, which
 * the view binds as Text and Hint. Confirm and Cancel both send a MultilineEditTextClosed message,
 * true for confirm and false for cancel, and then close the view.
 */
using System;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Resx;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class MultilineEditTextViewModel : ViewModelBase
	{
		#region Private Fields

		private string _text;

		private string _hint;

		#endregion Private Fields

		#region Public Constructors

		public MultilineEditTextViewModel(string text, string hint)
		{
			Title = TextResources.v4_enter_multiline_text;
			Text = text;
			Hint = hint;
		}

		#endregion Public Constructors

		#region Public Properties

		public string Text
		{
			get => _text;
			set => SetProperty(ref _text, value);
		}

		public string Hint
		{
			get => _hint;
			set => SetProperty(ref _hint, value);
		}

		public ICommand ConfirmCommand
		{
			get => new Command(
				AsyncCommand(
					async () =>
					{
						// The message carries only the flag; the edited text stays on this view
						// model, which is the sender.
						MessagingCenterHelper.Send(
							this,
							"MultilineEditTextClosed",
							true);
						await CloseView();
					}),
				CanExecuteCommand);
		}

		public ICommand CancelCommand
		{
			get => new Command(
				AsyncCommand(
					async () =>
					{
						MessagingCenterHelper.Send(
							this,
							"MultilineEditTextClosed",
							false);
						await CloseView();
					}),
				CanExecuteCommand);
		}

		#endregion Public Properties
	}
}
