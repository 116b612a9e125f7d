using System;
using MoDel.UI.Helpers;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A Forms9Patch frame that can keep a height-to-width ratio and a minimum height. With
    /// HeightToWidthFactor above 0 the frame fills its width and asks for width times the factor
    /// as its height; MinHeightRequest is the least height it asks for.
    /// </summary>
    public class CustomFrameF9P : Forms9Patch.Frame
    {
        public static readonly BindableProperty HeightToWidthFactorProperty = BindableProperty.Create(nameof(HeightToWidthFactor), typeof(double), typeof(CustomFrameF9P), 0d, propertyChanged: InvalidateMeasureOnPropertyChanged);
        public static readonly BindableProperty MinHeightRequestProperty = BindableProperty.Create(nameof(MinHeightRequest), typeof(double), typeof(CustomFrameF9P), 0d, propertyChanged: InvalidateMeasureOnPropertyChanged);

        public double HeightToWidthFactor
        {
            get { return (double)GetValue(HeightToWidthFactorProperty); }
            set { SetValue(HeightToWidthFactorProperty, value); }
        }

        public double MinHeightRequest
        {
            get { return (double)GetValue(MinHeightRequestProperty); }
            set { SetValue(MinHeightRequestProperty, value); }
        }

        static void InvalidateMeasureOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((CustomFrameF9P)bindable).InvalidateMeasure();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var sizeRequest = base.OnMeasure(widthConstraint, heightConstraint);

            // An unbounded width has no height to derive, so the ratio only applies to a finite
            // constraint.
            if (HeightToWidthFactor > 0 && !double.IsInfinity(widthConstraint))
            {
                sizeRequest = ScreenHelper.OnMeasureControl(sizeRequest, widthConstraint, HeightToWidthFactor);
            }

            if (sizeRequest.Request.Height < MinHeightRequest)
            {
                sizeRequest = new SizeRequest(new Size(sizeRequest.Request.Width, MinHeightRequest), sizeRequest.Minimum);
            }

            return sizeRequest;
        }
    }
}
