using System.Collections.ObjectModel;

namespace MoDel.Models
{
    /// <summary>
    /// An observable collection of vehicle detail entries, labelled by a Key string.
    /// </summary>
    public class VehicleDetailsList : ObservableCollection<VehicleDetailsBase>
    {
        public string Key { get; set; }
    }
}
