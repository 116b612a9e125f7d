/*
 * Supplies the handler that control events fall back to; its Clean action clears document data and
 * form controls whose keys end with a given parameter name.
 */
using System.Collections.Generic;
using MoDel.DataLayer.Entities;
using MoDel.Helpers;
using MoDel.Shared.Extensions;
using System.Linq;
using System.Threading.Tasks;
using MoDel.UI.DynamicControls;

namespace MoDel.DataForms
{
    public class DefaultEventHandler
    {
        /// <summary>
        /// Returns false with no changes when no parameters are given; otherwise clears matching
        /// data and controls, broadcasts the changed titles and returns true.
        /// </summary>
        public async Task<bool> Clean(IDynamicControl control, EditingContext context, string[] parameters, List<IDynamicControl> controls)
        {
            var fieldsChanged = new List<string>();
            var document = await context.GetDocument();

            if (parameters.IsNullOrEmpty()) return false;
                
            foreach (var param in parameters) // Remove data value from dataSet
            {
                var entry = document.DataSet
                    .Where(e => e.Key.EndsWith($".{param}"))
                    .FirstOrDefault();
                
                // Only the first matching entry is cleared; when none matches, entry is the
                // default pair, its Value is null and nothing is written.
                if (entry.Value != null) document.DataSet[entry.Key] = null;

                foreach (var dynamicControl in controls)
                {
                    // Every control in the list must implement IHasControlKey, or this cast
                    // throws.
                    if (((IHasControlKey)dynamicControl).ControlKey.EndsWith($".{param}"))
                    {
                        if (dynamicControl is IPreviousValue prevValControl)
                        {
                            // Records the current selection before it is cleared.
                            prevValControl.PreviousValue = await dynamicControl.GetSelectedValue();
                        }

                        if (!dynamicControl.IsEmpty)
                        {
                            fieldsChanged.Add(dynamicControl.Title);
                            dynamicControl.SetValue(null, false);
                        }
                    }
                }
            }

            if (fieldsChanged.Any())
            {
                MessagingCenterHelper.Send(App.BroadcastSource, "FieldsChanged", fieldsChanged);
            }
            
            return true;
        }
    }
}
