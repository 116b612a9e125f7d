/*
 * Touch phases from Entered to Cancelled, plus the handler delegate that receives
 * TouchActionEventArgs.
 */
namespace MoDel.TouchTracking
{
    public enum TouchActionType
    {
        Entered,
        Pressed,
        Moved,
        Released,
        Exited,
        Cancelled
    }

    public delegate void TouchActionEventHandler(object sender, TouchActionEventArgs args);
}
