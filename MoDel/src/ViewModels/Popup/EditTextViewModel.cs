using System.Windows.Input;
using MoDel.Helpers;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    /// <summary>
    /// Popup with a message and one text field. The answer goes out as an "EditTextClosed" message,
    /// true on confirm and false on cancel; the caller checks Text, sets InvalidText to keep the
    /// popup open with the error, or calls Close. A self-closing popup closes on either answer.
    /// </summary>
    public class EditTextViewModel : ViewModelBase
    {
        public const string EditTextClosed = "EditTextClosed";

        readonly bool _isSelfClosing;

        string _message;
        string _text;
        string _hint;
        string _errorMessage;
        bool _invalidText;

        public EditTextViewModel(string title, string message, string editFieldText, string hint, string errorMessage, bool isSelfClosing)
        {
            Title = title;
            Message = message;
            Text = editFieldText;
            Hint = hint;
            ErrorMessage = errorMessage;
            _isSelfClosing = isSelfClosing;
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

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

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public bool InvalidText
        {
            get => _invalidText;
            set => SetProperty(ref _invalidText, value);
        }

        public ICommand ConfirmCommand => new Command(AsyncCommand(async () =>
        {
            MessagingCenterHelper.Send(this, EditTextClosed, true);
            if (_isSelfClosing)
                await CloseView();
        }), CanExecuteCommand);

        public ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            MessagingCenterHelper.Send(this, EditTextClosed, false);
            if (_isSelfClosing)
                await CloseView();
        }), CanExecuteCommand);

        /// <summary>
        /// Closes the popup for a caller that has handled the answer.
        /// </summary>
        public void Close()
        {
            TaskHelper.RunUnattended(CloseView);
        }
    }
}
