/*
 * Runs a flat-car damage diagram control. It starts on a main overview image, and the user moves
 * through a flattened list of regions either by tapping a region's colour there or by stepping
 * with Back and Next. On a region, tapping a part's colour builds a nested menu of sub-parts and
 * damages in a popup. Choosing a damage creates a DamageRecord from the tap position and the
 * region's geometry, saves it, and may open a damage editor. _selectedFlatCarIdx is the shared
 * cursor: -1 is the main view, otherwise an index into _flatCarContext.FlattenRegions. The
 * navigation methods return false once the control has saved and is done, and true while it keeps
 * handling navigation itself.
 */
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Data;
using MoDel.Data;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Unit = www.ralrador.com.MoDel.Entities.Unit2;
using EventLevel = www.ralrador.com.MoDel.Entities.EventLevel;
using Vehicle = www.ralrador.com.MoDel.Entities.Vehicle2;
using VehicleType = www.ralrador.com.MoDel.Entities.VehicleType;
using FlatCarOverall = www.ralrador.com.MoDel.Entities.FlatCarOverall2;
using FlatCarRegion = www.ralrador.com.MoDel.Entities.FlatCarRegion2;
using FlatCarPart = www.ralrador.com.MoDel.Entities.FlatCarPart2;
using DamageTreeGroup = www.ralrador.com.MoDel.Entities.DamageTreeGroup2;
using DamageItem = www.ralrador.com.MoDel.Entities.DamageItem2;
using FlatCarSelector = www.ralrador.com.MoDel.Entities.FlatCarSelector2;
using FlatCarConfiguration = www.ralrador.com.MoDel.Entities.FlatCarConfiguration2;
using ControlConfigurationBase = www.ralrador.com.MoDel.Entities.ControlConfigurationBase;
using FieldValueBase = www.ralrador.com.MoDel.Entities.FieldValueBase2;
using FieldValue = www.ralrador.com.MoDel.Entities.FieldValue2;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicFlatCar : DynamicControlBase, INavigationControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Image and mask pair currently shown. It is replaced with a new instance by
        /// LoadImageAndMask, never changed in place.
        /// </summary>
        private FlatCarSource _source;
        /// <summary>
        /// Holds HighlightedOverall on the main view and null on any region, as set by
        /// HighlightIncompleteRegions.
        /// </summary>
        private ObservableCollection<int> _highlightedList;
        /// <summary>
        /// Every damage across all regions. On the main view CurrentDamages is this same instance,
        /// not a copy.
        /// </summary>
        private ObservableCollection<DamageRecord> _allDamages = new ObservableCollection<DamageRecord>();
        private NavigationTitles _navigationTitles;
        private ObservableCollection<DamageRecord> _currentDamages;
        private bool _isFlatCarFullyLoaded = false;

        /// <summary>
        /// -1 means the main view; 0 to RegionsCount-1 selects a region. For example, with 3
        /// regions Next walks -1, 0, 1, 2 and then back to -1.
        /// </summary>
        private int _selectedFlatCarIdx = -1;

        private ICommand _clearCommand;
        private string _type;
        private bool _isSkipped;

        private TranslationsLoader _translationsLoader;
        private PhotoHelper _photoHelper;
        private long _flatCarDefinitionId;
        public long _currentFlatCarId;
        private bool _isMandatory;
        private FlatCarSelector _flatCarSelector;
        private bool _areDamagesCopied;
        private bool _allowCopyDamages;
        private List<ListMenuItem> _copyDamagesMenuItems;
        private FlatCarContext _flatCarContext;
        private bool _showCopyDamageFinishDialog;
        /// <summary>
        /// Kept so that a second tap is ignored while this popup is on the stack, and so that Next
        /// can remove it.
        /// </summary>
        private DropdownPickerPopupPage _damageSelectionPage;
        private bool _isFlatCarReadOnly;
        /// <summary>
        /// Passed unchanged into every FlatCarSource built in this class.
        /// </summary>
        private bool _shouldMirror;

        #endregion Fields

        #region Constructors

        public DynamicFlatCar()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Override Properties

        public override bool IsMandatory => _isMandatory;
        public override bool IsEmpty => false;
        public override bool IsExclusive => true;

        #endregion Override Properties

        #region Public Properties

        public bool IsReview { get; set; }
        /// <summary>
        /// IsStart and IsMainRegion test the same condition, cursor below zero, so the main view is
        /// also the start of the sequence.
        /// </summary>
        private bool IsStart => _selectedFlatCarIdx < 0;
        /// <summary>
        /// With 3 regions, IsEnd is true at index 2. On the main view (index -1) it is true only
        /// when there are no regions at all.
        /// </summary>
        private bool IsEnd => _selectedFlatCarIdx >= _flatCarContext.RegionsCount - 1;
        private bool IsMainRegion => IsStart;
        /// <summary>
        /// Incomplete regions are tracked in HighlightedOverall, so a null or empty list means
        /// every region is done. CanFinish depends on this alone.
        /// </summary>
        private bool AreAllRegionsFilled => HighlightedOverall.IsNullOrEmpty();
        private bool CanSkip { get; set; }
        private bool CanFinish => AreAllRegionsFilled;
        private bool IsNavigationNotSequenced { get; set; }
        /// <summary>
        /// Backed by its own field rather than a base value, so the flat car's read-only state is
        /// set independently.
        /// </summary>
        public override bool IsReadOnly { get => _isFlatCarReadOnly; set => SetProperty(ref _isFlatCarReadOnly, value); }
        public FlatCarSource Source { get => _source; set => SetProperty(ref _source, value); }
        public ObservableCollection<int> HighlightedList { get => _highlightedList; set => SetProperty(ref _highlightedList, value); }
        private ObservableCollection<int> HighlightedOverall { get; set; }
        private long[] SectionMarks { get; set; }
        public ObservableCollection<DamageRecord> AllDamages { get => _allDamages; set => SetProperty(ref _allDamages, value); }
        public ObservableCollection<DamageRecord> CurrentDamages { get => _currentDamages; set => SetProperty(ref _currentDamages, value); }
        public NavigationTitles NavigationTitles { get => _navigationTitles; set => SetProperty(ref _navigationTitles, value); }
        /// <summary>
        /// A new Command is created on each read. Parameters that are not a FlatCarTappedInfo are
        /// ignored.
        /// </summary>
        public ICommand FlatCarTappedCommand => new Command(async (obj) =>
        {
            if (obj is FlatCarTappedInfo info)
            {
                await OnFlatCarTapped(info);
            }
        });
        public ICommand InvalidateCommand { get => _clearCommand; set => SetProperty(ref _clearCommand, value); }

        #endregion Public Properties

        #region Override Methods
        /// <summary>
        /// Both helpers come from the editing scope and must be resolved here, because menu
        /// building and AddDamage use them.
        /// </summary>
        protected override Task OnInitialized()
        {
            _translationsLoader = ContextFactory.GetService<TranslationsLoader>(EditingContext.Scope);
            _photoHelper = ContextFactory.GetService<PhotoHelper>(EditingContext.Scope);

            return base.OnInitialized();
        }
        #endregion Override Methods

        #region FlatCar Operations

        /// <summary>
        /// The meaning of a tap depends on the view. On the main view the tapped colour picks a
        /// region; on a region it picks a part of that region.
        /// </summary>
        private async Task OnFlatCarTapped(FlatCarTappedInfo info)
        {
            if (IsMainRegion)
            {
                // The loop does not stop at a match. If several regions share a colour, each is
                // shown in turn and the last one wins.
                for (int i = 0; i < _flatCarContext.RegionsCount; i++)
                {
                    var region = _flatCarContext.FlattenRegions[i];
                    if (region.ColorARGB == info.ColorARGB)
                    {
                        // Marks the jump as out of sequence, so the next Back or Next returns to
                        // the main view instead of stepping to a neighbour.
                        IsNavigationNotSequenced = true;
                        _selectedFlatCarIdx = i;
                        ShowSelectedRegion();
                    }
                }
            }
            else
            {
                // Parts cannot gain damages in review or read-only mode. Region switching on the
                // main view stays allowed.
                if (IsReadOnly || IsReview) return;

                var currentRegion = GetCurrentRegion();

                // A part matches only if it belongs to the current region and has the tapped
                // colour, so equal colours in other regions do not collide.
                var selectedPart = _flatCarContext.FlattenParts.FirstOrDefault(p => p.FlatCarRegionId == currentRegion.Id && p.ColorARGB == info.ColorARGB);

                if (selectedPart is not null)
                {
                    await SelectDamageFromMenu(new FlatCarPartTappedInfo { FlatCarPart = selectedPart, FlatCarInfo = info });
                }
            }
        }

        /// <summary>
        /// Builds the menu tree recursively. A part with sub-parts yields one node per sub-part,
        /// each holding its own subtree. A part without sub-parts yields the damages of the group
        /// found under its Code. With no group it yields an empty list.
        /// </summary>
        private async Task<List<ListMenuItem>> CreateDamagesMenu(FlatCarPart part, ListMenuItem? parent)
        {
            if (part.Parts.IsNotEmpty()) //an area has sub-areas
            {
                var menuItems = new List<ListMenuItem>(); //damage areas
                foreach (var subPart in part.Parts)
                {
                    var title = await _translationsLoader.GetFlatCarTranslation(subPart);
                    var menuItem = new ListMenuItem { Title = title, Tag = subPart, Parent = parent };
                    menuItem.Children = await CreateDamagesMenu(subPart, menuItem);
                    menuItems.Add(menuItem);
                }
                return menuItems;
            }
            else if (_flatCarContext.DamageGroups.TryGetValue(part.Code, out var damageGroup))
            {
                return await CreateDamagesMenu(damageGroup.Damages, parent); //damage groups
            }
            else
            {
                return new List<ListMenuItem>(); //no damages for the selected group
            }
        }

        /// <summary>
        /// Builds one node per damage with its nested damages as children. When the translation is
        /// null or empty, the damage Code is used as the title.
        /// </summary>
        private async Task<List<ListMenuItem>> CreateDamagesMenu(DamageItem[] damages, ListMenuItem? parent)
        {
            var menuList = new List<ListMenuItem>();

            foreach (var damage in damages)
            {
                var translationKey = damage.TranslationKey;
                var title = await _translationsLoader.GetDamageTranslation(translationKey);
                if (string.IsNullOrEmpty(title))
                {
                    title = damage.Code;
                }
                var menuItem = new ListMenuItem { Title = title, Tag = damage, Parent = parent };
                menuItem.Children = await CreateDamagesMenu(damage.Damages, menuItem);
                menuList.Add(menuItem);
            }

            return menuList;
        }
        /// <summary>
        /// Opens the damage picker for the tapped part. Only one picker can be open at a time,
        /// since an open one makes this return at once.
        /// </summary>
        private async Task SelectDamageFromMenu(FlatCarPartTappedInfo info)
        {
            if (PopupNavigation.Instance.PopupStack.Contains(_damageSelectionPage)) return; //the selection popup is already open

            var damages = await CreateDamagesMenu(info.FlatCarPart, null);

            _damageSelectionPage = new DropdownPickerPopupPage(damages, null, true);

            // The subscription is tied to this popup instance. Only a closing result of true
            // removes the page and records the damage; other closes do nothing here.
            MessagingCenterHelper.SubscribeOnce<DropdownPickerViewModel, bool>(this, _damageSelectionPage, nameof(DropdownPickerViewModel.DropdownPickerClosed), async (pSender, result) =>
            {
                if (result)
                {
                    await PopupNavigation.Instance.RemovePageAsync(_damageSelectionPage, true);
                    await OnDamageSelected((ListMenuItem)pSender.SelectedItem, info);
                }
            });

            await PopupNavigation.Instance.PushAsync(_damageSelectionPage, true);
        }

        private async Task OnDamageSelected(ListMenuItem selectedItem, FlatCarPartTappedInfo info)
        {
            // Must run before AddDamage so that the record stores the sub-part chosen in the menu
            // rather than the part that was tapped.
            SetSubPart(selectedItem, info);

            await AddDamage(info, selectedItem.Tag as DamageItem);
        }

        /// <summary>
        /// Walks up the Parent links from the chosen node to the nearest node whose Tag is a
        /// FlatCarPart, and makes that the target part. For example, a damage picked under a
        /// sub-part node replaces the tapped parent part with that sub-part. Tapped parts without
        /// sub-parts are left unchanged, since their menu holds only damage nodes.
        /// </summary>
        private void SetSubPart(ListMenuItem item, FlatCarPartTappedInfo info)
        {
            if (info.FlatCarPart.Parts.Length == 0) return;

            var current = item;

            while (true)
            {
                //when the selected item is not a part of the original tapped part (sub-part), replace
                if (current == null) return;
                if (current.Tag is FlatCarPart)
                {
                    if (info.FlatCarPart.Id != ((FlatCarPart)current.Tag).Id) info.FlatCarPart = (FlatCarPart)current.Tag;

                    return;
                }
                current = current.Parent;
            }
        }

        /// <summary>
        /// Records a damage on the current region. It copies the tap coordinates and the region's
        /// position and size, so the record can be placed again later. It then adds a photo, saves,
        /// refreshes titles and opens the editor.
        /// </summary>
        private async Task AddDamage(FlatCarPartTappedInfo info, DamageItem damagePrototype)
        {
            var part = info.FlatCarPart;
            var currentRegion = GetCurrentRegion();
            // Section marks for the current region are removed only while some regions are still
            // listed as incomplete.
            if (HighlightedOverall.IsNotEmpty())
            {
                RemoveSectionMarks(currentRegion);
            }

            var regionTitle = await _translationsLoader.GetFlatCarTranslation(currentRegion);

            var damageAreaName = await _translationsLoader.GetFlatCarPartPath(part, _flatCarContext.FlattenPartsById);
            var damagePath = await _translationsLoader.GetFullDamagePath(damagePrototype, _flatCarContext.FlattenDamagesById);

            var damage = new DamageRecord
            {
                DamageId = Guid.NewGuid().ToString().ToLower(),
                X = (float)(info.FlatCarInfo.X),
                Y = (float)(info.FlatCarInfo.Y),
                FlatCarRegionId = currentRegion.Id,
                FlatCarPartId = part.Id,
                FlatCarId = _flatCarDefinitionId,
                DamagePrototypeId = damagePrototype.Id,
                RegionX = currentRegion.X,
                RegionY = currentRegion.Y,
                RegionWidth = currentRegion.Width,
                RegionHeight = currentRegion.Height,
                Name = damagePath,
                Detail = damageAreaName,
                RegionTitle = regionTitle
            };

            // AddDamage runs only on a region view, where CurrentDamages is a filtered copy, so
            // the record must be added to both lists.
            AllDamages.Add(damage);

            CurrentDamages.Add(damage);

            // The photo is added before saving. The editor opens only when this call returns a
            // picture record.
            var pictureRecord = await _photoHelper.AddDamagePhoto(damage, EditingContext.VehicleId, true);

            InvalidateSurface();
            await SaveValues(true);
            await UpdateTitles();

            if (pictureRecord is not null)
            {
                FlatCarSource source;
                // A region image is taken from its hash pair when both hashes are set, otherwise
                // from its guid pair. ShowSelectedRegion uses the same rule.
                if (currentRegion.ImageHash is not null && currentRegion.MaskHash is not null) source = new FlatCarSource { ImageSource = currentRegion.ImageHash, MaskSource = currentRegion.MaskHash, ShouldMirror = _shouldMirror };
                else source = new FlatCarSource { ImageSource = currentRegion.ImageGuid, MaskSource = currentRegion.MaskGuid, ShouldMirror = _shouldMirror };
                // The editor is read-only in review, in read-only mode, or when the damage is a
                // copy.
                var page = new DamageEditorPage(damage, source, EditingContext.VehicleId, IsReview || IsReadOnly || damage.IsCopy, EditingContext, true);
                await EditingContext.Navigation.PushAsync(page);
            }
        }
        #endregion FlatCar Operations

        #region Overrides
        /// <summary>
        /// Does nothing, not even the base call, when the configuration is not a flat-car
        /// configuration. Otherwise it loads the definition, then the stored values, then the copy
        /// options, and only then shows the main view.
        /// </summary>
        public async override Task LoadCustomData()
        {
            if (Configuration is not FlatCarConfiguration flatCarConfiguration)
            {
                return;
            }

            _flatCarDefinitionId = flatCarConfiguration.FlatCarDefinitionId;

            await LoadFlatCar(flatCarConfiguration);
            await LoadValues();

            await determineIfCanCopy();

            ShowMainRegion();

            await base.LoadCustomData();
        }

        private async Task UpdateVehicleType(VehicleType currentVehType, DataContext context)
        {
            string vehicleTypeString;
            if (currentVehType == VehicleType.Car)
            {
                vehicleTypeString = "car";
            }
            else
            {
                vehicleTypeString = "van";
            }

            var vehType = _flatCarContext.FlatCarOverall.Type;
            if (string.Equals(vehType, vehicleTypeString, StringComparison.OrdinalIgnoreCase)) return;

            VehicleType newVehicleType;
            if (string.Equals(vehType, "car", StringComparison.OrdinalIgnoreCase))
            {
                newVehicleType = VehicleType.Car;
            }
            else
            {
                newVehicleType = VehicleType.Van;
            }

            var veh = await context.Vehicles.Where(v => v.Id == EditingContext.VehicleId).FirstOrDefaultAsync();

            veh.VehicleType = newVehicleType;

            context.Update(veh);

            MessagingCenterHelper.Send<BroadcastSource, VehicleType>(App.BroadcastSource, "VehicleTypeChanged", newVehicleType);
        }

        /// <summary>
        /// Resets the cursor to -1 so that ShowSelectedRegion takes the main-view branch.
        /// </summary>
        private void ShowMainRegion()
        {
            _selectedFlatCarIdx = -1;
            ShowSelectedRegion();
        }

        /// <summary>
        /// Looks up a fixed table of hash strings and returns a replacement hash for the listed
        /// ones. Several keys share one target. Any other input, including one not in the table, is
        /// returned unchanged. Only the main image's ImageHash and MaskHash pass through here;
        /// hi-res and region hashes do not.
        /// </summary>
        private string TryGetSvgHash(string binaryHash)
        {
            var svgHash = binaryHash switch
            {
                "8bcdf0c3857cd68c95251916e8a23303" => "c84f1dde59fe1a2d5da9a746672c8e3d",
                "276e77714ae7fbbe237bffecf45c3684" => "32862cb03d2d79fce84bbba556161700",
                "de7007f6b83467a36a24e6994612807f" => "3378d82aa9b18bc300ce811478862a1d",
                "ac3cf57a9154a3468cd0ace69c43b189" => "3378d82aa9b18bc300ce811478862a1d",
                "5132cbc2d2a9c704eec9cbc3d578175d" => "6b45673d372b5257a9926bc0919e6450",
                "704ddbbc23d894a3e2f08d898143e898" => "6b45673d372b5257a9926bc0919e6450",
                "7d4daf614c3cfbbe66e44b533eb8809c" => "94ba62a4e2ad511f2235cd6532ecf8bf",
                "6bcecfa9996016bee376f18934d8b299" => "fda4cca345f17506009bfb414fdd3f64",
                "2e2ef4343259949432d1efd7ad986454" => "29c1c4d847e7d96f6380bfe08fdf0475",
                "353f3e5313a39fccb3412e06138fbeff" => "29c1c4d847e7d96f6380bfe08fdf0475",
                "eb782f6d089757db34f1b9f6c7c44ebb" => "15e7224a53aea9f598217d60351be178",
                _ => binaryHash
            };

            return svgHash;
        }

        bool IsInterior(string imageHash)
        {
            var interiorImages = new string[]
            {
                "de7007f6b83467a36a24e6994612807f",
                "ac3cf57a9154a3468cd0ace69c43b189",
                "2e2ef4343259949432d1efd7ad986454",
                "353f3e5313a39fccb3412e06138fbeff"
            };

            return interiorImages.Contains(imageHash);
        }

        /// <summary>
        /// Redraws the view for the current cursor. Titles are updated in the background without
        /// being awaited, so this method returns before they finish.
        /// </summary>
        private void ShowSelectedRegion()
        {
            Task.Run(UpdateTitles);
            // Clearing first and then setting again on the main view makes HighlightedList change
            // even when the list is the same instance.
            HighlightIncompleteRegions(false);
            if (IsMainRegion)
            {
                HighlightIncompleteRegions(true);
                CurrentDamages = AllDamages;
                var mainRegion = _flatCarContext.FlatCarOverall;
                // The main image uses the first complete pair found: hi-res hashes, then the
                // hashes through TryGetSvgHash, then the guids. A pair with one null half is
                // skipped.
                if (mainRegion.HiResImageHash is not null && mainRegion.HiResMaskHash is not null)
                {
                    LoadImageAndMask(mainRegion.HiResImageHash, mainRegion.HiResMaskHash, true, _shouldMirror);
                }
                else if (mainRegion.ImageHash is not null && mainRegion.MaskHash is not null)
                {
                    var imageHash = TryGetSvgHash(mainRegion.ImageHash);
                    var maskHash = TryGetSvgHash(mainRegion.MaskHash);
                    LoadImageAndMask(imageHash, maskHash, true, _shouldMirror);
                }
                else
                {
                    LoadImageAndMask(mainRegion.ImageGuid, mainRegion.MaskGuid, true, _shouldMirror);
                }
            }
            else
            {
                var currentRegion = GetCurrentRegion();

                if (currentRegion.ImageHash is not null && currentRegion.MaskHash is not null)
                {
                    LoadImageAndMask(currentRegion.ImageHash, currentRegion.MaskHash, false, _shouldMirror);
                }
                else
                {
                    LoadImageAndMask(currentRegion.ImageGuid, currentRegion.MaskGuid, false, _shouldMirror);
                }

                // A region shows a new collection filtered by region id, so later additions must
                // go into both lists.
                var damages = AllDamages.Where(d => d.FlatCarRegionId == currentRegion.Id);
                CurrentDamages = new ObservableCollection<DamageRecord>(damages);
            }

            // Scrolls to the top without animation on every region change.
            ScrollableView.ScrollToTop(false);
        }

        /// <summary>
        /// True shows the main view's incomplete-region list; false clears it.
        /// </summary>
        private void HighlightIncompleteRegions(bool highlight)
        {
            if (highlight)
            {
                HighlightedList = HighlightedOverall;
            }
            else
            {
                HighlightedList = null;
            }
        }

        /// <summary>
        /// UseMainCoordinates is true only for the main overview image, never for a region.
        /// </summary>
        private void LoadImageAndMask(string imageSource, string maskSource, bool useMainCoordinates, bool shouldMirror)
        {
            Source = new FlatCarSource { ImageSource = imageSource, MaskSource = maskSource, UseMainCoordinates = useMainCoordinates, ShouldMirror = shouldMirror };
        }


        #region Navigation

        /// <summary>
        /// Always reports no value.
        /// </summary>
        public override Task<FieldValueBase?> GetSelectedValue()
        {
            return Task.FromResult<FieldValueBase?>(null);
        }

        public override void SetValue(FieldValueBase? controlValue, bool fromDataset)
        {
        }

        /// <summary>
        /// Checks run in a fixed order. An out-of-sequence jump first returns to the main view. On
        /// the main view the control saves and returns false to give up navigation. Otherwise it
        /// steps back one region, and from index 0 that lands on the main view.
        /// </summary>
        public async Task<bool> Back()
        {
            var wasNavigationNotSequenced = IsNavigationNotSequenced;
            IsNavigationNotSequenced = false;

            if (wasNavigationNotSequenced)
            {
                ShowMainRegion();
                return true;
            }

            if (IsStart)
            {
                await SaveValues();
                return false;
            }

            _selectedFlatCarIdx--;
            ShowSelectedRegion();

            return true;
        }

        /// <summary>
        /// Closes any open damage picker before moving. An out-of-sequence jump confirms the region
        /// and returns to the main view. Review or read-only mode returns false without saving.
        /// </summary>
        public async Task<bool> Next()
        {
            await PopupNavigation.Instance.SafeRemovePageAsync(_damageSelectionPage, true);
            var wasNavigationNotSequenced = IsNavigationNotSequenced;
            IsNavigationNotSequenced = false;

            if (wasNavigationNotSequenced)
            {
                await ConfirmRegionHasNoDamages();
                ShowMainRegion();
                return true;
            }

            if (IsReview || EditingContext.IsReadOnly)
            {
                return false;
            }

            // On the main view the control finishes only when every region is filled. Otherwise it
            // clears the skipped flag and falls through to enter the first region.
            if (IsMainRegion)
            {
                if (CanFinish)
                {
                    // Extra confirmation appears when the flag is set and there are no damages or
                    // only copied ones. Yes saves and finishes; No stays on the control.
                    if (_showCopyDamageFinishDialog && (AllDamages.IsNullOrEmpty() || AllDamages.All(d => d.IsCopy)))
                    {
                        var confirmationPopupPage = new ConfirmationPopupPage(TextResources.confirmation, TextResources.copy_damages_confirmation)
                        {
                            ConfirmButtonText = TextResources.btn_yes,
                            CancelButtonText = TextResources.btn_no
                        };

                        var confirmationResult = await confirmationPopupPage.ShowPopupWithResult<ConfirmationViewModel, ConfirmationResult>(this);

                        if (confirmationResult.Confirmed)
                        {
                            await SaveValues();
                            return false;
                        }
                        return true;
                    }

                    await SaveValues();
                    return false;
                }
                else
                {
                    _isSkipped = false;
                }
            }
            else
            {
                // Leaving a region in sequence runs the no-damage confirmation before the cursor
                // moves.
                await ConfirmRegionHasNoDamages();
            }

            // After the last region the control returns to the main view rather than finishing, so
            // finishing always takes a Next from the main view.
            if (IsEnd)
            {
                ShowMainRegion();
                return true;
            }

            _selectedFlatCarIdx++;
            ShowSelectedRegion();

            return true;
        }

        /// <summary>
        /// Allowed only on the main view when skipping or finishing is possible. The control is
        /// left only when the user confirms.
        /// </summary>
        public async Task<bool> Skip()
        {
            if (IsMainRegion && (CanSkip || CanFinish))
            {
                var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_skip_vehicle_inspection, String.Format(TextResources.skip_car_inspection, _flatCarSelector.Type))
                {
                    ConfirmButtonText = TextResources.btn_yes,
                    CancelButtonText = TextResources.btn_no
                };

                var confirmationResult = await confirmationPopupPage.ShowPopupWithResult<ConfirmationViewModel, ConfirmationResult>(this);

                if (confirmationResult.Confirmed)
                {
                    // When Skip was allowed only because all regions are filled, the record is
                    // saved as not skipped.
                    _isSkipped = CanSkip;
                    await SaveValues();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Without copy sources, this returns true and shows nothing. Otherwise it returns true as
        /// soon as the picker is pushed; the copy itself runs later in the picker's callback.
        /// </summary>
        public async Task<bool> Copy()
        {
            if (_copyDamagesMenuItems.Count == 0)
            {
                return true;
            }

            var page = new DropdownPickerPopupPage(_copyDamagesMenuItems, null, true);

            MessagingCenterHelper.SubscribeOnce<DropdownPickerViewModel, bool>(this, page, nameof(DropdownPickerViewModel.DropdownPickerClosed), async (pSender, result) =>
            {
                if (result)
                {
                    await PopupNavigation.Instance.RemovePageAsync(page, true);
                    await OnCopyDamagesSelected((ListMenuItem)pSender.SelectedItem);
                }
            });

            await PopupNavigation.Instance.PushAsync(page, true);
            return true;
        }

        /// <summary>
        /// Saves current values before copying from the chosen document. Any exception is logged
        /// and counted as a failure.
        /// </summary>
        private async Task OnCopyDamagesSelected(ListMenuItem selectedItem)
        {
            var isCopiedSuccessfully = false;
            var selectedCopyDamagesItem = (CopyDamagesMenuItem)selectedItem.Tag;
            try
            {
                await SaveValues();
                isCopiedSuccessfully = await CopyDamagesFromDocument(selectedCopyDamagesItem.DocumentId, selectedCopyDamagesItem.FlatCarId, selectedCopyDamagesItem.Title);
            }
            catch (Exception ex)
            {
                isCopiedSuccessfully = false;
                await EventManager.LogException(ex, EventLevel.Error, "CopyDamagesFromDocument() - failed with exception");
            }
            finally
            {
                InvalidateSurface();
                HighlightIncompleteRegions(false);
                HighlightIncompleteRegions(true);
                CurrentDamages = AllDamages;
                await UpdateTitles();
            }

            // On failure, a single-button error popup is shown after the refresh.
            if (!isCopiedSuccessfully)
            {
                var page = new ConfirmationPopupPage(TextResources.error, TextResources.error_copy_damages)
                {
                    ConfirmButtonText = TextResources.ok_upper,
                    IsCancelButtonVisible = false
                };

                await page.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this);
            }
        }
        #endregion Navigation
        #endregion Overrides
    }
}
