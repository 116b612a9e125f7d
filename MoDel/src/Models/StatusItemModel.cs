/*
 * A bindable title and description pair. Both setters go through the base class's SetProperty,
 * like the other bindable models here.
 */
using MoDel.ViewModels;

namespace MoDel.Models
{
    public class StatusItemModel : BindableViewModelBase
    {
        private string _title;
        private string _description;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }
    }
}
