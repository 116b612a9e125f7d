/*
 * Moves values between a set of dynamic form controls and the document being edited, in both
 * directions. Load reads each control's stored value from the document by key, after first filling
 * defaults from vehicle or document properties named in the control's dependency map.
 * UpdateControlValues writes control values back and raises one modified notification if any
 * stored value changed. UpdateLinkedControlValue turns another control's stored value into display
 * text. Keys come either from a virtual control itself or from the form name, section name and
 * control name, and the parked signature field lets a signature's email part and the signature
 * share one value object during a load.
 */
using MoDel.Data;
using MoDel.Logging;
using MoDel.DataLayer.Entities;
using MoDel.Shared.Extensions;
using MoDel.UI.DynamicControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using MoDel.Helpers;
using MoDel.DataForms.Renderers;
using MoDel.Extensions;
using FieldValueBase = www.ralrador.com.MoDel.Entities.FieldValueBase2;
using StringFieldValue = www.ralrador.com.MoDel.Entities.StringFieldValue2;
using BoolFieldValue = www.ralrador.com.MoDel.Entities.BoolFieldValue2;
using DateTimeFieldValue = www.ralrador.com.MoDel.Entities.DateTimeFieldValue2;
using CameraResponseFieldValue = www.ralrador.com.MoDel.Entities.CameraResponseFieldValue2;
using EmailFieldValue = www.ralrador.com.MoDel.Entities.EmailFieldValue2;
using SignatureFieldValue = www.ralrador.com.MoDel.Entities.SignatureFieldValue2;
using Form = www.ralrador.com.MoDel.Entities.Form2;
using Vehicle = www.ralrador.com.MoDel.Entities.Vehicle2;

namespace MoDel.DataForms
{
    /// <summary>
    /// Its state is IsDocumentModified and the pending signature value, each overwritten by the
    /// next call that uses it.
    /// </summary>
    public class DataFormLoader
    {
        /// <summary>
        /// Source of the form, document and vehicle; each is fetched again on every use rather than
        /// cached here.
        /// </summary>
        private readonly EditingContext _editingContext;

        // Signature value filled from the email part, reused by the signature's own map.
        private SignatureFieldValue _loadedSignatureValue;

        /// <summary>
        /// Scope names matched against a dependency's Scope; any other scope value, including none,
        /// resolves to the document in GetScope.
        /// </summary>
        private const string DEPENDANT_SCOPE_VEHICLE = "Vehicle";
        private const string DEPENDANT_SCOPE_DOCUMENT = "Document";
        /// <summary>
        /// Prefix of vehicle source paths that GetDependentPropertySource rewrites by dropping the
        /// dot after it.
        /// </summary>
        private const string DEPENDANT_PROPERTY_DELIVERY_DRIVER = "DeliveryDriver";

        public DataFormLoader(EditingContext editingContext)
        {
            _editingContext = editingContext;
        }

        /// <summary>
        /// True once any saved control value differed from what the document held; reset at the
        /// start of each UpdateControlValues call that has controls.
        /// </summary>
        public bool IsDocumentModified { get; private set; }

        /// <summary>
        /// Null controls leave everything, including IsDocumentModified, untouched.
        /// </summary>
        public async Task UpdateControlValues(DocumentModel document, IEnumerable<IDynamicControl> controls, string formSectionName)
        {
            if (controls == null)
            {
                return;
            }

            IsDocumentModified = false;

            foreach (IDynamicControl control in controls)
            {
                // skip controls that should not be saved
                if (control is ILocalDynamicControl localPageControl && !localPageControl.ShouldSaveControll())
                {
                    continue;
                }

                FieldValueBase controlValue = await control.GetSelectedValue();
                // A control with no value neither writes nor gets OnSaved; one with a value but
                // ShouldSave false is not written but still gets OnSaved.
                if (controlValue == null)
                {
                    continue;
                }
                if (control.ShouldSave)
                {
                    string controlKey = String.Empty;
                    if (control is IVirtualDynamicControl vdc)
                    {
                        controlKey = vdc.GetControlKey();
                    }
                    else
                    {
                        controlKey = await GetControlKey(formSectionName, control.Name);
                    }
                    UpdateControlValue(document, controlKey, controlValue);
                }
                await control.OnSaved();
            }
            // Raised once per call after the whole loop, not per control, and only if a value
            // changed.
            await OnUpdatedControlValues();
        }

