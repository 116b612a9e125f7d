using System;
using Xamarin.Forms;

namespace MoDel.TouchTracking
{
    /// <summary>
    /// One touch event: which finger (Id), what happened to it (Type) and where, in
    /// device-independent units relative to the element the effect is attached to.
    /// </summary>
    public class TouchActionEventArgs : EventArgs
    {
        public TouchActionEventArgs(long id, TouchActionType type, Point location)
        {
            Id = id;
            Type = type;
            Location = location;
        }

        public long Id { get; }

        public TouchActionType Type { get; }

        public Point Location { get; }
    }
}
