namespace MoDel.Helpers
{
    /// <summary>
    /// MessagingCenter message names sent by the helpers; the view models subscribe to the same
    /// text.
    /// </summary>
    public static class MessagingCenterHelperKeys
    {
        /// <summary>
        /// Sent with a VehicleRemovedEventArgs once every document of a vehicle is delivered and
        /// the vehicle is closed.
        /// </summary>
        public const string VehicleCompleted = "VehicleCompleted";
    }
}