        /// <summary>
        /// The form is fetched per control; the key is built by the helper from the form name,
        /// section name and control name.
        /// </summary>
        private async Task<string> GetControlKey(string formSectionName, string controlName)
        {
            var form = await _editingContext.GetForm();
            return MoDel.Helpers.FormsHelper.GetControlKey(form.Name, formSectionName, controlName);
        }

        private void UpdateControlValue(DocumentModel document, string controlKey, FieldValueBase controlValue)
        {
            // The comparison must run before the assignment, because afterwards the document
            // already holds the new value and every compare would match.
            OnUpdatingControlValue(document, controlKey, controlValue);
            document[controlKey] = controlValue;
        }

        private void OnUpdatingControlValue(DocumentModel document, string controlKey, FieldValueBase controlValue)
        {
            // Once one difference is found the remaining compares are skipped; the flag cannot
            // fall back to false within a call.
            if (IsDocumentModified)
                return;
            var existing = document[controlKey];
            if (!DocumentFieldComparer.Equals(existing, controlValue))
            {
                IsDocumentModified = true;
            }
        }

        private async Task OnUpdatedControlValues()
        {
            if (IsDocumentModified)
            {
                await _editingContext.HandleDocumentModified(false);
            }
        }

        /// <summary>
        /// Always reports valid; no control is examined.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Returns without touching any control if there is no vehicle or no controls.
        /// </summary>
        public async Task Load(IEnumerable<IDynamicControl> controls, string formSectionName)
        {
            Vehicle vehicle = await _editingContext.GetVehicle();
            if (vehicle == null || controls == null)
            {
                return;
            }
            DocumentModel document = await _editingContext.GetDocument();
            foreach (IDynamicControl control in controls)
            {
                string controlKey;
                if (control is IVirtualDynamicControl vdc)
                {
                    controlKey = vdc.GetControlKey();
                }
                else
                {
                    controlKey = await GetControlKey(formSectionName, control.Name);
                }

                // The training flag is copied from the vehicle to every control before any value
                // is set.
                control.IsTraining = vehicle.IsTraining;

                ControlConfigurationBase config = control.Configuration;

                PropertyMapping dependentProperties = config?.DependantProperties;
                if (config != null && dependentProperties.IsNotEmpty())
                {
                    // For a signature control with an email sub-configuration, the email map runs
                    // first; when the value it builds is a signature value, the email defaults go
                    // on its Email part and the value is parked in _loadedSignatureValue, so the
                    // following call with the signature configuration fills that same object
                    // instead of a fresh one.
                    if (config is SignatureConfiguration signatureConfig)
                    {
                        EmailControlConfiguration emailConfig = signatureConfig.EmailControl;
                        if (emailConfig != null)
                        {
                            await LoadDependentProperties(control, emailConfig);
                        }
                    }
                    await LoadDependentProperties(control, config);
                }

                // The document's stored value, if any, is applied after the dependency defaults;
                // values with an email part get the vehicle's default CC address first.
                var controlValue = document[controlKey];
                if (controlValue != null)
                {
                    if (controlValue is EmailFieldValue emailValue)
                    {
                        emailValue.DefaultCCEmail = vehicle.DefaultCCEmail;
                    }
                    else
                    {
                        var signatureField = controlValue as SignatureFieldValue;
                        if (signatureField != null)
                            if (signatureField.Email != null)
                                signatureField.Email.DefaultCCEmail = vehicle.DefaultCCEmail;
                    }
                    // Queued onto the main thread rather than set directly; the second argument is
                    // true here, while dependency defaults use false.
                    App.BeginInvokeOnMainThread(() => control.SetValue(controlValue, true));
                }

                await control.OnLoaded();
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// A control without a linked control name is left untouched.
        /// </summary>
        public async Task UpdateLinkedControlValue(IDynamicControl control)
        {
            string linkedControlName = control.Configuration?.LinkedFormControl;
            if (string.IsNullOrEmpty(linkedControlName))
            {
                return;
            }

            DocumentModel document = await _editingContext.GetDocument();
            Form form = await _editingContext.GetForm();
            // Linked keys are the form name, a dot, and the linked name, with no section: form
            // "Inspection" and link "Date" give "Inspection.Date".
            string linkedControlKey = form.Name + "." + linkedControlName;

            FieldValueBase linkedValue = document[linkedControlKey];

            // Any value type not handled below, or a missing value, yields empty text.
            string textValue = "";
            if (linkedValue is StringFieldValue stringField)
            {
                textValue = stringField.Value;
            }
            else if (linkedValue is BoolFieldValue boolField)
            {
                textValue = boolField.Value.ToString();
            }
            else if (linkedValue is DateTimeFieldValue dateTimeField)
            {
                DateTime date = dateTimeField.Value;
                // The minimum date counts as no date: it shows as unknown if so flagged, otherwise
                // the text stays empty.
                if (date != DateTime.MinValue)
                {
                    // The format follows the linked control's picker type; without a date
                    // configuration both date and time are shown. A picker type not in the switch
                    // leaves the text empty.
                    if (control.LinkedControlConfiguration is DateControlConfiguration dateConfig)
                        switch (dateConfig.DatePickerType)
                        {
                            case DatePickerType.Date:
                                textValue = date.ToString("dd/MM/yyyy");
                                break;
                            case DatePickerType.Time:
                                textValue = date.ToString("HH:mm");
                                break;
                            case DatePickerType.DateTime:
                                textValue = date.ToString("dd/MM/yyyy HH:mm");
                                break;
                        }
                    else
                    {
                        textValue = date.ToString("dd/MM/yyyy HH:mm");
                    }
                }
                else if(dateTimeField.UnknownDate)
                {
                    textValue = Resx.TextResources.unknown;
                }
            }
            else if (linkedValue is CameraResponseFieldValue)
            {

                CameraResponseFieldValue value = linkedValue as CameraResponseFieldValue;
                // Any non-empty photo id counts as a photo taken.
                if (value.PhotoGuid != null && value.PhotoGuid != Guid.Empty)
                {
                    textValue = Resx.TextResources.yes;
                }
                else
                {
                    textValue = Resx.TextResources.no;
                }
            }

            App.BeginInvokeOnMainThread(() => control.OnLinkedControlUpdated(textValue));
        }

        #region dependent properties for the control

        /// <summary>
        /// Resolves a dependency's scope name to the object whose property path is read.
        /// </summary>
        private async Task<object> GetScope(string scopeName)
        {
            switch (scopeName)
            {
                case DEPENDANT_SCOPE_VEHICLE:
                    return await _editingContext.GetVehicle();
                case DEPENDANT_SCOPE_DOCUMENT:
                    return await _editingContext.GetDocument();
                default:
                    return await _editingContext.GetDocument();
            }
        }

        /// <summary>
        /// Builds a value for the control and sets properties on it by reflection, each named by a
        /// dependency key and read from the vehicle or document; the control only receives the
        /// value if at least one property was set.
        /// </summary>
        private async Task LoadDependentProperties(IDynamicControl control, ControlConfigurationBase config)
        {
            try
            {
                bool anyPropertySet = false;
                // A parked signature value is reused only for a signature configuration call and
                // is cleared right away, so it never carries into another control.
                FieldValueBase controlValue = (config is SignatureConfiguration ? _loadedSignatureValue : null) ?? FormControlRenderer.CreateControlValue(control.Type);
                _loadedSignatureValue = null;
                Vehicle vehicle = await _editingContext.GetVehicle();
                FieldValueBase srcControlValue;
                // When an email configuration runs against a signature value, properties go onto
                // the signature's Email part, created with the vehicle's CC address if absent,
                // while the whole signature is what the control receives and what is parked for
                // the next call.
                if (controlValue is SignatureFieldValue signatureFieldValue && config is EmailControlConfiguration)
                {
                    var emailValue = signatureFieldValue.Email;
                    if (emailValue == null)
                    {
                        emailValue = new EmailFieldValue();
                        signatureFieldValue.Email = emailValue;
                        signatureFieldValue.Email.DefaultCCEmail = vehicle.DefaultCCEmail;
                    }
                    srcControlValue = emailValue;
                    _loadedSignatureValue = signatureFieldValue;
                }
                else
                {
                    srcControlValue = controlValue;
                }

                if (controlValue is EmailFieldValue emailValue2)
                {
                    emailValue2.DefaultCCEmail = vehicle.DefaultCCEmail;
                }

                foreach (KeyValuePair<string, PropertyDependancy> dependency in config.DependantProperties)
                {
                    // Entries with no dependency or no key are skipped, as are ones whose source
                    // path comes back empty.
                    if (dependency.Value == null || string.IsNullOrEmpty(dependency.Key))
                    {
                        continue;
                    }
                    string dependentProperty = dependency.Key;
                    string sourcePropertyPath = GetDependentPropertySource(dependency);
                    if (string.IsNullOrEmpty(dependentProperty) || string.IsNullOrEmpty(sourcePropertyPath))
                    {
                        continue;
                    }
                    object scope = await GetScope(dependency.Value.Scope);
                    try
                    {
                        // A failure on one property is logged as a warning and the rest are still
                        // tried; a target name that is not a public property of the value is
                        // skipped without logging.
                        object value = scope.GetPropertyValueByPath(sourcePropertyPath);
                        var dependentPropertyInfo = srcControlValue.GetType().GetProperty(dependentProperty);
                        if (dependentPropertyInfo != null)
                        {
                            dependentPropertyInfo.SetValue(srcControlValue, value);
                            anyPropertySet = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        await EventManager.LogException(ex, EventLevel.Warning, "Failed to set dependent property {0}.{1} from {2}.{3}", control.Name, dependentProperty, dependency.Value.Scope, sourcePropertyPath);
                    }
                }
                if (anyPropertySet)
                {
                    // Set directly with false, unlike the queued document value in Load.
                    control.SetValue(controlValue, false);
                }
            }
            catch (Exception ex)
            {
                await EventManager.LogException(ex, EventLevel.Warning, "Failed to set dependent properties for control {0}", control.Name);
            }
        }

        /// <summary>
        /// Rewrites vehicle paths under the driver property by removing the dot after it:
        /// "DeliveryDriver.Name" becomes "DeliveryDriverName". Document paths and other vehicle
        /// paths pass through unchanged.
        /// </summary>
        private static string GetDependentPropertySource(KeyValuePair<string, PropertyDependancy> dependency)
        {
            string propPath = dependency.Value.SourceProperty;
            if (DEPENDANT_SCOPE_VEHICLE.Equals(dependency.Value.Scope))
            {
                if (propPath?.StartsWith(DEPENDANT_PROPERTY_DELIVERY_DRIVER + ".") ?? false)
                {
                    propPath = DEPENDANT_PROPERTY_DELIVERY_DRIVER + propPath.Substring(DEPENDANT_PROPERTY_DELIVERY_DRIVER.Length + 1);
                }
            }
            return propPath;
        }

        #endregion
    }
}
