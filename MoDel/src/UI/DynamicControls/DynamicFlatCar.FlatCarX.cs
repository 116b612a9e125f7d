/*
 * Works out which flat-car diagrams apply to a vehicle, handles navigation taps from copy-damages
 * and list menu items, and reacts to document changes by queuing the first flat-car region's
 * damage for display. OnNavigateToItem calls GetSupportedFlatCarIds to decide whether the full
 * list menu is loaded. The synchronous InitializeFlatCarX overload sets EditingContext, which
 * every other method here reads. OnDocumentModelChanged and OnNavigateToItem share _isSkipped,
 * ShowModificationQueue and SetFlatCarContext. OnDocumentModelChanged keeps out re-entrant runs
 * with _processInProcess.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Database;
using MoDel.DataLayer.Entities;
using MoDel.Models;
using MoDel.UI.Menus;
using MtMobileGlobal.Data;
using MoDel.Models.Data;
using P42.Utils;
using www.ralrador.com.MoDel.API;
using www.ralrador.com.MoDel.API.Entities;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Formatting = Newtonsoft.Json.Formatting;
using XF.Material.Forms.UI.Dialogs.Configurations;
using NavigationMenu = MoDel.UI.Menus.NavigationMenu;

namespace MoDel.UI.DynamicControls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DynamicFlatCar : DynamicControlBase, INavigationControl, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Only yields once through Task.Delay and does no other setup.
		/// </summary>
		public async Task InitializeFlatCarX()
		{
			await Task.Delay(1);
		}

		private bool _isFlatCarFullyLoaded;

		/// <summary>
		/// Returns flat-car ids gathered from saved form results. Ids are added only when the
		/// context is not for the user's own vehicle, so otherwise the list comes back empty.
		/// </summary>
		async Task<List<long>> GetSupportedFlatCarIds()
		{
			var edit = await EditingContext.GetDocument();

			List<long> supportedFlatCarIds = new List<long>();
			var context = MoDel.Data.ContextFactory.GetDataContext(EditingContext.Scope);
			// Distinct flat-car ids of damage pictures that have one of four actions, a positive
			// sum of optional ids, or non-empty concatenated multi-option strings.
			var dataSupportedFlatCarIds =
				await context.DamagePicture2s
				             .AsNoTracking()
				             .Where(dp => dp.Action == "Damage" ||
				                          dp.Action == "Repair" ||
				                          dp.Action == "Replace" ||
				                          dp.Action == "Pinstripe" || 
				                          (dp.OptionalDamageId + dp.OptionalRepairId + dp.OptionalReplaceId + dp.OptionalPinstripeId) > 0 ||
				                          (dp.MultiOptionalDamagesString +
				                           dp.MultiOptionalRepairsString +
				                           dp.MultiOptionalReplacesString +
				                           dp.MultiOptionalPinstripesString
				                          ).Length > 0
				             )
				             .Select(dp => dp.FlatCarId)
				             .Distinct()
				             .ToListAsync();

			if (!EditingContext.IsMyVehicle)
			{
				// Any exception ends the loop silently, and the ids collected before it are still
				// returned.
				try
				{
					var myVehiclesFormResult = EditingContext.GetMyResult();
					foreach (var formResult in myVehiclesFormResult)
					{
						if (string.IsNullOrEmpty(formResult.ResultDataJson))
							continue;

						var rerJson = formResult.ResultDataJson;

						List<SilverDamage> rerDamages = string.IsNullOrEmpty(rerJson) ? null :
							JsonConvert.DeserializeObject<List<SilverDamage>>(rerJson);
						// A result whose JSON gives no damages adds nothing.
						if (rerDamages is null || rerDamages.Count <= 0)
						{
							continue;
						}

						if (!EditingContext.CopyDamages)     //### means a donor vehicle was indicated.  So we must make sure
						{								 //### a donor has actually been selected
							// Loads the damages against the donor's identifier only when the donor
							// has a damage tree. The continue skips the current-vehicle path for
							// this result, and without such a donor control falls through to it.
							if (EditingContext.DonorVehicle?.HasDamageTree ?? false)
							{
								var donorDamages = EditingContext.DonorVehicle.Damages;

								var initialDamages = DataLoader.LoadDamageReportElements(EditingContext.DonorVehicle.VehicleIdentifier,
									rerDamages,
									EditingContext.Scope.GetDataContext());

								var fcr = await edit.GetFlatCarRegions(initialDamages, false);
								// Only regions that have at least one picture count, and just the
								// first one's id is taken.
								var fcrs = fcr.Where(r => r.FlatCarPictures.Count > 0).ToArray();
								if (fcrs.Length > 0)
								{
									supportedFlatCarIds.SafeAdd(fcrs[0].FlatCarId);
								}
								continue;
							}
						}

						var damages = DataLoader.LoadDamageReportElements(EditingContext.VehicleId, rerDamages, context);

						var flatCarRegions = await edit.GetFlatCarRegions(damages, false);
						var flatCarRegion = flatCarRegions?.Where(r => r.FlatCarPictures.Count > 0).ToArray();
						// The null test on flatCarRegions comes first, so a null region list never
						// reaches the Length read on the filtered array.
						if (flatCarRegions is null || flatCarRegion.Length <= 0)
						{
							continue;
						}
						supportedFlatCarIds.SafeAdd(flatCarRegion[0].FlatCarId);
					}
				}
				catch (Exception exception)
				{
				}
			}

			return supportedFlatCarIds;
		}

		/// <summary>
		/// Handles two item kinds: copy-damages items import one damage from a donor form, and list
		/// items open a navigation menu.
		/// </summary>
		protected override async void OnNavigateToItem(object sender, DynamicListItem dy)
		{
			try
			{
				var currentDocumentId = await EditingContext.GetCurrentDocumentId();
				if (dy is CopyDamagesMenuItem copyDamagesMenuItem)
				{
					var donorForm = await PopUpMenu.SelectDonorForm(sender,
						copyDamagesMenuItem.Menu.Name,
						EditingContext);

					// Matches only a non-null donor form with a positive Id.
					if (donorForm is {Id: > 0})
					{
						// FirstAsync throws when no result row matches, and the outer catch ends
						// the handler.
						var resultDataJson = await EditingContext.Scope.GetDataContext()
						                                         .FormResults
						                                         .Where(result => result.Id == 
						                                                          donorForm
							                                          .DonorFormResultId)
						                                         .Select(result =>
							                                                 result.ResultDataJson)
						                                         .FirstAsync();

						if (!string.IsNullOrEmpty(resultDataJson))
						{
							// Picks the donor damage whose KeyPath equals the menu item's key
							// path.
							var sd = VehicleInspectionResults
								.GetSilverDamages(resultDataJson)
								.FirstOrDefault(x => x.KeyPath == copyDamagesMenuItem.KeyPath);

							if (sd != null)
							{
								// The copy is re-targeted to the current vehicle, with the tree id
								// and access path for its selected mode and a reference built from
								// the current vehicle id.
								var newSD = new SilverDamage(sd)
								{
									DamageTreeId = this.VehicleDamage
									                   .GetDamageTreeId(sd.SelectedMode),
									AccessPath = VehicleDamage
										.GetAccessPath(sd.SelectedMode),
									ReferenceIdentifier =
										VehicleIdentifier.FromUID(EditingContext
										                          .VehicleId.ToGuid())
								};

								var dd = VehicleDamage.GetDamageDamage(newSD, null);
								if (dd != null)
								{
									var dr = dd.ToDamageReportElement(true);
									// Clears the skip flag before the damage is queued, and the
									// flat-car context is refreshed only after the enqueue
									// completes.
									_isSkipped = false;
									await ShowModificationQueue.Enqueue(() =>
										AcceptModifiedDamage(dr));
									await SetFlatCarContext();
								}
							}
						}
					}

					return;
				}

				ListMenuItem listMenu;
				if (dy is ListMenuItem lmi)
				{
					List<ListMenuItem> items = new List<ListMenuItem>();
					var svm = EditingContext.GetSelectedVehicleMode();

					var names = await GetSupportedFlatCarIds();

					// Loads the full list when no ids are supported, the include-all-pictures
					// setting is on, or the mode is reviewing or adding/removing damage. For
					// example, two supported ids, the setting off and another mode leave items
					// empty, so an empty wrapper menu is built.
					if (names.Count <= 0 || await SystemPersistentPropertyValue
					                              .GetIsIncludeAllPictures() ||
					    svm == SelectedVehicleMode.ReviewingDamageOnly ||
					    svm == SelectedVehicleMode.AddingRemovingDamage)
					{
						items = await GetListMenuItems();
					}


					// A single item is used directly; any other count is wrapped in a new
					// ListMenuItem.
					if (items?.Count == 1)
					{
						listMenu = items.FirstOrDefault();
					}
					else
					{
						listMenu = new ListMenuItem();
						listMenu.Members.AddRange(items);
					}

					if (listMenu == null)
						return;

					var CurrentControl = this;

					await listMenu.Scope(async scope =>
					{
						var dc = EditingContext.Scope.GetDataContext();
						// Takes the lowest-FormIndex non-return setting for this vehicle and form
						// type with a positive template id, or the default value when none exists.
						var templateId = await dc.FormSettings
						                         .Where(s =>
							                                s.VehicleUid == EditingContext.VehicleId.ToGuid() &&
							                                s.FormTypeName == EditingContext.FormTypeName &&
							                                !s.ReturnForm &&
							                                s.TemplateId > 0)
						                         .OrderBy(s => s.FormIndex)
						                         .Select(s => s.TemplateId)
						                         .FirstOrDefaultAsync();


						var menu = new NavigationMenu(listMenu, true, templateId);

						await AppNavigation.PushContextMenuPlusPage(menu, CurrentControl, EditingContext);
					});



					return;
				}
			}
			catch (Exception exception)
			{
			}
		}

		DynamicListItem prevSelectedItem;
		/// <summary>
		/// The flag makes overlapping change events return at once while one is still being
		/// handled.
		/// </summary>
		async void OnDocumentModelChanged(object sender, DocumentModelChangeEventArgs args)
		{
			if (_processInProcess)
				return;

			try
			{
				_processInProcess = true;
				var docmodelStr = await EditingContext.GetDocument();

				var justSelectedItem = FlatCarPartStack.Children.FirstOrDefault(c => c.IsSelected);
				var dli = prevSelectedItem as DynamicListItem;
				var dli2 = justSelectedItem as DynamicListItem;

				// Needs both a previous selection and a selected child that is a DynamicListItem.
				if (dli is null || dli2 is null)
					return;

				var val = docmodelStr["FlatCarSwitch"];

				// Goes on only when the FlatCarSwitch field holds "true" or the changed access
				// path matches the previous selection's after trimming.
				if (!((val != null && val is StringFieldValue2 sfv && sfv == "true") ||
				      args.AccessPath.Trim() == dli.AccessPath.Trim()))
				{
					return;
				}

				await UpdateFlatCarContextX();

				var flatCarRegions =
					docmodelStr["VehicleFlatCar"] as FlatCarRegionsFieldValue2;

				if (flatCarRegions != null)
				{
					var fcrs = flatCarRegions.Value;
					if (fcrs.Length > 0)
					{
						var dr = await VehicleDamage.GetDamageReportElement(fcrs[0], true);
						_isSkipped = false;
						await ShowModificationQueue.Enqueue(() => AcceptModifiedDamage(dr));
						await SetFlatCarContext();

						// After queuing, it simulates choosing the modify-damage item in the
						// summary and then clears the previous selection.
						var item = MainSummaryStackLayout.Children.FirstOrDefault(s =>
							s is ModifyDamageMenuItem);
						if (item != null)
						{
							OnItemChosen(item, EventArgs.Empty);
							prevSelectedItem = null;
						}
					}
				}
			}
			catch (Exception exception)
			{
			}
			finally
			{
				// Runs on early returns and exceptions too, so later events are not blocked.
				_processInProcess = false;
			}
		}

		/// <summary>
		/// Sets EditingContext before anything else. The copy-damages flag comes from the vehicle's
		/// form settings when it has any, otherwise from the request, and stays unchanged when
		/// vehicle is null.
		/// </summary>
		public void InitializeFlatCarX(EditingContext.IContext editingContext,
		                               Guid vehicleUid, Vehicle vehicle,
		                               string flatCarSelectorName,
		                               FlatCarDocumentRequest flatCarDocumentRequest)
		{
			EditingContext = editingContext;

			if (vehicle != null)
				_allowCopyDamages = vehicle.HasFormSettings
					? vehicle.CopyDamages
					: flatCarDocumentRequest.AllowCopyDamages;

			if (!string.IsNullOrEmpty(flatCarSelectorName) && !(vehicleUid.IsEmpty()))
			{
				// Runs the async selector lookup on the thread pool and blocks for its result, so
				// a failure surfaces here as an AggregateException.
				var additionalFlatCarTypes = Task.Run(async () =>
					await GetFlatCarSelectors(vehicleUid,
						flatCarSelectorName,
						flatCarDocumentRequest.DocumentId)).Result;

				// The first selector supplies type and definition id, and its flat-car id is used
				// only when none is already set above zero.
				if (additionalFlatCarTypes?.FirstOrDefault() is { } selector)
				{
					_flatCarSelector = selector;
					Type = selector.Type;
					FlatCarDefinitionId = selector.FlatCarDefinitionId;
					if (_flatCarId <= 0)
						_flatCarId = selector?.FlatCarId ?? 0;
				}
			}

			// With no type from a selector, the type defaults to "car".
			if (string.IsNullOrEmpty(_type))
				_type = "car";

			_isSkipped = false;
		}

		/// <summary>
		/// Forwards only isVin to the single-argument overload.
		/// </summary>
		public async Task UpdateFlatCarContextX(bool checkUniqueId, bool isVin)
		{
			await UpdateFlatCarContextX(isVin);
		}

		FlatCarRegionsFieldValue2 flatCarRegionsFieldValue2;
	}
}
