/*
 * Backs a popup shown on session timeout that asks the signed-in user to re-enter their password.
 * ConfirmCommand checks Password against the current identity's PasswordHash. On a match it sends
 * PasswordConfirmed with a confirmation model carrying true and closes the view; otherwise it
 * shows the error and keeps the popup open.
 */
using MoDel.Models;
using MoDel.Resx;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class PasswordConfirmationViewModel : ViewModelBase
	{
		#region Fields

		private string _password;
		private bool _isErrorVisible;
		private string _userName;

		#endregion Fields

		#region Constructors

		public PasswordConfirmationViewModel()
		{
			Title = TextResources.v4_usersession_timeout;
			UserName = App.CurrentIdentity.Username;

			ConfirmCommand = new Command(async () =>
			  {
				  if (App.CurrentIdentity.PasswordHash.IsPasswordValid(Password))
				  {
					  MessagingCenter.Send(
							 this,
							 "PasswordConfirmed",
							 new PasswordConfirmationModel(true));
					  await CloseView();
				  }
				  else
				  {
					  // IsErrorVisible is not reset in this class, so the error remains shown
					  // after a failed attempt.
					  IsErrorVisible = true;
				  }
			  });
		}

		#endregion Constructors

		#region Commands and command methods

		#endregion Commands and command methods

		public string UserName
		{
			get => _userName;
			set => SetProperty(ref _userName, value);
		}

		public string Password
		{
			get => _password;
			set => SetProperty(ref _password, value);
		}

		public bool IsErrorVisible
		{
			get => _isErrorVisible;
			set => SetProperty(ref _isErrorVisible, value);
		}

		public ICommand ConfirmCommand { get; }
	}
}
