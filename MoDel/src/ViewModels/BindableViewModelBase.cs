using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    public abstract class BindableViewModelBase : BindableObject
    {
        /// <summary>
        ///         Sets the property by newValue and fires the <see cref="INotifyPropertyChanged.PropertyChanged" />
        ///         event when current value NOT EQUAL TO <paramref name="newValue" />.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="oldValue">Current value.</param>
        /// <param name="newValue">New value.</param>
        /// <param name="setter">Action that stores the new value.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void SetProperty<T>
            (T oldValue, T newValue, System.Action<T> setter, [CallerMemberName] string propertyName = null)
        {
            // Equal values return early, so the setter never runs and no change event fires for
            // them.
            if (EqualityComparer<T>.Default.Equals(oldValue, newValue))
                return;
            setter(newValue);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        ///         Sets the property by newValue and fires the <see cref="INotifyPropertyChanged.PropertyChanged" />
        ///         event when current value NOT EQUAL TO <paramref name="newValue" />.
        /// </summary>
        /// <typeparam name="T">Type of the value.</typeparam>
        /// <param name="backingField">Current value.</param>
        /// <param name="newValue">New value.</param>
        /// <param name="onChanged">Action invoked after the value had been changed.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void SetProperty<T>
            (ref T backingField, T newValue, System.Action onChanged = null, [CallerMemberName] string propertyName = null)
        {
            // Equal values leave the field untouched and skip both the change event and the
            // callback.
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
                return;
            backingField = newValue;
            // The event fires before the callback, so the callback sees the new value already
            // stored and announced.
            OnPropertyChanged(propertyName);
            onChanged?.Invoke();
        }
    }
}
