/*
 * Turns form control definitions into dynamic UI controls bound to the editing context, resolves a
 * control's linked configuration by section and control name from the form, and creates the empty
 * field value that matches a control type. Rendering and value creation map the same enum
 * separately, so the types each one handles differ: Image, for example, gets a picture value but
 * renders as a checkbox.
 */
using System;
using System.Threading.Tasks;
using MoDel.UI.DynamicControls;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.DataForms.Renderers
{
    public class FormControlRenderer
    {
        private readonly EditingContext _editingContext;

        public FormControlRenderer(EditingContext editingContext)
        {
            _editingContext = editingContext;
        }

        /// <summary>
        /// Controls that don't support read-only come back unchanged.
        /// </summary>
        public IDynamicControl MakeReadOnly(IDynamicControl dynamicControl)
        {
            if (dynamicControl is ISupportsReadonly roControl)
            {
                roControl.IsReadOnly = true;
            }

            return dynamicControl;
        }

        /// <summary>
        /// Only wraps CreateControl; read-only is applied separately through MakeReadOnly.
        /// </summary>
        public async Task<IDynamicControl> RenderControl(FormControl2 formControl)
        {
            var dynamicControl = await CreateControl(formControl);

            return dynamicControl;
        }

        /// <summary>
        /// Reads Configuration.LinkedFormControl before anything else, so a control needs a
        /// configuration object. Types without an arm, such as Image, fall back to a checkbox.
        /// </summary>
        private async Task<IDynamicControl> CreateControl(FormControl2 formControl)
        {
            var controlType = formControl.Type;
            string linkedControlName = formControl.Configuration.LinkedFormControl;

            IDynamicControl control = controlType switch
            {
                FormControlType.Text => new DynamicEditText(),
                FormControlType.Num => new DynamicNumericField(),
                FormControlType.Radio => new DynamicRadioButton(),
                FormControlType.Dropdown => new DynamicDropDown(),
                FormControlType.Checkbox => new DynamicCheckbox(),
                FormControlType.Repeater => new DynamicRepeater(),
                FormControlType.Html => new DynamicWebView(),
                FormControlType.InfoLabel => new DynamicInfoLabel(),
                FormControlType.Signature => new DynamicSignature(),
                FormControlType.Email => new DynamicEmailControl(),
                FormControlType.Date => new DynamicDatePicker(),
                FormControlType.FlatCar => new DynamicFlatCar(),
                FormControlType.Camera => new DynamicCameraResponse(),
                _ => new DynamicCheckbox()
            };

            // Both are set before the linked configuration is looked up, so the control carries
            // its definition and context even if the lookup finds nothing.
            control.FormControl = formControl;
            control.EditingContext = _editingContext;

            // A null or empty link leaves LinkedControlConfiguration unset.
            if (!string.IsNullOrEmpty(linkedControlName))
            {
                await SetLinkedConfiguration(control, linkedControlName);
            }

            return control;
        }

        private async Task SetLinkedConfiguration(IDynamicControl control, string linkedControlName)
        {
            // The form is fetched from the editing context's entity cache for each linked control.
            var form = await _editingContext.GetForm();
            var linkedConfig = GetConfigurationByKey(linkedControlName, form);

            control.LinkedControlConfiguration = linkedConfig;
        }

        /// <summary>
        /// The name must have the form Section.Control; for Exterior.Photo it searches section
        /// Exterior for control Photo. Parts after a second dot are ignored, a name with no dot
        /// throws on the index, and the first match in form order wins. Returns null when nothing
        /// matches.
        /// </summary>
        private ControlConfigurationBase GetConfigurationByKey(string linkedControlName, Form2 form)
        {
            var controlNames = linkedControlName.Split('.');
            var sectionName = controlNames[0];
            var controlName = controlNames[1];

            foreach (var section in form.Sections)
            {
                if (section.Name == sectionName)
                {
                    foreach (var fc in section.Controls)
                    {
                        if (fc.Name == controlName)
                        {
                            return fc.Configuration;
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Returns a fresh value object for storing a control's data: text-like types share
        /// StringFieldValue2, Image and Camera use PictureFieldValue2, and Html uses
        /// BoolFieldValue2.
        /// </summary>
        public static FieldValueBase2 CreateControlValue(FormControlType formControlType)
        {
            FieldValueBase2 fieldValue = null;
            switch (formControlType)
            {
                case FormControlType.Date:
                    fieldValue = new DateTimeFieldValue2();
                    break;
                case FormControlType.Text:
                    fieldValue = new StringFieldValue2();
                    break;
                case FormControlType.Checkbox:
                    fieldValue = new BoolFieldValue2();
                    break;
                case FormControlType.Radio:
                    fieldValue = new StringFieldValue2();
                    break;
                case FormControlType.Dropdown:
                    fieldValue = new StringFieldValue2();
                    break;
                case FormControlType.InfoLabel:
                    fieldValue = new StringFieldValue2();
                    break;
                case FormControlType.Num:
                    fieldValue = new StringFieldValue2();
                    break;
                case FormControlType.Signature:
                    fieldValue = new SignatureFieldValue2();
                    break;
                // FlatCar and Repeater return null, so callers must expect no value for them.
                case FormControlType.FlatCar:
                    break;
                case FormControlType.Image:
                    fieldValue = new PictureFieldValue2();
                    break;
                case FormControlType.Email:
                    fieldValue = new EmailFieldValue2();
                    break;
                case FormControlType.Repeater:
                    break;
                case FormControlType.Html:
                    fieldValue = new BoolFieldValue2();
                    break;
                case FormControlType.Camera:
                    fieldValue = new PictureFieldValue2();
                    break;
                default:
                    // Any type not listed above throws instead of returning null.
                    throw new Exception("FormControlType " + formControlType.ToString() + " is not supported");
            }

            return fieldValue;
        }
    }
}
