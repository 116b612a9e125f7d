/*
 * Shows read-only text in a Xamarin.Forms control, set up from an InfoLabelConfiguration when the
 * UI initializes. It picks one of three display modes. Static mode styles the label from the
 * configuration. Dynamic single-line or multi-line mode is used when the label follows a linked
 * control or its configuration is dynamic. After setup, the text changes through
 * OnLinkedControlUpdated or SetValue, and SetValue can unpack a JSON object into a title and text.
 * The control reports itself as never empty, never saved and never focused, and returns its
 * current text as a string value.
 */
using System;
using System.Threading.Tasks;
using www.ralrador.com.MoDel.Entities;
using MoDel.Extensions;
using MoDel.Logging;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace MoDel.UI.DynamicControls
{
    public partial class DynamicInfoLabel : DynamicControlBase
    {
        public DynamicInfoLabel()
        {
            InitializeComponent();
        }
        
        string _text;
        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }
        
        protected override void OnInitializedUI()
        {
            base.OnInitializedUI();

            // When Configuration is any other type, nothing here runs, so Text stays unset and all
            // three mode flags stay false.
            if (Configuration is InfoLabelConfiguration infoConfig)
            {
                Text = infoConfig.InitialData;
                ShowPicture = infoConfig.ShowPicture;
                
                // Multi-line is chosen only when the linked control's configuration is a
                // multi-line TextControlConfiguration; a dynamic configuration with no such linked
                // control falls through to single-line.
                if (HasLinkedControl || infoConfig.DynamicConfiguration)
                {
                    if (LinkedControlConfiguration is TextControlConfiguration textConfig && textConfig.IsMultiLine)
                    {
                        IsDynamicMultiLine = true;
                    }
                    else
                    {
                        IsDynamicSingleLine = true;
                    }
                }
                else
                {
                    IsStatic = true;
                    
                    // it stands alone
                    if (infoConfig.CenterHorizontal)
                    {
                        StaticLabel.HorizontalOptions = LayoutOptions.Center;
                        StaticLabel.HorizontalTextAlignment = TextAlignment.Center;
                    }
                    else
                    {
                        StaticLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
                        StaticLabel.HorizontalTextAlignment = TextAlignment.Start;
                    }
                    
                    // Bold is assigned first and Italic is OR-ed in, so both flags give
                    // Bold|Italic; with neither flag set, the label keeps the font attributes it
                    // already has.
                    if (infoConfig.Bold || infoConfig.Italic)
                    {
                        FontAttributes attributes = FontAttributes.None;
                        if (infoConfig.Bold)
                        {
                            attributes = FontAttributes.Bold;
                        }

                        if (infoConfig.Italic)
                        {
                            attributes |= FontAttributes.Italic;
                        }

                        StaticLabel.FontAttributes = attributes;
                    }
                    
                    // A zero or negative size keeps the label's existing font size.
                    if (infoConfig.TextSize > 0)
                    {
                        StaticLabel.FontSize = infoConfig.TextSize;
                    }

                    // Colours are applied only when a non-empty hex string is configured;
                    // otherwise the label's existing colours remain.
                    if (!string.IsNullOrEmpty(infoConfig.ForeColor))
                    {
                        var color = Color.FromHex(infoConfig.ForeColor);
                        
                        StaticLabel.TextColor = color;
                    }
                    
                    if (!string.IsNullOrEmpty(infoConfig.BackColor))
                    {
                        var color = Color.FromHex(infoConfig.BackColor);
                        
                        StaticLabel.BackgroundColor = color;
                    }
                    
                    // Only a true ReadOnly disables the label; false leaves IsEnabled as it
                    // already is.
                    if (infoConfig.ReadOnly)
                    {
                        StaticLabel.IsEnabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// The linked control's value replaces the text as given, without the JSON unpacking that
        /// SetValue does.
        /// </summary>
        public override void OnLinkedControlUpdated(string linkedControlValue)
        {
            base.OnLinkedControlUpdated(linkedControlValue);
            
            Text = linkedControlValue;
        }

        bool _isDynamicSingleLine;
        public bool IsDynamicSingleLine
        {
            get => _isDynamicSingleLine;
            set
            {
                SetProperty(ref _isDynamicSingleLine, value);

                // Only a true value clears the other two mode flags. Setting false clears nothing,
                // so all three flags can be false at once. The cascade stops after one level
                // because the other setters receive false.
                if (value)
                {
                    IsStatic = false;
                    IsDynamicMultiLine = false;
                }
            }
        }
        
        bool _isDynamicMultiLine;
        public bool IsDynamicMultiLine
        {
            get => _isDynamicMultiLine;
            set
            {
                SetProperty(ref _isDynamicMultiLine, value);

                if (value)
                {
                    IsDynamicSingleLine = false;
                    IsStatic = false;
                }
            }
        }

        bool _showPicture;
        public bool ShowPicture
        {
            get => _showPicture;
            set => SetProperty(ref _showPicture, value);
        }
        
        bool _isStatic;
        public bool IsStatic
        {
            get => _isStatic;
            set
            {
                SetProperty(ref _isStatic, value);

                if (value)
                {
                    IsDynamicSingleLine = false;
                    IsDynamicMultiLine = false;
                }
            }
        }
        
        /// <summary>
        /// The label holds display text only, so it never counts as empty, is never saved with the
        /// form and never takes focus.
        /// </summary>
        public override bool IsEmpty => false;
        public override bool ShouldSave => false;
        public override bool ShouldFocus => false;
        
        /// <summary>
        /// Wraps the current Text in an already-completed task; Text is null if it was never set.
        /// </summary>
        public override Task<FieldValueBase2> GetSelectedValue() => Task.FromResult<FieldValueBase2>(new StringFieldValue2 { Value = Text } );
        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            // A value that is not a StringFieldValue2, or whose Value is null, leaves the label
            // unchanged.
            if (controlValue.As<StringFieldValue2>()?.Value is string value)
            {
                // JSON is unpacked only for a dynamic configuration and a value starting with "{".
                // For example, {"Title":"A","Value":"B"} sets Title to A and Text to B. Any other
                // value becomes the text verbatim.
                if (Configuration is InfoLabelConfiguration config && config.DynamicConfiguration && value.StartsWith("{"))
                {
                    try
                    {
                        var anonymousType = new { Title = string.Empty, Value = string.Empty };
                        var response = JsonConvert.DeserializeAnonymousType(value, anonymousType);
                            
                        Title = response.Title;
                        Text = response.Value;
                    }
                    catch (Exception e)
                    {
                        // A parse failure is logged and leaves Title and Text as they were.
                        e.LogException();
                    }
                }
                else
                {
                    Text = value;
                }
            }
        }

        /// <summary>
        /// Reads Configuration without a null check, so Configuration must be set before this is
        /// used.
        /// </summary>
        bool HasLinkedControl => !string.IsNullOrEmpty(Configuration.LinkedFormControl);
    }
}
