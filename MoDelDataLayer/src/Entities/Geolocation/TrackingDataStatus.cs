/*
 * Values run from 0 to 3; NotSent is a second name for Pending.
 */
namespace MoDel.DataLayer.Entities.Geolocation
{
    public enum TrackingDataStatus
    {
        Pending,
        ServerError,
        Error,
        Sent,

        NotSent = Pending
    }
}
