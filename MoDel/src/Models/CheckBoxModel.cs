/*
 * Holds a bindable title and checked state for one check box. Both setters go through the base
 * class's SetProperty.
 */
using MoDel.ViewModels;

namespace MoDel.Models
{
    public class CheckBoxModel : BindableViewModelBase
    {
        private bool _isChecked;
        private string _title;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsChecked
        {
            get => _isChecked;
            set => SetProperty(ref _isChecked, value);
        }
    }
}
