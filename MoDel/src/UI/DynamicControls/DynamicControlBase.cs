/*
 * A Xamarin.Forms ContentView that wraps a FormControl2 definition and exposes it through
 * IDynamicControl and the related interfaces, leaving virtual hooks that do nothing, return
 * defaults or throw for subclasses to fill in. Setting FormControl copies its title and read-only
 * flag onto the view. Changes to read-only state and to the error message raise property
 * notifications and then pass UI hooks to App.BeginInvokeOnMainThread. Init awaits OnInitialized,
 * queues OnInitializedUI and then calls SubscribeEvents; Dispose reverses the subscription through
 * UnsubscribeEvents.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using System;
using System.Collections.Generic;
using MoDel.DataForms;

namespace MoDel.UI.DynamicControls
{
    /// <summary>
    /// Base class for supporting dynamic controls.
    /// </summary>
    public class DynamicControlBase : ContentView, IDynamicControl, IHasError, ISupportsReadonly, IHasControlKey, IDisposable
    {
        #region Members
        private FormControl2 _formControl;
        private string _title;
        private string _errorMessage;
        private bool _isReadOnly;
        private Action<object, FocusEventArgs, IDynamicControl> _dynamicControlUnfocused;
        public static string ACTION_CHANGED = "Changed";

        /// <summary>
        /// Underlying form control for this dynamic control.
        /// </summary>
        public FormControl2 FormControl
        {
            get => _formControl;
            set
            {
                // The callback raises a change for Name only when the definition actually changes,
                // because Name is read from it.
                SetProperty(ref _formControl, value,
                    () => OnPropertyChanged(nameof(Name)));
                // These two lines run on every assignment, even an equal one; assigning null gives
                // a null Title and IsReadOnly false, since Configuration is then null.
                Title = value?.Title;
                IsReadOnly = Configuration?.ReadOnly ?? false;
            }
        }
        #endregion


        #region Properties
        public DynamicControlBase()
        {
        }

        /// <summary>
        /// ControlId, Type and IsMandatory read FormControl without a null check, so they require
        /// FormControl to be set first, unlike Name and Configuration.
        /// </summary>
        public long ControlId => FormControl.Id;

        public virtual string Name => FormControl?.Name;

        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public virtual FormControlType Type => FormControl.Type;
        public virtual ControlConfigurationBase Configuration => FormControl?.Configuration;
        public virtual bool IsMandatory => FormControl.IsMandatory;

        /// <summary>
        /// Determines whether control has readonly support or not.
        /// </summary>
        public virtual bool IsReadOnly { get => _isReadOnly; set => SetProperty(ref _isReadOnly, value,()=> { IsEnabled = !value; App.BeginInvokeOnMainThread(OnReadonlyChanged); }); }

        /// <summary>
        /// Queued on the main thread after IsReadOnly changes, by which point IsEnabled has already
        /// been set to its inverse.
        /// </summary>
        protected virtual void OnReadonlyChanged()
        {

        }

        public virtual bool IsEmpty { get; protected set; }
        public virtual bool IsControlFocusable { get => true; }

        int IDynamicControl.Height { get; set; }
        int IDynamicControl.Width { get; set; }
        /// <summary>
        /// ShouldFocus is false whenever Configuration is null or IsFocused is not true, even for
        /// an empty control.
        /// </summary>
        public virtual bool ShouldFocus => IsEmpty && Configuration?.IsFocused == true;
        public virtual bool ShouldSave => true;
        public virtual bool IsTraining { get; set; }

        /// <summary>
        /// Determines whether control can be on page or in popup'
        /// </summary>
        public virtual bool IsExclusive => false;
        #endregion


        #region Public methods

        public ControlConfigurationBase LinkedControlConfiguration { get; set; }


        /// <summary>
        /// Callback for initialization.
        /// </summary>
        public async Task Init()
        {
            // OnInitialized completes before the UI hook is queued, but SubscribeEvents runs
            // straight after queueing, so it may run before OnInitializedUI has executed.
            await OnInitialized();
            App.BeginInvokeOnMainThread(OnInitializedUI);
            SubscribeEvents();
            return;
        }

        /// <summary>
        /// Performs necessary actions to focus on the control.
        /// </summary>
        public virtual bool RequestFocus()
        {
            // Focus goes to whatever GetToolkitUIElement returns, which is this view unless a
            // subclass overrides it.
            return GetToolkitUIElement().Focus();
        }

        /// <summary>
        /// Callback for OnInit.
        /// </summary>
        protected virtual Task OnInitialized()
        {
            return Task.CompletedTask;
        }

        protected virtual void OnInitializedUI()
        {
            ;
        }

        /// <summary>
        /// Callback for Loading data for the control.
        /// </summary>
        public virtual async Task LoadCustomData()
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// Callback for Loaded control.
        /// </summary>
        public virtual async Task OnLoaded()
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// Callback for data saved.
        /// </summary>
        public virtual async Task OnSaved()
        {
            await Task.CompletedTask;
        }

        public virtual void OnLinkedControlUpdated(string linkedControlValue)
        {

        }

        public virtual void SetValue(FieldValueBase2 controlValue, bool fromDataset)
        {
            // SetValue, GetSelectedValue and GetPreferredLayout have no base behaviour and throw
            // unless a subclass overrides them.
            throw new NotImplementedException();
        }

        /// <summary>
        /// This overload suits values not stored in a field: the setter writes the value, then the
        /// change is raised under the caller's property name.
        /// </summary>
        protected virtual void SetProperty<T>(T oldValue, T newValue, Action<T> setter, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return;

            setter.Invoke(newValue);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Nothing happens on an equal value; otherwise the field is written, the caller's property
        /// is notified, and the optional callback runs last, so dependent notifications follow the
        /// main one.
        /// </summary>
        protected virtual void SetProperty<T>(ref T backingField, T newValue, Action notifyOnPropertyChanged = null, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
                return;

            backingField = newValue;
            OnPropertyChanged(propertyName);
            if (notifyOnPropertyChanged == null)
                return;

            notifyOnPropertyChanged.Invoke();
        }

        /// <summary>
        /// Returns the selected value as a FieldValueBase2.
        /// </summary>
        public virtual Task<FieldValueBase2> GetSelectedValue()
        {
            throw new NotImplementedException();
        }

        public virtual PreferredLayout GetPreferredLayout()
        {
            throw new NotImplementedException();
        }

        public virtual void Show() => IsVisible = true;
        public virtual void Hide() => IsVisible = false;

        public virtual void Unfocus()
        {
        }

        public virtual View GetToolkitUIElement()
        {
            return this;
        }

        public virtual View GetInvalidUIElement()
        {
            return this;
        }

        public virtual void SetError(string error)
        {
            ErrorMessage = error;
        }

        public EditingContext EditingContext { get; set; }

        protected T GetConfig<T>() where T: ControlConfigurationBase
        {
            // Returns null both when there is no configuration and when it is not of type T.
            return Configuration as T;
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            // A change raises ErrorMessage and then HasError, then queues OnErrorChanged; for
            // example, "" to null counts as a change and queues OnErrorChanged(false).
            set => SetProperty(ref _errorMessage, value,
                () =>
                {
                    OnPropertyChanged(nameof(HasError));
                    App.BeginInvokeOnMainThread(() =>
                    {
                        OnErrorChanged(!string.IsNullOrEmpty(value));
                    });
                });
        }

        protected virtual void OnErrorChanged(bool isError)
        {
        }

        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);

        /// <summary>
        /// Replaces any earlier callback, which OnUnFocus then exposes; this class never invokes it
        /// itself.
        /// </summary>
        public void SetUnfocusedEvent(Action<object, FocusEventArgs, IDynamicControl> dynamicControlUnfocused)
        {
            _dynamicControlUnfocused = dynamicControlUnfocused;
        }

        public virtual Task<bool> IsEventFired(string eventName, EditingContext context, FieldValueBase2 storedValue)
        {
            // The base reports false for every event name and context.
            return Task.FromResult(false);
        }

        public Action<object, FocusEventArgs, IDynamicControl> OnUnFocus => _dynamicControlUnfocused;

        public string ControlKey { get; set; }
        #endregion


        protected virtual void SubscribeEvents()
        {

        }

        protected virtual void UnsubscribeEvents()
        {

        }

        /// <summary>
        /// Dispose only calls UnsubscribeEvents; FormControl, the unfocus callback and the other
        /// state are left as they are.
        /// </summary>
        public virtual void Dispose()
        {
            UnsubscribeEvents();
        }
    }
}
