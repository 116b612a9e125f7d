/*
 * An immutable pair of a vehicle id and a PIN code string, both fixed at construction.
 */
namespace MoDel.Models
{
    public class PinCodeConfirmationModel
    {
        public long VehicleId { get; }
        public string PinCode { get; }

        public PinCodeConfirmationModel(long vehicleId, string pinCode)
        {
            VehicleId = vehicleId;
            PinCode = pinCode;
        }
    }
}
