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

        /// <summary>
        /// Picks the flat car to show and loads it. A selector named by the configuration wins:
        /// the selector group stored for the vehicle gives the selector whose type matches the
        /// document's "VehicleTypeSelector" value, or else its first selector. Without one, the
        /// configured flat car is used, and the type defaults to "car". Per-vehicle form settings
        /// decide whether damages may be copied, over the configuration. The regions' colours
        /// become the incomplete highlights and the section marks start empty. Left-hand drive
        /// vehicles are drawn mirrored.
        /// </summary>
        private async Task LoadFlatCar(FlatCarConfiguration2 flatCarConfiguration)
        {
            _isFlatCarFullyLoaded = false;
            IsReview = flatCarConfiguration.IsReview;
            var dc = EditingContext.Scope.GetDataContext();

            var vehicle = await dc.Vehicles.Where(v => v.Id == EditingContext.VehicleId)
                                  .Select(v => new
                                  {
                                      v.HasFormSettings,
                                      v.CopyDamages,
                                      v.UniqueId,
                                      v.VehicleType,
                                      v.DamageTreeId
                                  })
                                  .FirstOrDefaultAsync();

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
                                            .Where(s => s.VehicleUid == vehicleUid && s.SelectorName == selectorName)
                                            .FirstOrDefaultAsync();
                if (selectorGroup?.Selectors != null && selectorGroup.Selectors.Length > 0)
                {
                    var document = await EditingContext.GetDocument();
                    FlatCarSelector2 selectedSelector = null;
                    if (document["VehicleTypeSelector"] is StringFieldValue2 typeSelector)
                    {
                        selectedSelector = selectorGroup.Selectors.FirstOrDefault(s => s.Type == typeSelector.Value);
                        flatCarId = selectedSelector?.FlatCarId ?? 0;
                    }

                    if (flatCarId <= 0)
                    {
                        selectedSelector = selectorGroup.Selectors.First();
                        flatCarId = selectedSelector.FlatCarId;
                    }

                    _type = selectedSelector.Type;
                    _flatCarDefinitionId = selectedSelector.FlatCarDefinitionId;
                    _flatCarSelector = selectedSelector;
                }
            }

            if (flatCarId <= 0)
                flatCarId = flatCarConfiguration.FlatCarId;

            if (string.IsNullOrEmpty(_type))
                _type = "car";

            _isSkipped = false;

            _flatCarContext = new FlatCarContext(dc, flatCarId, vehicle.DamageTreeId);
            // The driver side must be known before the mirroring flag is set below.
            await _flatCarContext.LoadIsRightSideData(EditingContext.VehicleId);
            await _flatCarContext.LoadFlatCar(regions => _ = UpdateData(regions));
            _isFlatCarFullyLoaded = true;

            _currentFlatCarId = flatCarId;
            _shouldMirror = !_flatCarContext.IsRightSideDriverCar;
            await UpdateVehicleType(vehicle.VehicleType, dc);
        }
    }
}
