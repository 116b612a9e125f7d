/*
 * Keeps an editable list of picture records in step with the pictures stored on a document
 * obtained from the editing context. InitPhotoEditor must run before anything else touches
 * Pictures: it projects the document's pictures into PictureRecord items, builds their image
 * sources and fills the collection. Adding a photo appends to Pictures and then Save rewrites the
 * document's whole picture list from Pictures. Removal asks for confirmation first, then drops the
 * record from Pictures and the matching document entry by Guid. While the page is shown, a
 * "VehicleCompleted" message for this vehicle pops navigation back to the root.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Plugin.Media;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Microsoft.Extensions.DependencyInjection;
using MoDel.DataForms;
using MoDel.DataLayer.Entities;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Extensions;
using MoDel.Resx;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using www.ralrador.com.MoDel;
using System.Linq.Expressions;
using AutoMapper;
using www.ralrador.com.MoDel.Entities;
using MoDel.ViewModels.Popup;
using MoDel.Models;
using AutoMapper.QueryableExtensions;

namespace MoDel.ViewModels
{
    public class PhotoEditorViewModel : ViewModelBase
    {
        /// <summary>
        /// Only compared against the "VehicleCompleted" message; photo capture and image sources
        /// use _editingContext.VehicleId instead.
        /// </summary>
        private readonly long _vehicleId;
        private ObservableCollection<PictureRecord> _pictures;
        private readonly PhotoHelper _photoHelper;
        private bool _isReadOnly;
        /// <summary>
        /// Cleared by every comment change and set at the end of Save, so a delayed comment save
        /// can tell whether another save already finished during its wait.
        /// </summary>
        private bool _isSaved;
        private readonly EditingContext _editingContext;

        public PhotoEditorViewModel(long vehicleId, IServiceScope scope, EditingContext editingContext)
        {
            _editingContext = editingContext;
            _vehicleId = vehicleId;
            // PhotoHelper is resolved from the scope passed in, so it lives as long as that scope.
            _photoHelper = MoDel.Data.ContextFactory.GetService<PhotoHelper>(scope);
        }

        public ObservableCollection<PictureRecord> Pictures
        {
            get => _pictures;
            set => SetProperty(ref _pictures, value);
        }

        /// <summary>
        /// Reads IsReadOnly when it runs, so IsReadOnly should be set before calling it for the
        /// read-only flag to reach the loaded records.
        /// </summary>
        public async Task InitPhotoEditor()
        {
            var doc = await _editingContext.GetDocument();
            List<PictureRecord> photos;
            if (doc.Pictures != null)
            {
                photos = doc.Pictures.AsQueryable().ProjectTo<PictureRecord>().ToList();
                _photoHelper.CreateImageSources(photos, _editingContext.VehicleId);
            }
            else
            {
                photos = new List<PictureRecord>();
                // Attaching an empty list here lets Save call Clear and Add on document.Pictures
                // without a null check.
                doc.Pictures = new List<PictureFieldValue2>();
            }
            
            if (photos != null)
            {
                foreach( var p in photos)
                {
                    // Only records loaded here are marked; records added later come from
                    // PhotoHelper with whatever flag it sets, and changing IsReadOnly afterwards
                    // does not touch existing records.
                    if (IsReadOnly)
                        p.IsReadOnly = true;
                }
                Pictures = new ObservableCollection<PictureRecord>(photos);
            }
            else
            {
                Pictures = new ObservableCollection<PictureRecord>();
            }
        }

        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                SetProperty(ref _isReadOnly, value, onChanged: () =>
                {
                    OnPropertyChanged(nameof(IsEditingEnabled));
                });
            }
        }

        public bool IsEditingEnabled
        {
            get => !IsReadOnly;
        }
        
        public ICommand AddPictureCommand
        {
            // Each read of the property builds a new Command; enablement comes from the base
            // class's CanExecuteCommand.
            get => new Command(
                AsyncCommand(async () =>
                {
                    await AddPicture();
                }),
            CanExecuteCommand);
        }

        public ICommand RemovePictureCommand
        {
            get => new Command(
                async (e) =>
                {
                    if (e is PictureRecord pictureRecord)
                    {
                        await RemovePicture(pictureRecord);
                    }
                },
                CanRemovePicture);
        }

        /// <summary>
        /// Anything that is not a PictureRecord, including null, disables removal, as does a
        /// read-only record.
        /// </summary>
        private bool CanRemovePicture(object obj)
        {
            if (obj is PictureRecord e)
                return !e.IsReadOnly;
            else
                return false;
        }

        public ICommand CommentChangedCommand
        {
            // Debounces comment edits: edits at 0 ms and 200 ms each wait 500 ms; the first wakes
            // at 500 ms and saves, and if that save has finished by 700 ms the second sees
            // _isSaved true and skips.
            get => new Command(
                async () =>
                 {
                     _isSaved = false;
                     await Task.Delay(500);
                     if (!_isSaved)
                     {
                         await Save();
                     }
                 }
                );
        }

        private async Task AddPicture()
        {
            // Expenses documents let the user choose between gallery and camera through a popup;
            // all other documents go straight to the camera.
            if (_editingContext.IsExpensesDocument)
            {
                var page = new PhotoPickerPopupPage();

                MessagingCenterHelper.SubscribeOnce<PhotoPickerViewModel, bool>(
                this,
                page,
                "PhotoPickerClosed",
                async (pSender, result) =>
                {
                    // Only a true result closes the popup and acts on the selected item; a false
                    // result leaves the page as it is.
                    if (result)
                    {
                        await PopupNavigation.Instance.RemovePageAsync(page);
                        var selectedItem = (ListMenuItem)pSender.SelectedItem;
                        // A menu item with no Tag does nothing.
                        if (selectedItem.Tag == null) return;

                        PhotoPicker photoOption;
                        // The parse result is discarded, so an unparsable tag leaves photoOption
                        // at the enum's default value and the switch acts on that.
                        _ = Enum.TryParse(selectedItem.Tag.ToString(), out photoOption);
                        switch (photoOption)
                        {
                            case PhotoPicker.ChooseImage:
                                await PickPhotoAsync();
                                break;
                            case PhotoPicker.TakePhoto:
                                await TakePhotoAsync();
                                break;
                        }
                    }
                });
                await PopupNavigation.Instance.PushAsync(page);
            }
            else
            {
                await TakePhotoAsync();
            }
        }

        public async Task TakePhotoAsync()
        {
            PictureRecord photo = await _photoHelper.TakePhoto(_editingContext.VehicleId);
            // A null photo means nothing was captured, so the document is not saved.
            if (photo == null)
            {
                return;
            }
            Pictures.Add(photo);
            await Save();
        }

        public async Task PickPhotoAsync()
        {
            // A null photo means nothing was picked, so the document is not saved.
            PictureRecord photo = await _photoHelper.PickPhoto(_editingContext.VehicleId);
            if (photo == null)
            {
                return;
            }
            Pictures.Add(photo);
            await Save();
        }

        /// <summary>
        /// Rebuilds the document's picture list from Pictures in collection order, mapping each
        /// record with AutoMapper, then refreshes the image guids and persists the document.
        /// </summary>
        private async Task Save()
        {
            var document = await _editingContext.GetDocument();
            document.Pictures.Clear();
            foreach (var p in Pictures)
            {
                var picture = Mapper.Map<PictureFieldValue2>(p);
                document.Pictures.Add(picture);
            }
            document.UpdateImageGuids();
            await _editingContext.SaveDocument(document);
            _isSaved = true;
        }

        /// <summary>
        /// The record is removed from Pictures only after the user confirms; the document is saved
        /// only when an entry with the same Guid is found in it.
        /// </summary>
        public async Task RemovePicture(PictureRecord pictureRecord)
        {
            var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_remove_picture, TextResources.picture_removal_message)
            {
                ConfirmButtonText = TextResources.btn_yes,
                CancelButtonText = TextResources.btn_no
            };

            await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
               {
                   if (confirmationResult.Confirmed)
                   {
                       Pictures.Remove(pictureRecord);

                       var document = await _editingContext.GetDocument();

                       var picture = document.Pictures?.FirstOrDefault(p => p.Guid == pictureRecord.Guid);
                       if (picture != null)
                       {
                           document.Pictures.Remove(picture);
                           // The guid is also removed from ImageGuids so the document does not
                           // keep a reference to the deleted picture.
                           document.ImageGuids?.Remove(picture.Guid);
                           await _editingContext.SaveDocument(document);
                       }
                   }
               });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribed here and unsubscribed in OnDisappearing, so the handler is live only
            // while the page is visible.
            MessagingCenter.Subscribe<BroadcastSource, VehicleRemovedEventArgs>(this, "VehicleCompleted", async (source, args) =>
            {
                if (args.VehicleId == _vehicleId) await Navigation.PopToRootAsync();
            });

        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Unsubscribe<BroadcastSource, VehicleRemovedEventArgs>(this, "VehicleCompleted");
        }
    }
}
