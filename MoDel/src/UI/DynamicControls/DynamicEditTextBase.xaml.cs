/*
 * A form control that holds one string and shows it either in a single-line editor or, in
 * multiline mode, as a tappable label that opens a popup editor. OnInitialized seeds the text, the
 * mode and an optional hint from a TextControlConfiguration, and the Text setter switches between
 * showing the multiline hint and the multiline text. The popup sends its result back through a
 * subscription keyed "MultilineEditTextClosed", which UnsubscribeEvents removes. Values go out and
 * come in as StringFieldValue2 through GetSelectedValue and SetValue, and IsEventFired compares
 * them to report a change.
 */
using MoDel.DataForms;
using MoDel.Entities;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.ViewModels.Popup;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using www.ralrador.com.MoDel.Entities;
using System.Xml.Serialization;
using MoDel.Resx;
using Forms9Patch;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicEditTextBase : DynamicControlBase, IPreviousValue
    {
        protected DynamicEditTextBase ()
        {
            InitializeComponent();

            // Passes this control to the handler along with the sender and the focus event data.
            EditorSL.Unfocused += (sender, focusEventArgs) => OnUnFocus(sender, focusEventArgs, this);
        }
        string _text;
        public string Text   {
            get { return _text; }
            set {
                this.SetProperty(ref _text, value);
                // The hint shows only when the value is null or empty, and the text flag is always
                // set to the opposite: "" shows the hint, "a" shows the text.
                IsMultilineHintVisible = String.IsNullOrEmpty(value);
                IsMultilineTextVisible = !IsMultilineHintVisible;
            }
        }

        protected override async Task OnInitialized() {
            await base.OnInitialized();
            var baseConfiguration  = Configuration;
			// Any other configuration type leaves the text, the mode and the hint unchanged.
			if (baseConfiguration is TextControlConfiguration configuration)
			{
                Text = configuration.InitialData;
                IsMultiLine = configuration.IsMultiLine;
                if (configuration.OptionalHint)
                {
                    EditorSL.Placeholder = TextResources.OptionalHint;
                    MultilineHint = TextResources.OptionalHint;
                }
			}
        }

        public bool IsMultiLine
        {
            get { return _isMultiLine; }
            set {
                // IsSingleLine has no backing field, so its change notice is raised here together
                // with IsMultiLine.
                this.SetProperty(ref _isMultiLine, value, () => {
                    OnPropertyChanged(nameof(IsSingleLine));
                });
            }
        }

        public bool IsSingleLine{
            get { return  !IsMultiLine; }
        }

        bool _isMultilineHintVisible;
        public bool IsMultilineHintVisible {
            get { return _isMultilineHintVisible; }
            set => this.SetProperty(ref _isMultilineHintVisible, value);
        }

        bool _isMultilineTextVisible = true;
        public bool IsMultilineTextVisible
        {
            get { return _isMultilineTextVisible; }
            set => this.SetProperty(ref _isMultilineTextVisible, value);
        }


        string _multilineHint;
        public string MultilineHint   {
            get { return _multilineHint; }
            set => this.SetProperty(ref _multilineHint, value);
        }


        public bool IsEditorEnabled => !IsTraining;
        public override bool IsTraining {
            get => base.IsTraining; 
            set {
                // IsEditorEnabled is derived from IsTraining, so both notices are needed for
                // bindings on either one to refresh.
                base.IsTraining = value;
                OnPropertyChanged(nameof(IsTraining));
                OnPropertyChanged(nameof(IsEditorEnabled));
            } 
        }

        bool _isMultiLine;

        public override bool IsEmpty => string.IsNullOrEmpty(Text);

        protected void SetKeyboardType (Keyboard keyboard)
        {
            EditorSL.Keyboard = keyboard;
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            StringFieldValue2 result = new StringFieldValue2 { Value = Text };
            return Task.FromResult((FieldValueBase2) result);
        }

        public override void Unfocus()
        {
            EditorSL.Unfocus();
        }

        public override bool RequestFocus()
        {
            // Focus goes to the editor that matches the current mode: EditorML when multiline,
            // EditorSL otherwise.
            if(IsMultiLine)
            {
                return EditorML.Focus();
            }
            else
            {
                return EditorSL.Focus();
            }
            
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            // When the conversion gives null, Text becomes null, so the control reads as empty and
            // the multiline hint shows.
            Text = controlValue.As<StringFieldValue2>()?.Value;
        }

        public ICommand LabelTappedCommand =>
        new Command(async () =>
        {
            var page = new MultilineEditTextPopupPage(Text, MultilineHint);
            // The subscription is tied to this control and the popup page, and the handler copies
            // the popup text only when the result is true, so a cancelled popup leaves Text
            // unchanged.
            MessagingCenterHelper.SubscribeOnce<MultilineEditTextViewModel, bool>(
                this,
                page,
                "MultilineEditTextClosed",
                (pSender, result) =>
                {
                    if (result)
                    {
                        Text = pSender.Text;
                    }
                }
                );
            await PopupNavigation.Instance.PushAsync(page);
        });

        public override View GetInvalidUIElement()
        {
            // In single-line mode the editor is marked invalid; in multiline mode the error label
            // is used instead.
            if(IsSingleLine)
            {
                return this.EditorSL;
            }
            return this.ErrorLabelML;
        }


        public override async Task<bool> IsEventFired(string eventName, DataForms.EditingContext context, FieldValueBase2 storedValue)
        {
            if (eventName.Equals(ACTION_CHANGED, StringComparison.OrdinalIgnoreCase))
            {
                var newValue = await GetSelectedValue();
                // A change is reported when exactly one of the two values is null; when both are
                // null, the checks below return false.
                if (storedValue is null && !(newValue is null) || !(storedValue is null) && newValue is null)
                    return true;
                if (storedValue is StringFieldValue2 && newValue is StringFieldValue2)
                {
                    var oldString = (StringFieldValue2)storedValue;
                    var newString = (StringFieldValue2)newValue;
                    // The comparison is ordinal and case-sensitive, so "a" vs "A" counts as a
                    // change, and so does null vs "".
                    return !string.Equals(oldString.Value, newString.Value);
                }
                else
                    return false;
            }
            else
                return false;
        }

        public FieldValueBase2 PreviousValue { get; set; }

        protected override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();
            // Removes the popup subscription so that a later close message no longer writes to
            // this control.
            MessagingCenterHelper.Unsubscribe<MultilineEditTextViewModel, bool>(this, "MultilineEditTextClosed");
        }
    }
}
