/*
 * A form control that holds at most one photo, identified by a GUID. The GUID comes from the
 * control's configuration when it initializes, or from a stored field value. GetSelectedValue
 * hands the GUID back inside a field value. Adding a photo first removes the previous photo's
 * stored file and its document entry, then adds the new picture and saves the document. Only after
 * that does the control switch to the new GUID, and each change to PhotoGuid also refreshes the
 * bound PhotoExists.
 */
using MoDel.Data;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Guid = System.Guid;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicCameraResponse : DynamicControlTemplate
    {
        private PhotoHelper _photoHelper;
        private Guid? _photoGuid;

        public DynamicCameraResponse()
        {
            InitializeComponent();

            // The XAML bindings for the commands and PhotoExists resolve against this control
            // instance.
            Content.BindingContext = this;
            _photoHelper = App.GetService<PhotoHelper>();

        }

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();

            if (Configuration is CameraResponseControlConfiguration configuration)
            {
                if (configuration.PhotoGuid.HasValue)
                    PhotoGuid = configuration.PhotoGuid;
            }
        }
    

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            // Null or empty GUIDs are skipped, so an empty stored value leaves any photo already
            // shown in place instead of clearing it.
            if (controlValue.As<CameraResponseFieldValue2>() is CameraResponseFieldValue2 fieldValue)
                if (fieldValue.PhotoGuid != null && fieldValue.PhotoGuid != Guid.Empty)
                    PhotoGuid = fieldValue.PhotoGuid.Value;
        }


        public override Task<FieldValueBase2> GetSelectedValue()
        {
            // Guid.Empty, not null, marks "no photo" in the returned value. For example, when
            // PhotoGuid is null the result carries Guid.Empty.
            var fieldValue = new CameraResponseFieldValue2()
            {
                PhotoGuid = Guid.Empty
            };

            if (PhotoGuid.HasValue)
            {
                fieldValue.PhotoGuid = _photoGuid;
            }

            return Task.FromResult((FieldValueBase2)fieldValue);
        }


        /// <summary>
        /// Each read of this property builds a new Command, and the popup shows whichever GUID is
        /// current when the command runs.
        /// </summary>
        public Command ShowPhotoCommand => new Command(async () =>
        {
            var page = new ImageDisplayPopupPage(PhotoGuid);

            await PopupNavigation.Instance.PushAsync(page);
        });

        public Command AddPhotoClickedCommand => new Command(async () =>
        {
            // Taking the photo and processing it both run on the main thread.
            await App.InvokeOnMainThreadAsync(async () =>
            {
                var pictureRecord = await _photoHelper.AddFormControlPhoto(FormControl.Title);

                await ProcessPictureRecord(pictureRecord);
            });
        });


        private async Task ProcessPictureRecord(Models.PictureRecord pictureRecord)
        {
            // A null record, such as when no picture is returned, leaves the control and the
            // document untouched.
            if (pictureRecord is null)
                return;

            var document =  await EditingContext.GetDocument();

            // Handle case where a photo already exists...delete it and the entity
            try
            {
                // If deleting the old file or entry fails, the failure is logged as a warning and
                // the new picture is still added and saved.
                if (PhotoGuid.HasValue)
                {
                    var _binaryStorage = App.GetService<EncryptedBinaryStorage>();
                    _binaryStorage.Delete(new FileId(PhotoGuid.Value));

                    var existingPic = document.FormControlPictures
                        .Where(h => h.Guid == PhotoGuid.Value)
                        .FirstOrDefault();
                    if (existingPic != null)
                        document.FormControlPictures.Remove(existingPic);
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Warning, "Failed to delete photo at path {0}", PhotoGuid.Value);
            }

            var newPic = AutoMapper.Mapper.Map<PictureFieldValue2>(pictureRecord);


            document.FormControlPictures.Add(newPic);
            document.UpdateImageGuids();

            await EditingContext.SaveDocument(document, true);

            // The control points at the new photo only once the document save has finished.
            PhotoGuid = pictureRecord.Guid;
        }

        public Guid? PhotoGuid
        {
            get => _photoGuid;
            set => SetProperty(ref _photoGuid, value, () =>
            {
                // PhotoExists is derived from PhotoGuid, so its binding needs its own
                // notification, raised here through the SetProperty callback.
                OnPropertyChanged(nameof(PhotoExists));
            });
        }

        public bool PhotoExists => !IsEmpty;

        /// <summary>
        /// The control counts as empty exactly when no GUID is held.
        /// </summary>
        public override bool IsEmpty => !PhotoGuid.HasValue;
    }

}
