namespace MoDel.ViewModels
{
    /// <summary>
    /// Names the vehicle a message is about, such as VehicleDeactivatedOnError.
    /// </summary>
    public class VehicleEventArgs
    {
        public long? VehicleId { get; set; }
    }
}
