/*
 * Renders a section's form controls into dynamic controls, sharing one FormControlRenderer and
 * running every control's setup concurrently; the results keep the input order because
 * Task.WhenAll returns them in task order.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.UI.DynamicControls;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataForms.Renderers
{
    public class ControlSequenceRenderer
    {
        private readonly EditingContext _editingContext;
        private readonly string _formName;

        public ControlSequenceRenderer(EditingContext editingContext, string formName)
        {
            _editingContext = editingContext;
            _formName = formName;
        }

        public async Task<List<IDynamicControl>> Render(IEnumerable<FormControl2> controls, 
            string sectionName,
            System.Action<object, FocusEventArgs, IDynamicControl> unfocusedEvent)
        {
            var renderer = new FormControlRenderer(_editingContext);
            var tasks = new List<Task<IDynamicControl>>();

            foreach (var formControl in controls)
            {
                var task = RenderControlAsync(renderer, formControl, sectionName, unfocusedEvent);
                tasks.Add(task);
            }

            // If any control fails to render or initialise, awaiting WhenAll throws and no list is
            // returned.
            IDynamicControl[] taskResults = await Task.WhenAll(tasks);
            return new List<IDynamicControl>(taskResults);
        }

        /// <summary>
        /// Each control is created, given a key built from the form, section and control name when
        /// it has one, switched to read-only if the document is read-only, initialised, and then
        /// given the unfocus handler. Read-only is set before Init runs.
        /// </summary>
        private async Task<IDynamicControl> RenderControlAsync(FormControlRenderer renderer, FormControl2 formControl, string sectionName,
            System.Action<object, FocusEventArgs, IDynamicControl> unfocusedEvent)
        {
            IDynamicControl dynamicControl = await renderer.RenderControl(formControl);
            if (dynamicControl is IHasControlKey hasControlKey)
            {
                hasControlKey.ControlKey =
                    FormsHelper.GetControlKey(_formName, sectionName, dynamicControl.Name);
            }

            if (_editingContext.IsReadOnly)
            {
                dynamicControl = renderer.MakeReadOnly(dynamicControl);
            }

            await dynamicControl.Init();

            dynamicControl.SetUnfocusedEvent(unfocusedEvent);

            return dynamicControl;
        }
    }
}
