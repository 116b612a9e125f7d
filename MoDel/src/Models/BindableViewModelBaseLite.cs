using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MoDel.Models
{
    /// <summary>
    /// The light counterpart of <see cref="ViewModels.BindableViewModelBase"/> for list and card models:
    /// a plain <see cref="INotifyPropertyChanged"/> instead of a BindableObject, so models can be
    /// built and filled off the main thread.
    /// </summary>
    public abstract class BindableViewModelBaseLite : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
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
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
                return;
            backingField = newValue;
            OnPropertyChanged(propertyName);
            onChanged?.Invoke();
        }
    }
}
