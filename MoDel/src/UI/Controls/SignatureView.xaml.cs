/*
 * A signature pad that records touch strokes as SkiaSharp paths, draws them over an optional
 * loaded bitmap, and exports the result as PNG bytes or base64. Touch events enter
 * OnTouchEffectAction, which keeps one open path per touch id and moves it to the completed list
 * on release. Each change invalidates the canvas so OnCanvasViewPaintSurface redraws the bitmap,
 * then the completed paths, then the in-progress paths. The first stroke movement raises the
 * started notification, and it is not raised again until IsStarted is reset. Each finished stroke
 * stamps SignedAt and raises the changed notification.
 */
using MoDel.TouchTracking;
using MoDel.UI.Helpers;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignatureView : ContentView
    {
        /// <summary>
        /// Image set through SetImage and drawn at the origin beneath the strokes, both on screen
        /// and in GetImage; null before any image is set and after Clear.
        /// </summary>
        SKBitmap _savedBitmap;

        public static readonly BindableProperty SignatureChangedCommandProperty = BindableProperty.Create(nameof(SignatureChangedCommand), typeof(ICommand), typeof(SignatureView), null, BindingMode.TwoWay);
        public static readonly BindableProperty SignatureStartedCommandProperty = BindableProperty.Create(nameof(SignatureStartedCommand), typeof(ICommand), typeof(SignatureView), null, BindingMode.TwoWay);
        public static readonly BindableProperty ClearCommandProperty = BindableProperty.Create(nameof(ClearCommand), typeof(ICommand), typeof(SignatureView), null, BindingMode.TwoWay);
        /// <summary>
        /// MinValue means no stroke has finished yet; Clear restores it.
        /// </summary>
        public static readonly BindableProperty SignedAtProperty = BindableProperty.Create(nameof(SignedAt), typeof(DateTimeOffset), typeof(SignatureView), DateTimeOffset.MinValue, BindingMode.TwoWay);
        public static readonly BindableProperty IsStartedProperty = BindableProperty.Create(nameof(IsStarted), typeof(bool), typeof(SignatureView), false, BindingMode.TwoWay);
        /// <summary>
        /// The callback fires only when the value actually changes, so ErrorLabel keeps its XAML
        /// state until HasError or ErrorMessage is first set to a different value.
        /// </summary>
        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(SignatureView), false, BindingMode.TwoWay, propertyChanged: HasErrorChanged);
        public static readonly BindableProperty ErrorMessageProperty = BindableProperty.Create(nameof(ErrorMessage), typeof(string), typeof(SignatureView), null, BindingMode.TwoWay, propertyChanged: ErrorMessageChanged);
        /// <summary>
        /// Both color properties trigger a repaint, but GetImage always strokes with Color, even
        /// while the view is disabled.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(SignatureView), Color.Black, BindingMode.TwoWay, propertyChanged: InvalidateOnPropertyChanged);
        public static readonly BindableProperty DisabledColorProperty = BindableProperty.Create(nameof(DisabledColor), typeof(Color), typeof(SignatureView), Color.Gray, BindingMode.TwoWay, propertyChanged: InvalidateOnPropertyChanged);

        /// <summary>
        /// Keyed by touch id so several fingers can draw at once; an entry moves to _completedPaths
        /// on release or is dropped on cancel.
        /// </summary>
        readonly Dictionary<long, SKPath> _inProgressPaths = new Dictionary<long, SKPath>();
        readonly List<SKPath> _completedPaths = new List<SKPath>();

        public event EventHandler SignatureStarted;
        public event EventHandler SignatureChanged;


        public SignatureView()
        {
            InitializeComponent();

            // Set after InitializeComponent so the command exists once the view is built; a value
            // assigned later through a binding replaces it.
            ClearCommand = new Command(Clear);
        }



        static void ErrorMessageChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var signatureView = (SignatureView)bindable;
            signatureView.ErrorLabel.Text = (string)newvalue;
        }


        static void HasErrorChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var signatureView = (SignatureView)bindable;
            signatureView.ErrorLabel.IsVisible = (bool)newvalue;
        }


        static void InvalidateOnPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var signatureView = (SignatureView)bindable;
            signatureView.CanvasView.InvalidateSurface();
        }

        public ICommand SignatureChangedCommand
        {
            get { return (ICommand)GetValue(SignatureChangedCommandProperty); }
            set { SetValue(SignatureChangedCommandProperty, value); }
        }


        public ICommand SignatureStartedCommand
        {
            get { return (ICommand)GetValue(SignatureStartedCommandProperty); }
            set { SetValue(SignatureStartedCommandProperty, value); }
        }


        public ICommand ClearCommand
        {
            get { return (ICommand)GetValue(ClearCommandProperty); }
            set { SetValue(ClearCommandProperty, value); }
        }


        public DateTimeOffset SignedAt
        {
            get { return (DateTimeOffset)GetValue(SignedAtProperty); }
            set { SetValue(SignedAtProperty, value); }
        }


        public bool IsStarted
        {
            get { return (bool)GetValue(IsStartedProperty); }
            set { SetValue(IsStartedProperty, value); }
        }


        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
            set { SetValue(HasErrorProperty, value); }
        }


        public string ErrorMessage
        {
            get { return (string)GetValue(ErrorMessageProperty); }
            set { SetValue(ErrorMessageProperty, value); }
        }


        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }


        public Color DisabledColor
        {
            get { return (Color)GetValue(DisabledColorProperty); }
            set { SetValue(DisabledColorProperty, value); }
        }


        /// <summary>
        /// Convert.FromBase64String throws on null or malformed input, so nothing changes in that
        /// case.
        /// </summary>
        public void SetImage(string imageInBase64)
        {
            var bytes = DecodeBase64(imageInBase64);
            SetImage(bytes);
        }

        public void SetImage(byte[] imageBytes)
        {
            // The new bitmap replaces any previous one, while strokes already drawn stay on top of
            // it; if SKBitmap.Decode returns null, no image is shown.
            var bitmap = SKBitmap.Decode(imageBytes);
            _savedBitmap = bitmap;
            CanvasView.InvalidateSurface();
        }

        public string GetEncodedImage()
        {
            var bytes = GetImage();
            return EncodeToBase64(bytes);
        }

        public byte[] GetImage()
        {
            // Uses the canvas size in pixels, truncated to int, which matches the coordinate space
            // ConvertToPixel records strokes in, so the export lines up with the screen.
            SKImageInfo info = new SKImageInfo((int)CanvasView.CanvasSize.Width, (int)CanvasView.CanvasSize.Height);

            using (SKSurface surface = SKSurface.Create(info))
            {
                SKCanvas canvas = surface.Canvas;

                if (_savedBitmap != null)
                {
                    canvas.DrawBitmap(_savedBitmap, 0, 0);
                }


                // Only completed paths are exported; a stroke still under a finger is left out.
                using (SKPaint paint = new SKPaint
                {
                    Style = SKPaintStyle.Stroke,
                    Color = Color.ToSKColor(),
                    StrokeWidth = ScreenHelper.GetScaled(3),
                    StrokeCap = SKStrokeCap.Round,
                    StrokeJoin = SKStrokeJoin.Round,
                    FilterQuality = SKFilterQuality.High,
                    IsDither = true
                })
                {
                    foreach (SKPath path in _completedPaths)
                    {
                        canvas.DrawPath(path, paint);
                    }
                }

                using (var image = surface.Snapshot())
                {
                    // PNG is lossless, so the image is written without compression artifacts.
                    var data = image.Encode(SKEncodedImageFormat.Png, 100);
                    return data.ToArray();
                }
            }
        }

        private static string EncodeToBase64(byte[] imageBytes)
        {
            var base64String = System.Convert.ToBase64String(imageBytes);
            return base64String;
        }

        private static byte[] DecodeBase64(string imageInBase64)
        {
            var bytes = System.Convert.FromBase64String(imageInBase64);
            return bytes;
        }


        /// <summary>
        /// Resets state without raising SignatureChanged or SignatureChangedCommand, so listeners
        /// are not told about a clear.
        /// </summary>
        public void Clear()
        {
            IsStarted = false;
            _savedBitmap = null;
            _inProgressPaths.Clear();
            _completedPaths.Clear();
            SignedAt = DateTimeOffset.MinValue;
            CanvasView.InvalidateSurface();
        }

        /// <summary>
        /// For example, touch id 5 pressing, moving twice and releasing gives MoveTo plus two
        /// LineTo segments, one started notification on the first move, and one changed
        /// notification on release.
        /// </summary>
        void OnTouchEffectAction(object sender, TouchActionEventArgs args)
        {
            switch (args.Type)
            {
                case TouchActionType.Pressed:
                    // A second Pressed for an id that is already open is ignored, so the existing
                    // path is not overwritten.
                    if (!_inProgressPaths.ContainsKey(args.Id))
                    {
                        SKPath path = new SKPath();
                        path.MoveTo(ConvertToPixel(args.Location));
                        _inProgressPaths.Add(args.Id, path);
                        CanvasView.InvalidateSurface();
                    }
                    break;

                case TouchActionType.Moved:
                    if (_inProgressPaths.ContainsKey(args.Id))
                    {
                        SKPath path = _inProgressPaths[args.Id];
                        path.LineTo(ConvertToPixel(args.Location));
                        CanvasView.InvalidateSurface();
                        // Started is raised on movement, not on press; a tap with no movement
                        // still becomes a completed single-point path and raises changed without
                        // started.
                        OnSignatureStarted();
                    }
                    break;

                case TouchActionType.Released:
                    if (_inProgressPaths.ContainsKey(args.Id))
                    {
                        _completedPaths.Add(_inProgressPaths[args.Id]);
                        _inProgressPaths.Remove(args.Id);
                        CanvasView.InvalidateSurface();
                        OnSignatureChanged();
                    }
                    break;

                // A cancelled stroke is discarded with no notification, and nothing is added to
                // _completedPaths.
                case TouchActionType.Cancelled:
                    if (_inProgressPaths.ContainsKey(args.Id))
                    {
                        _inProgressPaths.Remove(args.Id);
                        CanvasView.InvalidateSurface();
                    }
                    break;
            }
        }

        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKCanvas canvas = args.Surface.Canvas;
            // Every frame redraws everything from state, so the previous contents must be wiped
            // first.
            canvas.Clear();

            if (_savedBitmap != null)
            {
                if (IsEnabled)
                {
                    canvas.DrawBitmap(_savedBitmap, 0, 0);
                }
                else
                {
                    // The lighting filter computes RGB times the multiply color plus the add color
                    // and leaves alpha untouched. With an empty multiply, every visible pixel
                    // becomes DisabledColor, and transparent areas stay transparent.
                    using (var paint = new SKPaint
                    {
                        ColorFilter = SKColorFilter.CreateLighting(SKColor.Empty, DisabledColor.ToSKColor()),
                        FilterQuality = SKFilterQuality.High,
                        IsDither = true
                    })
                    {
                        canvas.DrawBitmap(_savedBitmap, 0, 0, paint);
                    }
                }
            }

            // Stroke width is scaled through ScreenHelper so the line looks about the same
            // thickness across screen densities.
            using (SKPaint paint = new SKPaint
            {
                Style = SKPaintStyle.Stroke,
                Color = IsEnabled ? Color.ToSKColor() : DisabledColor.ToSKColor(),
                StrokeWidth = ScreenHelper.GetScaled(3),
                StrokeCap = SKStrokeCap.Round,
                StrokeJoin = SKStrokeJoin.Round,
                FilterQuality = SKFilterQuality.High,
                IsDither = true
            })
            {
                // Completed strokes are drawn before in-progress ones with the same paint, so a
                // live stroke appears on top.
                foreach (SKPath path in _completedPaths)
                {
                    canvas.DrawPath(path, paint);
                }

                foreach (SKPath path in _inProgressPaths.Values)
                {
                    canvas.DrawPath(path, paint);
                }
            }

        }

        /// <summary>
        /// Maps a location in view units to canvas pixels. For example, with Width 300 and
        /// CanvasSize.Width 900, x 100 becomes 300.
        /// </summary>
        SKPoint ConvertToPixel(Point pt)
        {
            return new SKPoint((float)(CanvasView.CanvasSize.Width * pt.X / CanvasView.Width),
                               (float)(CanvasView.CanvasSize.Height * pt.Y / CanvasView.Height));
        }

        void OnSignatureStarted()
        {
            // The guard makes the notification fire at most once until Clear or a binding sets
            // IsStarted back to false.
            if (IsStarted) return;
            IsStarted = true;

            // handle signature started event
            SignatureStarted?.Invoke(this, EventArgs.Empty);
            // The command runs only when CanExecute(null) returns true; a null command is skipped.
            if (SignatureStartedCommand?.CanExecute(null) == true)
                SignatureStartedCommand.Execute(null);
        }

        private void OnSignatureChanged()
        {
            // Stamped with local time on every finished stroke, so it holds the time of the latest
            // stroke, not the first one.
            SignedAt = DateTimeOffset.Now;

            // handle signature changed event
            SignatureChanged?.Invoke(this, EventArgs.Empty);
            if (SignatureChangedCommand?.CanExecute(null) == true)
                SignatureChangedCommand.Execute(null);
        }
    }

}
