/*
 * A Xamarin.Forms field that edits a label and text pair and stores it as a JSON-serialized
 * KeyValuePair<string, string>. SetValue reads a JsonFieldValue2 into Label and Text, and
 * GetSelectedValue writes them back the same way. OnInitialized fills Text from the configuration
 * only if it is still empty. Validate reports an error when either part is blank or, with a
 * numeric keyboard, when Text has no digits; focus calls go to EditorSL.
 */
using MoDel.Resx;
using www.ralrador.com.MoDel.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicKeyValueEditTexts : DynamicControlBase, ILocalDynamicControl, IValidatable
    {
        private string _label;
        public string Label
        {
            get { return _label; }
            set { SetProperty(ref _label, value); }
        }
        private string _text;
        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value); }
        }
        private Keyboard _keyboard = Keyboard.Default;
        public Keyboard KeyboardType
        {
            get { return _keyboard; }
            set { SetProperty(ref _keyboard, value); }
        }

        public Command RemoveClickedCommand { get; private set; }

        public DynamicKeyValueEditTexts(Action<DynamicKeyValueEditTexts> removeClickedAction)
        {
            RemoveClickedCommand = new Command<DynamicKeyValueEditTexts>(removeClickedAction);
            InitializeComponent();
            // EditorSL is assigned inside InitializeComponent, so the handler can only be attached
            // after that call.
            EditorSL.Unfocused += (sender, focusEventArgs) =>
            {
                OnUnFocus(sender, focusEventArgs, this);
            };
        }

        public bool ShouldSaveControll()
        {
            return true;
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            try
            {
                // A controlValue that isn't a JsonFieldValue2, a null Value or invalid JSON
                // throws, and the catch below swallows it, leaving Label and Text unchanged.
                var keyVal = JsonConvert.DeserializeObject<KeyValuePair<string, string>>(((JsonFieldValue2)controlValue).Value);
                Label = keyVal.Key;
                Text = keyVal.Value;
            }
            catch (Exception)
            {
                //nothing to do here
            }
        }

        /// <summary>
        /// IsMatch is unanchored, so any digit run passes. Both "3,5" and "abc12" match.
        /// </summary>
        private static Regex NUMERIC_PATTERN = new Regex(@"\d+([.,]\d+)?", RegexOptions.Compiled);

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            // Newtonsoft writes the pair as an object with Key and Value properties, the shape
            // SetValue reads back.
            var jsonValue = new JsonFieldValue2() { Value = JsonConvert.SerializeObject(new KeyValuePair<string, string>(Label, Text)) };
            return Task.FromResult((FieldValueBase2)jsonValue);
        }

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            if (Configuration is TextControlConfiguration configuration)
            {
                // Text set earlier by SetValue is kept; InitialData only fills an empty field.
                if (String.IsNullOrEmpty(Text))
                {
                    Text = configuration.InitialData;
                }
            }
        }
        public override void Unfocus()
        {
            EditorSL.Unfocus();
        }

        public override bool RequestFocus()
        {
            return EditorSL.Focus();
        }

        public string Validate()
        {
            // The blank check runs first, so an empty numeric field reports the mandatory error. A
            // null return means the field is valid.
            if (string.IsNullOrWhiteSpace(Text) || string.IsNullOrWhiteSpace(Label))
            {
                string error = TextResources.err_mandatory_field_not_filled;
                SetError(error);
                return error;
            }
            else if (KeyboardType == Keyboard.Numeric && !NUMERIC_PATTERN.IsMatch(Text))
            {
                string error = TextResources.err_numeric_field_required;
                SetError(error);
                return error;
            }
            return null;
        }
    }
}
