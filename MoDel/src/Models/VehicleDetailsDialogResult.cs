/*
 * The result of a vehicle details dialog: the chosen Edit, Submit or Update option, the vehicle
 * id, and an optional document id.
 */
namespace MoDel.Models
{
    public class VehicleDetailsDialogResult
    {
        public Option SelectedOption { get; set; }
        
        public long VehicleId { get; set; }

        public long? SelectedDocumentId { get; set; }

        public enum Option
        {
            Edit,
            Submit,
            Update
        }
    }
}
