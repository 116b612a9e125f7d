/*
 * Supports flat car form sections and the vehicle type selector: it finds a section's flat car
 * control, fetches a selector group by name, stores that group's first selector type in the
 * document, and decides whether the selector step can be skipped. Document reads and writes go
 * through EditingContext, while selector groups come straight from the DataContext.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.DataForms;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Shared.Extensions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Data
{
    public class FlatCarHelper
    {
        private readonly DataContext _context;


        public FlatCarHelper(DataContext context)
        {
            _context = context;
        }




        public FormControl2 GetFlatCarControl(FormSection2 section)
        {
            // Only a section with exactly one control qualifies; when Controls is null, the length
            // compares as null, so the method returns null.
            if (section.Controls?.Length == 1)
            {
                var control = section.Controls.First();
                if (control.Type == FormControlType.FlatCar)
                {
                    return control;
                }
            }
            return null;
        }


        public async Task<FlatCarSelectorGroup> GetFlatCarSelectorGroup(FlatCarConfiguration2 config)
        {
            // Yields null when no group has the configured selector name.
            return await _context.FlatCarSelectorGroups
                .Where(e => e.SelectorName == config.Selector)
                .FirstOrDefaultAsync();
        }


        public async Task SaveVehicleTypeSelector(FlatCarSelectorGroup flatCarSelectorGroup, EditingContext editingContext)
        {
            var document = await editingContext.GetDocument();
            document["VehicleTypeSelector"] = new StringFieldValue2
            {
                Value = flatCarSelectorGroup.Selectors.First().Type
            };
            await editingContext.SaveDocument(document, false);
        }


        /// <summary>
        /// Returns true for a read-only context, and false when no selector has been saved yet.
        /// Otherwise it returns true once any flat car is skipped, has damages, or has a nonzero
        /// section mark, and false if none does.
        /// </summary>
        public async Task<bool> ShouldSkipSelector(EditingContext editingContext)
        {
            if (editingContext.IsReadOnly)
                return true;

            var document = await editingContext.GetDocument();

            var savedSelectorField = document["VehicleTypeSelector"];
            if (savedSelectorField is null)
                return false;


            foreach (var flatCar in document.FlatCars)
            {
                if (flatCar.IsSkipped || flatCar.Damages.IsNotEmpty())
                    return true;

                if (flatCar.SectionMarks?.Length > 0)
                    foreach (var sectionMark in flatCar.SectionMarks)
                        if (sectionMark != 0)
                            return true;
            }

            return false;
        }
    }
}
