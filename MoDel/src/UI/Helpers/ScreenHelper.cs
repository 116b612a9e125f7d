/*
 * Scales device-independent values by the device's scaling factor. It also computes a size request
 * that fills the offered width while keeping a given height-to-width ratio. The int overload of
 * OnMeasureControl derives that ratio from a width and height, then hands off to the double
 * overload.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace MoDel.UI.Helpers
{
    public static class ScreenHelper
    {
        public static float ScalingFactor { get; } = (float)Device.Info.ScalingFactor;
        // Don't use float, because each multiplication and division by a floating number may change
        // the precision of the result which leads to undesired visual result!
        // It's important to use a double
        public static double ScalingFactorDouble { get; } = Device.Info.ScalingFactor;

        public static float GetScaled(float dp)
        {
            return ScalingFactor * dp;
        }

        public static double GetScaled(double dp)
        {
            return ScalingFactorDouble * dp;
        }

        public static SizeRequest OnMeasureControl(SizeRequest sizeRequest,
            double widthConstraint,
            int width,
            int height)
        {
            // With a zero or negative dimension no ratio can be formed, so the request passes
            // through unchanged; otherwise 200 wide by 100 high gives a ratio of 0.5.
            if (width <= 0 || height <= 0)
            {
                return sizeRequest;
            }

            double heightToWidthFactor = (double)height / width;

            return OnMeasureControl(sizeRequest,
                widthConstraint,
                heightToWidthFactor);
        }

        public static SizeRequest OnMeasureControl(SizeRequest sizeRequest,
            double widthConstraint,
            double heightToWidthFactor)
        {
            // Width is the larger of the requested and offered widths, and height follows the
            // ratio: request 300, constraint 400 and ratio 0.5 give 400 by 200. A non-positive
            // result keeps the requested height, and the minimum is kept as is.
            double width = Math.Max(sizeRequest.Request.Width, widthConstraint);

            double height = sizeRequest.Request.Height;
            double potentialHeight = width * heightToWidthFactor;
            if (potentialHeight > 0)
            {
                height = potentialHeight;
            }

            return new SizeRequest(new Size(width, height), sizeRequest.Minimum);
        }
    }
}
