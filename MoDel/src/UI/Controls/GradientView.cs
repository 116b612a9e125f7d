/*
 * Draws a two-colour gradient that fills the whole view, on a SkiaSharp canvas view that the
 * constructor installs as the control's content. Seven bindable properties hold the gradient
 * settings, and all of them share one change callback that invalidates the canvas, so the paint
 * handler runs again and reads the current values. The paint handler builds one of two shaders. A
 * linear shader runs top to bottom or left to right. A radial shader centres on the canvas middle
 * with half the shorter side as radius unless told otherwise, and can be stretched into an ellipse
 * that matches the canvas aspect.
 */
using System;

using Xamarin.Forms;

using SkiaSharp;
using SkiaSharp.Views.Forms;

namespace MoDel.UI.Controls
{
	public class GradientView : ContentView
	{
        /// <summary>
        /// A negative X or Y, as in the default (-1, -1), centres the radial gradient on the
        /// canvas; otherwise the point is used directly in canvas pixels.
        /// </summary>
        public static BindableProperty GradientCenterProperty =
            BindableProperty.Create("GradientCenter",
                typeof(Point), typeof(GradientView),
                new Point(-1, -1), propertyChanged: OnGradientChanged);

        /// <summary>
        /// A negative radius, as with the default -1, is replaced at draw time by half of the
        /// canvas's shorter side.
        /// </summary>
        public static BindableProperty GradientRadiusProperty =
            BindableProperty.Create("GradientRadius",
                typeof(float), typeof(GradientView),
                -1f, propertyChanged: OnGradientChanged);

        public static BindableProperty GradientTypeProperty =
            BindableProperty.Create("GradientType",
                typeof(GradientType), typeof(GradientView),
                GradientType.Linear, propertyChanged: OnGradientChanged);

        /// <summary>
        /// Only affects radial gradients: when true and the canvas is not square, the circle is
        /// stretched along the longer side.
        /// </summary>
        public static BindableProperty EllipticGradientProperty =
            BindableProperty.Create("EllipticGradient",
                typeof(bool), typeof(GradientView),
                true, propertyChanged: OnGradientChanged);

        /// <summary>
        /// Only affects linear gradients: false runs the gradient from the top edge to the bottom
        /// edge, true from the left edge to the right edge.
        /// </summary>
        public static BindableProperty HorizontalProperty =
            BindableProperty.Create("Horizontal",
                typeof(bool), typeof(GradientView),
                false, propertyChanged: OnGradientChanged);

        /// <summary>
        /// Both colours default to transparent, so the view shows nothing until at least one of
        /// them is set.
        /// </summary>
        public static BindableProperty StartColorProperty =
            BindableProperty.Create("StartColor",
                typeof(Color), typeof(GradientView),
                Color.Transparent, propertyChanged: OnGradientChanged);

        public static BindableProperty EndColorProperty =
            BindableProperty.Create("EndColor",
                typeof(Color), typeof(GradientView),
                Color.Transparent, propertyChanged: OnGradientChanged);

        /// <summary>
        /// Any change of a gradient property, set in code, by a style or by a binding, redraws the canvas.
        /// </summary>
        static void OnGradientChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (((GradientView)bindable).Content as SKCanvasView)?.InvalidateSurface();
        }

        public Point GradientCenter
        {
            // Storing through the bindable property fires the redraw callback, and the setter then
            // also raises a change notification under the CLR property name.
            set { SetValue(GradientCenterProperty, value); OnPropertyChanged(nameof(GradientCenter)); }
            get { return (Point)GetValue(GradientCenterProperty); }
        }

        public float GradientRadius
        {
            set { SetValue(GradientRadiusProperty, value); OnPropertyChanged(nameof(GradientRadius)); }
            get { return (float)GetValue(GradientRadiusProperty); }
        }

        public GradientType GradientType
        {
            set { SetValue(GradientTypeProperty, value); OnPropertyChanged(nameof(GradientType)); }
            get { return (GradientType)GetValue(GradientTypeProperty); }
        }

        public bool EllipticGradient
        {
            set { SetValue(EllipticGradientProperty, value); OnPropertyChanged(nameof(EllipticGradient)); }
            get { return (bool)GetValue(EllipticGradientProperty); }
        }

        public bool Horizontal
        {
            set { SetValue(HorizontalProperty, value); OnPropertyChanged(nameof(Horizontal)); }
            get { return (bool)GetValue(HorizontalProperty); }
        }

