/*
 * Shows a list of strings as a single-choice radio control and converts the chosen index to and
 * from a string field value. OnInitialized fills Segments from a list configuration's initial
 * data. SetValue and GetSelectedValue translate between a string and SelectedSegment, where -1
 * means nothing is chosen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MoDel.Extensions;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicRadioButton : DynamicControlTemplate
    {
        #region Segments

        private List<string> _segments;

        public List<string> Segments
        {
            get => _segments;
            set => SetProperty(ref _segments, value);
        }

        #endregion

        #region SelectedSegment

        private int _selectedSegment;

        public int SelectedSegment
        {
            get => _selectedSegment;
            set => SetProperty(ref _selectedSegment, value);
        }

        #endregion

        public DynamicRadioButton()
        {
            // -1 stands for "no selection", which GetSelectedValue and IsEmpty both check.
            SelectedSegment = -1;
            InitializeComponent();
            // The XAML content binds against this control's own Segments and SelectedSegment.
            Content.BindingContext = this;
        }

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();
            var __configuration = Configuration;
            // Only a list configuration supplies segments; any other configuration leaves Segments
            // unset.
            if (__configuration is ListControlConfiguration configuration)
            {
                var values = configuration.InitialData;
                var list = new List<string>();
                foreach (var value in values)
                {
                    list.Add(value.Value);
                }

                Segments = list;
            }
        }
        /// <summary>
        /// The first matching segment wins: with ["A","B","A"] and "A", index 0 is selected. If
        /// nothing matches, the previous selection stays.
        /// </summary>
        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            var controlValueStr = controlValue.As<StringFieldValue2>()?.Value;
            for (int i = 0; i < Segments.Count; i++)
            {
                var str = Segments[i];
                if (str == controlValueStr)
                {
                    SelectedSegment = i;
                    return;
                }
            }
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            // With no selection, an empty StringFieldValue2 is returned rather than null.
            var stringValue = new StringFieldValue2();
            if (SelectedSegment >= 0)
            {
                stringValue.Value = Segments[SelectedSegment];
            }

            return Task.FromResult((FieldValueBase2) stringValue);
        }
        
        public override bool IsEmpty => SelectedSegment < 0 || string.IsNullOrEmpty(Segments[SelectedSegment]);
    }
}
