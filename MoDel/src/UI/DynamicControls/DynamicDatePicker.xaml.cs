/*
 * A Xamarin.Forms field control for entering a date, a time or both, with an optional "unknown
 * date" flag. A single DateTime backs both pickers: DatePart and TimePart each replace one half of
 * it, and every setter raises change notifications for the computed properties the XAML binds to.
 * OnInitialized reads a DateControlConfiguration to set the picker type, the initial value, the
 * hint and the unknown-date option. GetSelectedValue turns the date, the two selection flags and
 * the unknown flag into a DateTimeFieldValue2, using DateTime.MinValue to mean "no value", and
 * SetValue reverses that mapping.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.UI.DynamicControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DynamicDatePicker : DynamicControlBase
    {
        /// <summary>
        /// Set in OnInitialized: vertical when the unknown-date option is enabled, otherwise
        /// horizontal.
        /// </summary>
        public static readonly BindableProperty DateTimePickerOrientationProperty =
            BindableProperty.Create("DateTimePickerOrientation", typeof(StackOrientation),
                typeof(DynamicDatePicker), null, BindingMode.OneWay, null, null, null, null, null);

        public StackOrientation DateTimePickerOrientation
        {
            get => (StackOrientation)GetValue(DateTimePickerOrientationProperty);
            set => SetValue(DateTimePickerOrientationProperty, value);
        }

        DateTime _dateTime;
        /// <summary>
        /// The selected flags track whether the user actually chose each half; _dateTime always
        /// holds some value so the pickers have something to show.
        /// </summary>
        bool _isUnknown, _isDateSelected, _isTimeSelected, _isUnknownDateEnabled;
        DatePickerType _pickerType;
        bool _displayOptionalHint;

        public DynamicDatePicker()
        {
            InitializeComponent();

            DateTime now = DateTime.Now;
            // Seeds both pickers with the current moment before any configuration arrives.
            DatePicker.SetDefault(now);
            TimePicker.SetDefault(now.TimeOfDay);
                        
            Content.BindingContext = this;        // Required for XAML binding 
        }

        protected override async Task OnInitialized()
        {
            await base.OnInitialized();

            // With any other configuration type nothing here runs, and PickerType keeps its
            // default enum value.
            if (Configuration is DateControlConfiguration dateConfiguration)
            {
                PickerType = dateConfiguration.DatePickerType;
                if (dateConfiguration.InitialData != null)
                {
                    // InitialData must be a boxed DateTime; any other type throws
                    // InvalidCastException here.
                    DateTime = (DateTime)dateConfiguration.InitialData;
                    UpdateSelected();
                }
                else
                {
                    // With no initial data the pickers show the current time, but both flags stay
                    // false, so IsEmpty is true and GetSelectedValue returns MinValue.
                    DateTime = DateTime.Now;
                    IsDateSelected = false;
                    IsTimeSelected = false;
                }

                if (dateConfiguration.OptionalHint)
                {
                    OptionalHintVisible = true;
                }
                
                if (Configuration.ExtraProperties is { } props)
                {
                    foreach (var prop in props)
                    {
                        if(prop.Key == "UnknownDateFieldOption")
                        {
                            // bool.Parse accepts only "true" or "false" (case-insensitive) and
                            // throws on anything else; the break means the first matching key
                            // wins.
                            bool enabled = bool.Parse(prop.Value);
                            IsUnknownDateEnabled = enabled;
                            break;
                        }
                    }
                }

                DateTimePickerOrientation = IsUnknownDateEnabled ? StackOrientation.Vertical : StackOrientation.Horizontal;
            }
        }


        public DatePickerType PickerType
        {
            get => _pickerType;
            set => SetProperty(ref _pickerType, value, () =>    // Propigate changes
                {
                    // The visibility properties are computed from PickerType, so bindings must be
                    // told when it changes.
                    OnPropertyChanged(nameof(IsDatePickerVisible));
                    OnPropertyChanged(nameof(IsTimePickerVisible));
                });
        }

        public bool OptionalHintVisible
        {
            get => _displayOptionalHint;
            set => SetProperty(ref _displayOptionalHint, value);
        }

        /// <summary>
        /// Formatted with the current culture and refreshed through the DateTime setter.
        /// </summary>
        public string DateTimeString => DateTime.ToString();

        public DateTime DateTime
        {
            get => _dateTime;
            set => SetProperty(ref _dateTime, value, () =>  // Propigate changes
                {
                    OnPropertyChanged(nameof(DatePart));
                    OnPropertyChanged(nameof(TimePart));
                    OnPropertyChanged(nameof(DateTimeString));
                });
        }


        public DateTime DatePart
        {
            get => DateTime.Date;
            // Keeps the current hour, minute, second and millisecond and swaps only the calendar
            // day; for example, a time of 14:30:15 survives a new date being picked. The result
            // has Kind Unspecified.
            set => DateTime = new DateTime(value.Year, value.Month, value.Day, DateTime.Hour, DateTime.Minute,
                DateTime.Second, DateTime.Millisecond);
        }

        public TimeSpan TimePart
        {
            get => DateTime.TimeOfDay;
            // Keeps the current year, month and day and replaces the clock time; any ticks finer
            // than a millisecond in value are dropped.
            set => DateTime = new DateTime(DateTime.Year, DateTime.Month, DateTime.Day, value.Hours, value.Minutes,
                value.Seconds, value.Milliseconds);
        }


        public bool IsUnknown
        {
            get => _isUnknown;
            set => SetProperty(ref _isUnknown, value, () => { // Propigate changes 
                OnPropertyChanged(nameof(IsDatePickerEnabled));
                OnPropertyChanged(nameof(IsTimePickerEnabled));
            });
        }

        public bool IsDatePickerVisible => PickerType == DatePickerType.Datetime ||
                                           PickerType == DatePickerType.DateOnly;

        public bool IsTimePickerVisible => PickerType == DatePickerType.Datetime ||
                                           PickerType == DatePickerType.TimeOnly;

        public bool IsDatePickerEnabled => !IsReadOnly && !IsUnknown;

        public bool IsTimePickerEnabled => !IsReadOnly && !IsUnknown;

        public bool IsDateSelected
        {
            get => _isDateSelected;
            set
            {
                // Setting this true forces the time flag true, and vice versa. The nested set
                // stops because the other flag is then already true. Setting it false never clears
                // the other flag.
                SetProperty(ref _isDateSelected, value);
                if (value && !IsTimeSelected)
                {
                    IsTimeSelected = true;
                }
            }
        }

        public bool IsTimeSelected
        {
            get => _isTimeSelected;
            set
            {
                SetProperty(ref _isTimeSelected, value);
                if (value && !IsDateSelected)
                {
                    IsDateSelected = true;
                }
            }
        }

        public bool IsDateOrTimeSelected => IsDateSelected || IsTimeSelected;

        public bool IsUnknownDateEnabled
        {
            get => _isUnknownDateEnabled;
            set => SetProperty(ref _isUnknownDateEnabled, value);
        }

        protected override void OnReadonlyChanged()
        {
            base.OnReadonlyChanged();
            // Both enabled states depend on IsReadOnly, so they are re-announced whenever it
            // changes.
            OnPropertyChanged(nameof(IsDatePickerEnabled));
            OnPropertyChanged(nameof(IsTimePickerEnabled));
        }

        public override Task<FieldValueBase2> GetSelectedValue()
        {
            DateTimeFieldValue2 val = new DateTimeFieldValue2
            {
                UnknownDate = IsUnknown
            };

            // If "unknown date" and not time value selected, return MinValue;
            //   else return unknown date;
            //   but still provide the unknown date flag
            if (IsUnknownDateEnabled && IsUnknown
                || !IsDateOrTimeSelected
                || PickerType == DatePickerType.DateOnly && !IsDateSelected
                || PickerType == DatePickerType.TimeOnly && !IsTimeSelected)
            {
                val.Value = DateTime.MinValue;
            }
            else
                // if only time selected
                if (!IsDateSelected)
            {
                // In the time-only case, the day of month, hour and minute are added to MinValue;
                // seconds and milliseconds are dropped.
                val.Value = DateTime.MinValue.Add(new TimeSpan(DateTime.Day, DateTime.Hour, DateTime.Minute, 0, 0));
                val.Offset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalMinutes);
            }
            else if (!IsTimeSelected)
            {
                // In the date-only case the whole DateTime is returned, including its time of day,
                // without truncation.
                val.Value = DateTime;
                val.Offset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalMinutes);
            }
            else
            {
                // With both halves selected, seconds and milliseconds are cut to zero.
                val.Value = new DateTime(DateTime.Year, DateTime.Month, DateTime.Day, DateTime.Hour, DateTime.Minute, 0,
                    0);
                val.Offset = Convert.ToInt32(DateTimeOffset.Now.Offset.TotalMinutes);
            }
            
            return Task.FromResult((FieldValueBase2)val);
        }

        public override void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            SetError(null);
            if (controlValue is DateTimeFieldValue2 val)
            {
                // The unknown flag can only be turned on here, never cleared.
                if (IsUnknownDateEnabled && val.UnknownDate)
                {
                    IsUnknown = true;
                }

                // A MinValue sentinel leaves the previous date and selection flags untouched.
                if (val.Value == DateTime.MinValue)
                    return;

                DateTime = val.Value;
                UpdateSelected();

                // Fills whichever half was not selected with the current date or time so that
                // picker shows something; the selection flags stay as UpdateSelected set them.
                if (!IsDateSelected)
                {
                    DatePart = DateTime.Now;
                }

                if (!IsTimeSelected)
                {
                    TimePart = DateTime.Now.TimeOfDay;
                }
            }
        }

        void UpdateSelected()
        {
            // DatePart is the date with midnight time, so this is false only for MinValue's own
            // day. A value on that day with a nonzero time leaves the date flag false and the time
            // flag true, which is the time-only state.
            IsDateSelected = DatePart != DateTime.MinValue;
            // TimeOfDay is never negative, so the time flag follows DateTime != MinValue alone.
            IsTimeSelected = DateTime != DateTime.MinValue && TimePart != TimeSpan.MinValue;
        }


        public override View GetInvalidUIElement()
        {
            return ErrorLabel;
        }

        public override bool IsEmpty => IsDatePickerEmpty();

        bool IsDatePickerEmpty()
        {
            // When the unknown option is on, ticking "unknown" counts as an answer even if nothing
            // is selected.
            if (IsUnknownDateEnabled)
            {
                if (IsUnknown) return false;
            }

            return !IsDateOrTimeSelected;
        }
    }
}
