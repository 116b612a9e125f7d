namespace MoDel.ViewModels
{
    /// <summary>
    /// Names of the MessagingCenter messages the view models subscribe to and send; each is the
    /// name the senders of that message use.
    /// </summary>
    public static class MessagingCenterKeys
    {
        public const string DocumentStatusChanged = "DocumentStatusChanged";
        public const string PushedJobDownloaded = "PushedJobDownloaded";
        public const string PushedJobRemoved = "PushedJobRemoved";
        public const string PushedNotificationsReceived = "PushedNotificationsReceived";
        public const string SimpleMessagePopupClosed = "SimpleMessagePopupClosed";
        public const string VehicleCompleted = "VehicleCompleted";
        public const string VehicleTypeChanged = "VehicleTypeChanged";
    }
}
