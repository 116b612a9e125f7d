/*
 * Status icons for a vehicle card, fixed at values 0 to 2.
 */
namespace MoDel.Models
{
    public enum VehicleCardStatusIcon
    {
        Error = 0,
        Locked = 1,
        Sending = 2
    }
}
