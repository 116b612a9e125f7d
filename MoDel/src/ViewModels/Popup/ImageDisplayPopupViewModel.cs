/*
 * Shows one stored photo in a popup. LoadAsync reads the encrypted binary for the photo guid given
 * at construction, passing the UTF-8 bytes of the current user's SecHash to
 * EncryptedBinaryStorage.Load. It then publishes the stream as PhotoSource on the main thread for
 * the view to bind. CloseCommand only closes the view.
 */
using MoDel.Data;
using MoDel.Security;
using System;
using System.Text;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class ImageDisplayPopupViewModel : ViewModelBase
	{
		#region Private Fields

		private Guid? _photoGuid;
		private ImageSource _photoSource;

		#endregion Private Fields

		#region Public Constructors

		public ImageDisplayPopupViewModel(Guid? photoGuid, Image capturedPhoto)
		{
			_photoGuid = photoGuid;
		}

		#endregion Public Constructors

		#region Public Methods

		/// <summary>
		/// Requires a non-null photo guid, since _photoGuid.Value throws InvalidOperationException
		/// on null. It also requires the current identity to be a MobileUserIdentity; otherwise the
		/// as cast yields null and reading SecHash throws.
		/// </summary>
		public override async Task LoadAsync()
		{
			var encryptedBinaryStorage = App.GetService<EncryptedBinaryStorage>();
			var curPrincipal = App.CurrentPrincipal;
			var _identity = curPrincipal.Identity as MobileUserIdentity;
			var encoding = new UTF8Encoding();
			byte[] pwdHashBytes = encoding.GetBytes(_identity.SecHash);

			var pictureStream = await encryptedBinaryStorage.Load(
				new FileId(_photoGuid.Value),
				pwdHashBytes);

			// The change notification for PhotoSource, which drives the bound image, is raised on
			// the main thread.
			await App.InvokeOnMainThreadAsync(async () =>
			{
				PhotoSource = ImageSource.FromStream(() =>
				{
					return pictureStream;
				});
			});
		}

		#endregion Public Methods

		#region Public Properties

		public ImageSource PhotoSource
		{
			get => _photoSource;
			set => SetProperty(ref _photoSource, value);
		}

		public new Command CloseCommand
		{
			get => new Command(
				async () =>
				{
					await CloseView();
				});
		}

		#endregion Public Properties
	}
}
