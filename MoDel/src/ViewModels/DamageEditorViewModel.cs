/*
 * Edits one damage record of a vehicle: its pictures, its comment and its removal. The constructor
 * wraps the record in a one-item Damages collection, copies its pictures into DamagePictures and
 * resolves a PhotoHelper from the editing context's scope. Adding or removing a picture updates
 * the bound collection and the record, then tells other view models through MessagingCenter and
 * runs InvalidateCommand, which the owner must assign before these paths run. While the view is
 * shown it listens for "VehicleCompleted" and pops to the root page when the completed vehicle is
 * the one being edited.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Windows.Input;
using System.Collections.ObjectModel;
using MoDel.Models;
using MoDel.Helpers;
using MoDel.Data;
using System.Threading.Tasks;
using MoDel.Extensions;
using MoDel.Shared.Extensions;
using XF.Material;
using MoDel.Resx;
using MoDel.DataForms;
using Microsoft.AppCenter.Analytics;
using MoDel.Views.Popup;
using MoDel.ViewModels.Popup;

namespace MoDel.ViewModels
{
    public class DamageEditorViewModel : ViewModelBase
    {
        private readonly DamageRecord _damageRecord;
        private readonly long _vehicleId;
        private FlatCarSource _source;
        private ObservableCollection<DamageRecord> _damages;
        private ObservableCollection<PictureRecord> _damagePictures;
        private string _damagePath;
        private ICommand _invalidateCommand;
        private readonly PhotoHelper _photoHelper;
        private bool _isReadOnly;
        private readonly EditingContext _editingContext;

        public DamageEditorViewModel(DamageRecord damageRecord, FlatCarSource flatCarSource, long vehicleId, EditingContext editingContext)
        {
            _editingContext = editingContext;
            _damageRecord = damageRecord;
            Title = damageRecord.RegionTitle;

            // Joins detail and name, for example detail "Front" and name "Scratch" give "Front:
            // Scratch".
            DamagePath = damageRecord.Detail + ": " + damageRecord.Name;
            _vehicleId = vehicleId;
            Source = flatCarSource;
            // Starts with exactly this record; AddPicture reads it back as Damages[0].
            Damages = new ObservableCollection<DamageRecord>(new DamageRecord[] { damageRecord });
            // DamagePictures is a separate collection filled from the record's pictures, so
            // removals must be applied to both lists, as RemoveDamagePicture does.
            if (damageRecord.Pictures.IsNotEmpty())
            {
                DamagePictures = new ObservableCollection<PictureRecord>(damageRecord.Pictures);
            }
            else
            {
                DamagePictures = new ObservableCollection<PictureRecord>();
            }

            // The helper's lifetime follows the editing context's scope rather than this view
            // model.
            _photoHelper = ContextFactory.GetService<PhotoHelper>(editingContext.Scope);
        }

        #region Public Properties
        public FlatCarSource Source { get => _source; set => SetProperty(ref _source, value); }
        public ObservableCollection<DamageRecord> Damages { get => _damages; set => SetProperty(ref _damages, value); }
        public ObservableCollection<PictureRecord> DamagePictures { get => _damagePictures; set => SetProperty(ref _damagePictures, value); }
        public string DamagePath { get => _damagePath; set => SetProperty(ref _damagePath, value); }
        public bool IsReadOnly
        {
            get => _isReadOnly;
            set
            {
                // IsEditingEnabled is derived from IsReadOnly, so its change notification is
                // raised from this callback.
                SetProperty(ref _isReadOnly, value, () =>
                {
                    OnPropertyChanged(nameof(IsEditingEnabled));
                });
            }
        }
        public bool IsEditingEnabled => !IsReadOnly;

        public ICommand FlatCarTappedCommand
        {
            get
            {
                return new Command(async obj =>
                {
                    if (obj is FlatCarTappedInfo info)
                    {
                    }
                });

            }
        }

        /// <summary>
        /// Assigned by the owner; Save and picture removal both call Execute on it, so it must be
        /// set before either runs.
        /// </summary>
        public ICommand InvalidateCommand { get => _invalidateCommand;  set => SetProperty(ref _invalidateCommand, value); }

        public ICommand AddPictureCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    await AddPicture();
                }), CanExecuteCommand);
            }
        }

        public ICommand DeleteDamageCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    // Removal asks for confirmation first; declining leaves the record and the
                    // view unchanged.
                    var confirmationPopupPage = new ConfirmationPopupPage(TextResources.remove_damage, MoDel.Resx.TextResources.remove_damage_message, false)
                    {
                        ConfirmButtonText = TextResources.btn_yes,
                        CancelButtonText = TextResources.btn_no
                    };

                    await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
                    {
                        if (confirmationResult.Confirmed)
                        {
                            // The record is handed to subscribers to remove, and the view closes
                            // only after a confirmed removal.
                            Xamarin.Forms.MessagingCenter.Send<DamageEditorViewModel, DamageRecord>(this, "DamageRemoved", _damageRecord);
                            await CloseView();
                        }
                    });
                }), CanExecuteCommand);
            }
        }

        public ICommand CommentChangedCommand
        {
            get
            {
                // Each comment change reuses Save, which broadcasts DamageEditorSaved and runs
                // InvalidateCommand.
                return new Command(Save);
            }
        }

        private async Task AddPicture()
        {
            DamageRecord damageRecord = Damages[0];

            // A null result means no photo was added, and the method returns before saving.
            var picture = await _photoHelper.AddDamagePhoto(damageRecord, _vehicleId);
            if (picture == null) return;

            DamagePictures.Add(picture);

            // When the record holds exactly one picture after the add, this is its first photo, so
            // it becomes the preview and the record is marked as having a photo.
            if (damageRecord.Pictures.Count == 1)
            {
                damageRecord.PreviewFilePath = picture.FileName;
                damageRecord.PreviewImageSource = picture.ImageSource;
                damageRecord.HasPhoto = true;
            }

            Save();
        }

        private void Save()
        {
            Xamarin.Forms.MessagingCenter.Send<DamageEditorViewModel, bool>(this, "DamageEditorSaved", true);
            InvalidateCommand.Execute(null);
        }


        public ICommand RemovePictureCommand
        {
            get => new Command<object>(async e =>
            {
                if (e is PictureRecord pictureRecord)
                {
                    await RemoveDamagePicture(pictureRecord);
                }
            }, CanRemovePicture);
        }

        /// <summary>
        /// Removal is allowed only when the editor and the picture itself are both editable;
        /// arguments that are not a PictureRecord are refused.
        /// </summary>
        private bool CanRemovePicture(object obj) => !IsReadOnly && obj is PictureRecord rec && !rec.IsReadOnly;

        public async Task RemoveDamagePicture(PictureRecord pictureRecord)
        {
            var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_remove_picture, MoDel.Resx.TextResources.picture_removal_message, false)
            {
                ConfirmButtonText = TextResources.btn_yes,
                CancelButtonText = TextResources.btn_no
            };

            await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
            {
                if (confirmationResult.Confirmed)
                {
                    // Removed from the bound list and from the record, and PicturesNumber is then
                    // reset to the record's remaining count.
                    DamagePictures.Remove(pictureRecord);
                    _damageRecord.Pictures.Remove(pictureRecord);
                    _damageRecord.PicturesNumber = _damageRecord.Pictures.Count;
                    // With no pictures left, the record is marked as having no photo and the
                    // helper rebuilds its image sources.
                    if (_damageRecord.Pictures.Count == 0)
                    {
                        _damageRecord.HasPhoto = false;
                        _photoHelper.CreateImageSources(_damageRecord, _vehicleId);
                    }
                    else
                    {
                        _damageRecord.HasPhoto = true;
                    }

                    // Subscribers get the removed picture before the display is refreshed through
                    // InvalidateCommand.
                    Xamarin.Forms.MessagingCenter.Send<DamageEditorViewModel, PictureRecord>(this, "DamagePictureRemoved", pictureRecord);
                    InvalidateCommand.Execute(null);
                }
            });
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Subscribed on each appearance and removed on disappearance, so the handler exists
            // only while the view is shown.
            Xamarin.Forms.MessagingCenter.Subscribe(this, "VehicleCompleted", async (BroadcastSource source, Data.VehicleRemovedEventArgs args) =>
            {
                if (args.VehicleId == _vehicleId)
                    await Navigation.PopToRootAsync();
            });
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();

            // The type arguments match the subscription made in OnAppearing; MessagingCenter only
            // removes a subscription whose sender and argument types match.
            Xamarin.Forms.MessagingCenter.Unsubscribe<BroadcastSource, Data.VehicleRemovedEventArgs>(this, "VehicleCompleted");
        }

        #endregion Public Properties



    }
}
