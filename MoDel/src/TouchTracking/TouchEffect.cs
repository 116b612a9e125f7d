using Xamarin.Forms;

namespace MoDel.TouchTracking
{
    /// <summary>
    /// Reports the touches on the element it is attached to through TouchAction. The platform
    /// effect registered as "MoDel.Effects.TouchEffect" reads Capture and Exclusive and hands
    /// each touch to OnTouchAction.
    /// </summary>
    public class TouchEffect : RoutingEffect
    {
        public event TouchActionEventHandler TouchAction;

        public TouchEffect() : base("MoDel.Effects.TouchEffect")
        {
        }

        /// <summary>
        /// Keeps delivering the touch to this element after it leaves the element's bounds.
        /// </summary>
        public bool Capture { get; set; }

        /// <summary>
        /// Keeps the touch from reaching other elements (e.g. a scroll view around the pad).
        /// </summary>
        public bool Exclusive { get; set; }

        public void OnTouchAction(Element element, TouchActionEventArgs args)
        {
            TouchAction?.Invoke(element, args);
        }
    }
}
