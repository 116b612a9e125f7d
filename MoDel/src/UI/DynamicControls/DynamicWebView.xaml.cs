/*
 * Shows HTML content from a WebViewConfiguration, optionally with a checkbox, and keeps the
 * checkbox state as the control's field value. Initialization decodes the configuration's Base64
 * content as UTF-8 text and sends it to WebViewSource on Android or to Source on other platforms.
 * IsChecked is set from incoming bool or parsable string values, is returned as a bool value, and
 * decides IsEmpty.
 */
using Xamarin.Forms.Xaml;
using MoDel.UI.DynamicControls;
using LabelHtml.Forms.Plugin.Abstractions;
using MoDel.UI.Controls;
using System;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicWebView : DynamicControlBase
    {
        private bool _isChecked;
        private string _comment;
        private HtmlWebViewSource _webViewSource;
        private string _source;


        public DynamicWebView()
        {
            InitializeComponent();
        }


        public HtmlWebViewSource WebViewSource
        {
            get => _webViewSource;
            set => SetProperty(ref _webViewSource, value);
        }

        public string Source
        {
            get => _source;
            set => SetProperty(ref _source, value);
        }


        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            if (Configuration is WebViewConfiguration configuration)
            {
                // Content must be valid Base64, or FormatException propagates out of
                // initialization and no HTML or comment is set.
                var base64EncodedBytes = Convert.FromBase64String(configuration.Content);
                var htmlString = Encoding.UTF8.GetString(base64EncodedBytes);
                
                if (Device.RuntimePlatform == Device.Android)
                {
                    this.WebViewSource = new HtmlWebViewSource { Html = htmlString };
                }
                else
                {
                    this.Source = htmlString;
                }

                // The comment is copied only when the checkbox option is on, so otherwise Comment
                // stays unset.
                if (configuration.CommentWithCheckbox)
                {
                    Comment = configuration.Comment;
                }
            }
        }


        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }

       
        /// <summary>
        /// Empty when there is no WebViewConfiguration, or when the checkbox option is on but
        /// unchecked; with the option off, a configured control is never empty.
        /// </summary>
        public override bool IsEmpty =>
            !(Configuration is WebViewConfiguration con) || (con.CommentWithCheckbox && IsChecked == false);


        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }


        #region Control Values

        void SetValue(string value)
        {
            // bool.TryParse ignores case, so "True" and "false" both work; any other text leaves
            // IsChecked unchanged.
            if (bool.TryParse(value, out bool isChecked))
            {
                IsChecked = isChecked;
            }
        }
        
        /// <summary>
        /// Values that are neither bool nor string are ignored.
        /// </summary>
        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            if (controlValue is BoolFieldValue2 booleanValue)
            {
                IsChecked = booleanValue.Value;
            }
            else if (controlValue is StringFieldValue2 stringValue)
            {
                SetValue(stringValue.Value);
            }
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            // Always yields a bool, so a control without a checkbox reports false.
            var value = new BoolFieldValue2 { Value = IsChecked };
            return Task.FromResult<FieldValueBase2>(value);
        }


        #endregion



        #region Validation

        public override bool RequestFocus()
        {
            return true;
        }

        public override View GetInvalidUIElement()
        {
            // ErrorLabel is the element shown when validation fails.
            return ErrorLabel;
        }

        #endregion
    }
}
