/*
 * Builds and drives a multi-section data-entry form: Render turns each section's control
 * definitions into dynamic controls and keeps a section-to-controls list, which Load, Save,
 * Validate and PrepareControls then walk in section order. EnsureLoaded sets the call order:
 * render once, refresh linked values and custom data, then load values once. ValidateAndSave
 * checks the controls before writing their values into the document held by the editing context.
 * When a control loses focus, its OnFocus-scope events run: a handler type and method are looked
 * up by name through reflection, and the document is saved afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MoDel.Data;
using MoDel.DataLayer.Entities;
using MoDel.DataForms.Renderers;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.UI.DynamicControls;
using MoDel.ViewModels;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using MoDel.Shared.Extensions;

namespace MoDel.DataForms
{
    //==========================================================
    //==========================================================
    public class DataFormPageModel : BindableViewModelBase
    {
        /// <summary>
        /// Event scope matched, ignoring case, against each control event's Scope when a control
        /// loses focus.
        /// </summary>
        private static String _scopeOnFocus = "OnFocus";
        protected readonly EditingContext _editingContext;
        private readonly ControlSequenceRenderer _renderer;
        private readonly DataFormLoader _loader;
        
        /// <summary>
        /// Pairs each section with its rendered controls in section order, so iteration follows
        /// Sections. Render rebuilds it; Load, Save, Validate and PrepareControls only read it and
        /// find nothing until Render has run.
        /// </summary>
        protected readonly List<KeyValuePair<FormSection2, List<IDynamicControl>>> _sectionControlsMap;

        public String Title { get; set; }
        public bool AreNotesEnabled { get; set; }

        public List<FormSection2> Sections { get; set; }

        public List<IDynamicControl> Controls { get; set; }

        public bool IsRendered { get; set; }

        private bool _isLoaded;

        public bool IsLoaded
        {
            get => _isLoaded;
            // Raises change notification so bound views can react when loading completes or when
            // Render resets it.
            set => SetProperty(ref _isLoaded, value, onChanged: null, nameof(IsLoaded));
        }
        private IDynamicControl _invalidControl;

        public IDynamicControl InvalidControl
        {
            get => _invalidControl;
            // Holds the control that failed the latest Validate; set back to null at the start of
            // each validation.
            set => SetProperty(ref _invalidControl, value, null, nameof(InvalidControl));
        }

        //==========================================================
        //==========================================================
        public DataFormPageModel(List<FormSection2> sections, ControlSequenceRenderer renderer, DataFormLoader loader, EditingContext editingContext)
        {
            _renderer = renderer;
            _loader = loader;
            _editingContext = editingContext;
            _sectionControlsMap = new List<KeyValuePair<FormSection2, List<IDynamicControl>>>();
            
            Sections = sections;

            // Title and notes flag come from the first section only; First throws if the section
            // list is empty.
            var firstSection = Sections.First();
            Title = firstSection.Title;
            AreNotesEnabled = firstSection.NotesEnabled;
        }

        //==========================================================
        //==========================================================
        public virtual async Task Render()
        {
            var allControls = new List<IDynamicControl>();
            // Clearing stops a repeated Render from appending a second copy of every section.
            _sectionControlsMap.Clear();

            foreach (var s in Sections)
            {
                List<IDynamicControl> controls;

                // A section with this name becomes a single flat car selector built from its first
                // control's configuration, bypassing the renderer; the cast throws if that
                // configuration is another type.
                if (s.Name.Equals("VehicleTypeSelector"))
                {
                    var controlConfig = (FlatCarConfiguration2) s.Controls.First().Configuration;
                    var flatCarSelectorGroup = await ContextFactory.GetService<FlatCarHelper>(_editingContext.Scope).GetFlatCarSelectorGroup(controlConfig);
                    var flatCarSelector = new DynamicFlatCarSelector(flatCarSelectorGroup);
                    await flatCarSelector.Init();

                    controls = new List<IDynamicControl>() { flatCarSelector };
                }
                else
                {
                    // The renderer builds the controls and wires DynamicControlUnfocused, so a
                    // control losing focus triggers its configured events.
                    controls = await _renderer.Render(s.Controls, s.Name, DynamicControlUnfocused);
                }
                
                allControls.AddRange(controls);
                _sectionControlsMap.Add(new KeyValuePair<FormSection2, List<IDynamicControl>>(s, controls));
            }

            if (ShouldAddAgentNote())
            {
                var agentNotes = await CreateAgentNote();
                // The agent note joins the last section's list, so Load, Save and Validate handle
                // it under that section's name.
                _sectionControlsMap.Last().Value.Add(agentNotes);
                allControls.Add(agentNotes);
            }

            Controls = allControls;
            IsRendered = true;
            // New controls hold no loaded values yet, so IsLoaded is reset to make the next
            // EnsureLoaded call Load.
            IsLoaded = false;
        }

        //==========================================================
        //==========================================================
        public virtual async Task Load()
        {
            // Loads values section by section, passing the section name along with that section's
            // controls.
            foreach (var sc in _sectionControlsMap)
            {
                await _loader.Load(sc.Value, sc.Key.Name);
            }

            IsLoaded = true;
        }

        //==========================================================
        //==========================================================
        public async Task Save()
        {
            // A read-only context never writes, even when Save is called directly.
            if (_editingContext.IsReadOnly)
            {
                return;
            }
            
            // Fetches the document once, lets the loader copy every section's control values into
            // it, then saves it in a single call.
            var document = await _editingContext.GetDocument();
            
            foreach (var sc in _sectionControlsMap)
            {
                await _loader.UpdateControlValues(document, sc.Value, sc.Key.Name);
            }

            await _editingContext.SaveDocument(document);
        }

        public async Task EnsureRendered()
        {
            if (!IsRendered)
            {
                await Render();
            }
        }

        public async Task EnsureLoaded()
        {
            // PrepareControls runs on every call, even when already loaded, so linked values and
            // custom data are refreshed each time.
            await EnsureRendered();
            await PrepareControls();
            
            if (!IsLoaded)
            {
                await Load();
            }
        }

        /// <summary>
        /// Returns null both after saving and when the context is read-only; a non-null string is
        /// the first validation error, and nothing is saved.
        /// </summary>
        public async Task<string> ValidateAndSave()
        {
            if (_editingContext.IsReadOnly)
            {
                return null;
            }
            
            var error = Validate();
            if (error != null)
            {
                return error;
            }

            await Save();

            return null;
        }

        /// <summary>
        /// Stops at the first failing control in section order. Controls after it keep whatever
        /// error they showed before. For example, if a control's own check passes but it is
        /// mandatory and empty, the mandatory-field message is returned.
        /// </summary>
        public string Validate()
        {
            InvalidControl = null;
            
            foreach (var section in _sectionControlsMap)
            {
                    foreach (var control in section.Value)
                {
                        
                    // The control's own validation runs before the mandatory check, so its message
                    // wins when both fail.
                    if (control is IValidatable validatableControl)
                    {
                        string error = validatableControl.Validate();
                        if (!String.IsNullOrEmpty(error))
                        {
                            HighlightControlError(control, error);
                            return error;
                        }
                    }

                    if (control.IsMandatory && control.IsEmpty)
                    {
                        var error = TextResources.err_mandatory_field_not_filled;
                        HighlightControlError(control, error);
                        return error;
                    }

                        
                    // A control that passes has any earlier error cleared.
                    control.SetError(null);
                }
            }

            return null;
        }



        //==========================================================
        //==========================================================
        private void HighlightControlError(IDynamicControl control, string errorMessage)
        {
            // Shows the message on the control and records the control in InvalidControl for the
            // view.
            control.SetError(errorMessage);
            InvalidControl = control;

            if (control is IValidatable validatableControl)
            {
            }
        }

        //==========================================================
        //==========================================================
        private async Task PrepareControls()
        {
            foreach (var sc in _sectionControlsMap)
            {
                foreach (var control in sc.Value)
                {
                    // For each control, the loader first refreshes its linked value, then the
                    // control loads its own custom data.
                    await _loader.UpdateLinkedControlValue(control);
                    await control.LoadCustomData();
                }
            }
        }

        //==========================================================
        //==========================================================
        protected virtual async void DynamicControlUnfocused(object sender, FocusEventArgs e, IDynamicControl control)
        {
            // Controls without configured events skip the document fetch and save in
            // HandleControlEvents.
            if (control.Configuration.Events == null) return;
            await HandleControlEvents(control, _scopeOnFocus);
        }
        
        /// <summary>
        /// For each event, a value stored under the control's key lets the control decide whether
        /// the event fires; with no stored value, the event is not filtered. A matching-scope event
        /// runs its actions in order, and an action that returns false or throws stops that event's
        /// remaining actions. The document is saved afterwards when any events are configured.
        /// </summary>
        private async Task HandleControlEvents(IDynamicControl control, string scope)
        {
            var controlEvents = control.Configuration.Events;
            
            // A control without a key uses an empty key for the data-set lookup.
            var controlKey = String.Empty;
            if (control is IHasControlKey c)
            {
                controlKey = c.ControlKey;
            }
            
            var document = await _editingContext.GetDocument();
            
            foreach (var controlEvent in controlEvents)
            {
                if (document.DataSet.TryGetValue(controlKey, out var dataSetValue)) // To pass dataSetValue as a parameter (to control.IsEventFired) --> To reduce calls to db
                {
                    var fire = await control.IsEventFired(controlEvent.Name, _editingContext, dataSetValue);
                    if (!fire)
                    {
                        continue;
                    }
                }

                if (controlEvent.Scope.Equals(scope, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var action in controlEvent.Actions)
                    {
                        try
                        {
                            var handlerClassName = controlEvent.Class;

                            Type eventHandlerType;
                            // An empty or unresolvable class name falls back to
                            // DefaultEventHandler; Type.GetType returns null when the name cannot
                            // be resolved.
                            if (String.IsNullOrEmpty(handlerClassName))
                            {
                                eventHandlerType = typeof(DefaultEventHandler);
                            }
                            else
                            {
                                eventHandlerType = Type.GetType(handlerClassName);
                                if (eventHandlerType == null)
                                {
                                    eventHandlerType = typeof(DefaultEventHandler);
                                }
                            }

                            // Actions map to public methods by name; an action with no matching
                            // method is skipped without logging.
                            var actionMethod = eventHandlerType.GetMethod(action.Action);

                            if (actionMethod != null)
                            {
                                var instance = Activator.CreateInstance(eventHandlerType);
                                if (instance == null)
                                {
                                    continue;
                                }
                                
                                // The handler method must take the control, context, parameters
                                // and all form controls and return Task<bool>; any other signature
                                // throws, which is logged and ends the event's actions.
                                var task = (Task<bool>) actionMethod.Invoke(instance, new object[] {control, _editingContext, action.Parameters, Controls});
                                var success = await task;
                                if (!success)
                                {
                                    break;
                                }
                            }

                        }
                        catch (Exception exc)
                        {
                            await EventManager.LogException(exc, EventLevel.Error);
                            break;
                        }
                    }
                }
                    
                // To reset dataSetValue
                dataSetValue = null;
            }

            if (controlEvents.Any()) await _editingContext.SaveDocument(document);
        }

        private bool ShouldAddAgentNote()
        {
            // True when any section on the second tab defines a control of the AgentNotes type.
            return Sections.Where(s => s.Tab == Tabs.Second)
                .SelectMany(s => s.Controls)
                .Any(c => c.Type == FormControlType.AgentNotes);
        }

        private async Task<IDynamicControl> CreateAgentNote()
        {
            // Builds a multi-line text box definition in code, read-only whenever the context is
            // read-only.
            var formControl = new FormControl2
            {
                Configuration = new TextControlConfiguration
                {
                    InitialData = "",
                    IsSensitiveData = false,
                    IsMultiLine = true,
                    ReadOnly = _editingContext.IsReadOnly
                },
                Title = TextResources.v4_agent_notes,
                IsMandatory = false,
                AllowCopy = true,
                Type = FormControlType.Textbox,
                Name = "Local_AgentNotes"
            };

            var textControl = new DynamicEditText
            {
                FormControl = formControl,
                IsMultiLine = true,
                IsReadOnly = _editingContext.IsReadOnly
            };

            // Wires the same focus-out handler as rendered controls, then initializes the control
            // before returning it.
            textControl.SetUnfocusedEvent(DynamicControlUnfocused);
            await textControl.Init();
            return textControl;
        }
    }
}
