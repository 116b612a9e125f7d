/*
 * Contracts for form fields built at runtime. IDynamicControl carries a field's identity,
 * configuration and flags, and moves values in and out as FieldValueBase2. It also supplies
 * Xamarin.Forms views for normal and invalid display and reports focus loss through a callback.
 * The smaller interfaces add optional abilities: error text, a control key, validation, read-only
 * switching, a previous value, and form navigation with Back, Next, Skip and Copy.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using MoDel.DataForms;
using www.ralrador.com.MoDel.Entities;
using Xamarin.Forms;

namespace MoDel.UI.DynamicControls
{
    public interface IDynamicControl
    {
        long ControlId { get; }
        string Name { get; }
        string Title { get; }
        FormControl2 FormControl { get; set; }
        FormControlType Type { get; }
        ControlConfigurationBase Configuration { get; }
        bool IsMandatory { get; }
        bool IsEmpty { get; }
        bool IsReadOnly { get; } 
        bool IsControlFocusable { get; }
        int Height { get; set; }
        int Width { get; set; }
        bool ShouldFocus { get; }
        bool ShouldSave { get; }
        bool IsTraining { get; set; }
        bool IsExclusive { get; }

        Task Init();
        Task LoadCustomData();
        Task OnLoaded();
        Task OnSaved();
        bool RequestFocus();
        /// <summary>
        /// Takes a FieldValueBase2 plus a fromDataset flag; GetSelectedValue returns the current
        /// value as the same type, asynchronously.
        /// </summary>
        void SetValue(FieldValueBase2 controlValue, bool fromDataset);
        Task<FieldValueBase2> GetSelectedValue();
        PreferredLayout GetPreferredLayout();
        void Show();
        void Hide();
        View GetToolkitUIElement();
        View GetInvalidUIElement();
        void SetError(string error);
        EditingContext EditingContext { get; set; }
        /// <summary>
        /// The registered callback receives the sender, the focus event and the control itself, so
        /// one handler can serve many controls.
        /// </summary>
        void SetUnfocusedEvent(System.Action<object, FocusEventArgs, IDynamicControl> dynamicControl);
        Task<bool> IsEventFired(string eventName, EditingContext context, FieldValueBase2 storedValue);
        /// <summary>
        /// OnLinkedControlUpdated receives the linked value as a string, alongside the
        /// configuration held here.
        /// </summary>
        ControlConfigurationBase LinkedControlConfiguration { get; set; }
        void OnLinkedControlUpdated(string linkedControlValue);
        void Unfocus();
    }

    public interface IHasError
    {
        string ErrorMessage { get; set; }
        bool HasError { get; }
    }

    public interface IHasControlKey
    {
        string ControlKey { get; set; }
    }



    public interface IValidatable
    {
        string Validate();
    }

    public interface INavigationControl : INotifyPropertyChanged
    {
        NavigationTitles NavigationTitles { get; }
        Task<bool> Back();
        Task<bool> Next();
        Task<bool> Skip();
        Task<bool> Copy();
        Task UpdateTitles();
    }

    public interface ISupportsReadonly
    {
        bool IsReadOnly { get; set; }
    }

    public interface IPreviousValue
    {
        FieldValueBase2 PreviousValue { get; set; }
    }

    public interface IVirtualDynamicControl
    {
        string GetControlKey();
    }

    public interface ILocalDynamicControl
    {
        bool ShouldSaveControll();
    }
}
