/*
 * Send state with implicit values: Pending 0, ServerError 1, Sent 2.
 */
namespace MoDel.DataLayer.Entities
{
    public enum DataStatus
    {
        Pending,
        ServerError,
        Sent
    }
}