        public Color StartColor
        {
            set { SetValue(StartColorProperty, value); OnPropertyChanged(nameof(StartColor)); }
            get { return (Color)GetValue(StartColorProperty); }
        }

        public Color EndColor
        {
            set { SetValue(EndColorProperty, value); OnPropertyChanged(nameof(EndColor)); }
            get { return (Color)GetValue(EndColorProperty); }
        }

        public GradientView()
        {
            InitializeComponent();

            // The canvas has to stay the Content, because the change callback looks for it there;
            // if Content is replaced by another view, property changes no longer trigger a redraw.
            SKCanvasView canvasView = new SKCanvasView();
            canvasView.PaintSurface += OnCanvasViewPaintSurface;
            Content = canvasView;
        }
        void InitializeComponent()
        {
        }

        /// <summary>
        /// Runs whenever the surface is invalidated or resized; info.Width and info.Height give the
        /// surface size in pixels, which is the unit for every position below.
        /// </summary>
        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            // Get the image information
            SKImageInfo info = args.Info;

            // Create an SKColor array based on the gradient colors
            SKColor[] gradientColors = { StartColor.ToSKColor(), EndColor.ToSKColor() };

            // Set the SKShader object, depending on
            //  gradient type and layout
            SKShader shader = null;

            // If GradientType is neither Linear nor Radial, shader stays null and the rectangle is
            // drawn with a paint that has no shader.
            if (GradientType == GradientType.Linear)
            {
                // Set the gradient endpoints
                SKPoint gradientStart = new SKPoint(0, 0);
                // Only the end point changes; the gradient always starts at the top-left corner.
                SKPoint gradientEnd = Horizontal ?
                    new SKPoint(info.Width, 0) :
                    new SKPoint(0, info.Height);

                // Create linear gradient shader
                shader = SKShader.CreateLinearGradient(gradientStart,
                                                        gradientEnd,
                                                        gradientColors,
                                                        SKShaderTileMode.Clamp);
            }
            else if (GradientType == GradientType.Radial)
            {
                // Determine gradient center
                SKPoint center;

                // -1,-1 means "center of intrinsic image")
                if (GradientCenter.X < 0 || GradientCenter.Y < 0)
                {
                    center = new SKPoint(info.Width / 2f, info.Height / 2f);
                }
                else
                {
                    center = GradientCenter.ToSKPoint();
                }

                // Determine gradient radius
                float radius = GradientRadius;
                // For a 300 by 200 canvas, the default radius becomes 100.
                if (radius < 0)
                {
                    // Default gradient radius is minimum dimension / 2
                    radius = Math.Min(info.Width, info.Height) / 2f;
                }

                // Set the render transform scaling
                float scaleX, scaleY;

                if (!EllipticGradient || info.Width == info.Height)
                {
                    // No scaling if elliptic flag is false
                    //  or intrinsic image is already circular
                    scaleX = 1;
                    scaleY = 1;
                }
                else if (info.Width < info.Height)
                {
                    scaleX = 1;
                    // Example: on a 200 by 400 canvas scaleY is 2, the default centre (100, 200)
                    // becomes (100, 100), and the scale matrix maps it back to (100, 200) while
                    // stretching the radius-100 circle to 200 vertically, so the ellipse reaches
                    // all four edges.
                    scaleY = (float)info.Height / info.Width;
                    center.Y /= scaleY;
                }
                else
                {
                    // Mirrors the tall case: X is divided by the aspect ratio so that the scale
                    // matrix puts the centre back at its intended position.
                    scaleX = (float)info.Width / info.Height;
                    scaleY = 1;
                    center.X /= scaleX;
                }

                // Create radial gradient shader
                shader = SKShader.CreateRadialGradient(center,
                                                        radius,
                                                        gradientColors,
                                                        null,
                                                        SKShaderTileMode.Clamp,
                                                        SKMatrix.MakeScale(scaleX, scaleY));
            }

            // Create paint object with this shader
            SKPaint paint = new SKPaint

            {
                Style = SKPaintStyle.Fill,
                Shader = shader,
                IsAntialias = true
            };

            // Get the canvas
            SKCanvas canvas = args.Surface.Canvas;

            // Clear and draw the rectangle with the gradient
            canvas.Clear();
            // Clearing to transparent and then covering the full surface means no earlier frame
            // shows through.
            canvas.DrawRect(new SKRect(0, 0, info.Width, info.Height), paint);
        }
    }
}
