/*
 * Loads the flat-car setup for the vehicle being edited. It reads a few vehicle settings, picks
 * the flat car id (from a named selector group when the configuration names one, else from the
 * configuration), then builds a FlatCarContext and loads its right-side data and its flat car.
 * _isFlatCarFullyLoaded is false from the start until both loads finish, and _shouldMirror is read
 * from the context only after them.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;
using MoDel.UI.Controls;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.UI.DynamicControls
{
	public partial class DynamicFlatCar
	{
		/// <summary>
		/// The control itself; the damage cells bind their commands to it.
		/// </summary>
		private DynamicFlatCar RootContext;

		/// <summary>
		/// The damages list, whose header is the flat-car picture.
		/// </summary>
		private AutoSizedListView ScrollableView;

		public async Task LoadFlatCar(FlatCarConfiguration2 flatCarConfiguration)
		{
			_isFlatCarFullyLoaded = false;
			IsReview = flatCarConfiguration.IsReview;
			var dc = this.EditingContext.Scope.GetDataContext();

			long? damageTreeId = null;
			// Projects only the needed columns instead of loading the whole vehicle row.
			var vehicle = await dc.Vehicles.Where(v => v.Id == EditingContext.VehicleId)
			                      .Select(v => new
			                                   {
				                                   v.VehicleSource,
				                                   v.HasFormSettings,
				                                   v.CopyDamages,
				                                   v.UniqueId,
				                                   v.VehicleType,
				                                   v.DamageTreeId
			                                   })
			                      .FirstOrDefaultAsync();
			damageTreeId = vehicle.DamageTreeId;
			// The vehicle's own CopyDamages wins when it has form settings; otherwise the
			// configuration's AllowCopyDamages applies.
			_allowCopyDamages = vehicle.HasFormSettings
				? vehicle.CopyDamages
				: flatCarConfiguration.AllowCopyDamages;

			var selectorName = flatCarConfiguration.Selector;

			var flatCarId = 0L;
			if (!string.IsNullOrEmpty(selectorName))
			{
				var vehicleUid = vehicle.UniqueId;
				var selectorGroup = await dc.FlatCarSelectorGroups
				                  .AsNoTracking()
				                  .Where(s =>
					                         s.VehicleUid == vehicleUid &&
					                         s.SelectorName == selectorName)
				                  .FirstOrDefaultAsync();
				var selectors = selectorGroup?.Selectors;
				if(selectors != null){
					var selector = selectors?.FirstOrDefault();
					if (selector != null)
					{
						var document = await EditingContext.GetDocument();
						var vehicleTypeSelector = document["VehicleTypeSelector"];
						FlatCarSelector2 selectedSelector = null;
						// When the document's VehicleTypeSelector field holds a string, the
						// selector with the same Type supplies the id; a value of "truck" picks
						// the selector whose Type is "truck", and no match leaves the id at 0.
						if (vehicleTypeSelector is StringFieldValue2 typeSelector)
						{
							selectedSelector = selectorGroup.Selectors
							                 .FirstOrDefault(s => s.Type == typeSelector.Value);
							flatCarId = selectedSelector?.FlatCarId ?? 0;
						}

						// Falls back to the group's first selector when no type matched or the
						// matched selector had an id of 0 or less.
						if (flatCarId <= 0)
						{
							selectedSelector = selectorGroup.Selectors
							                 .First();
							flatCarId = selectedSelector.FlatCarId;
						}

						// _type and _flatCarDefinitionId come from whichever selector was chosen
						// above.
						if (selectedSelector != null)
						{
							this._type = selectedSelector.Type;
							this._flatCarDefinitionId = selectedSelector.FlatCarDefinitionId;
						}
						_flatCarSelector = selectedSelector;
					}
				}
			}

			// Without a usable selector id, the configuration's FlatCarId is used.
			if (flatCarId <= 0)
				flatCarId = flatCarConfiguration.FlatCarId;

			// "car" is the type whenever no selector set one.
			if (string.IsNullOrEmpty(_type))
				_type = "car";

			_isSkipped = false;

			_flatCarContext = new FlatCarContext(dc, flatCarId, damageTreeId);
			await _flatCarContext.LoadIsRightSideData(EditingContext.VehicleId);
			// The callback discards the task returned by UpdateData, so region updates are not
			// awaited here.
			await _flatCarContext.LoadFlatCar(regions => _ = UpdateData(regions));
			_isFlatCarFullyLoaded = true;

			_currentFlatCarId = flatCarId;
			// Mirroring is on only when the context reports the driver is not on the right side.
			_shouldMirror = !_flatCarContext.IsRightSideDriverCar;
			await UpdateVehicleType(vehicle.VehicleType, dc);
		}
	}
}
