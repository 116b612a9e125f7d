/*
 * Backs a general confirm-or-cancel popup whose message is shown either as plain text or as HTML.
 * Each button sends a ConfirmationResult through MessagingCenterHelper and closes the view. A
 * popup that disappears without a button press still reports false, so a subscriber gets an answer
 * even then.
 */
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    public class ConfirmationViewModel : ViewModelBase
    {
        string _message;
        string _confirmButtonText;
        string _cancelButtonText;
        bool _isConfirmButtonVisible;
        bool _isCancelButtonVisible;

        /// <summary>
        /// Set by either button so OnDisappearing does not send a second result.
        /// </summary>
        bool _userAnswered;
        private string _htmlMessage;

        public ConfirmationViewModel(string title, string message, bool isHtml)
        {
            Title = title;
            // Only one of Message and HtmlMessage is filled; the other stays null.
            if (isHtml)
            {
                HtmlMessage = message;
            }
            else
            {
                Message = message;
            }
            // These defaults can be overwritten after construction, as callers do with the button
            // texts.
            ConfirmButtonText = TextResources.confirm;
            CancelButtonText = TextResources.cancel;
            IsConfirmButtonVisible = true;
            IsCancelButtonVisible = true;
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public string HtmlMessage
        {
            get => _htmlMessage;
            set => SetProperty(ref _htmlMessage, value);
        }

        public string ConfirmButtonText
        {
            get => _confirmButtonText;
            set => SetProperty(ref _confirmButtonText, value);
        }

        public string CancelButtonText
        {
            get => _cancelButtonText;
            set => SetProperty(ref _cancelButtonText, value);
        }

        public bool IsConfirmButtonVisible
        {
            get => _isConfirmButtonVisible;
            set => SetProperty(ref _isConfirmButtonVisible, value);
        }

        public bool IsCancelButtonVisible
        {
            get => _isCancelButtonVisible;
            set => SetProperty(ref _isCancelButtonVisible, value);
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    _userAnswered = true;
                    MessagingCenterHelper.Send(this, new ConfirmationResult(true));
                    await CloseView();
                }), CanExecuteCommand);
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(AsyncCommand(async () => 
                {
                    _userAnswered = true;
                    MessagingCenterHelper.Send(this, new ConfirmationResult(false));
                    await CloseView();
                }), CanExecuteCommand);
            }
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            // Covers dismissal without an answer, reporting it as not confirmed.
            if (!_userAnswered)
            {
                MessagingCenterHelper.Send(this, new ConfirmationResult(false));
            }
        }
    }
}
