using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Input;
using MoDel.Data;
using MoDel.Models;
using MoDel.TouchTracking;
using MoDel.UI.Helpers;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// Draws a flat-car picture with its damages, and reports taps on it.
    /// Source names the picture and its mask, both read from the binary storage; the mask paints
    /// every region or part in its own ARGB colour. The regions whose mask colour is in
    /// HighlightedList are shaded, and each damage of DamageList is marked by its number.
    /// A tap on the picture runs TappedCommand with a FlatCarTappedInfo: the mask colour under the
    /// finger, and the point as a fraction of the picture's width and height (0..1).
    /// Damage points are fractions of their region's picture; with Source.UseMainCoordinates they
    /// are placed inside the damage's region rectangle of the overall picture.
    /// InvalidateCommand is handed out so the owner can ask for a redraw.
    /// </summary>
    public class FlatCarView : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(FlatCarSource), typeof(FlatCarView), null, propertyChanged: SourceChanged);
        public static readonly BindableProperty DamageListProperty = BindableProperty.Create(nameof(DamageList), typeof(IList), typeof(FlatCarView), null, propertyChanged: CollectionPropertyChanged);
        public static readonly BindableProperty HighlightedListProperty = BindableProperty.Create(nameof(HighlightedList), typeof(IList), typeof(FlatCarView), null, propertyChanged: CollectionPropertyChanged);
        public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(FlatCarView), null);
        public static readonly BindableProperty InvalidateCommandProperty = BindableProperty.Create(nameof(InvalidateCommand), typeof(ICommand), typeof(FlatCarView), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty IsReadonlyProperty = BindableProperty.Create(nameof(IsReadonly), typeof(bool), typeof(FlatCarView), false, propertyChanged: RedrawOnPropertyChanged);

        static readonly SKColor HighlightColor = new SKColor(0xFF, 0x98, 0x00, 0x80);
        static readonly SKColor DamageColor = new SKColor(0xE5, 0x39, 0x35);
        static readonly SKColor ReadonlyDamageColor = new SKColor(0x9E, 0x9E, 0x9E);

        readonly SKCanvasView _canvasView;
        SKBitmap _image;
        SKBitmap _mask;
        SKBitmap _highlight;

        public FlatCarView()
        {
            _canvasView = new SKCanvasView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            _canvasView.PaintSurface += OnPaintSurface;

            var touchEffect = new TouchEffect { Capture = true };
            touchEffect.TouchAction += OnTouchAction;

            var layout = new Grid();
            layout.Effects.Add(touchEffect);
            layout.Children.Add(_canvasView);
            Content = layout;

            // Set before any binding, so a OneWayToSource binding hands this command to its source.
            InvalidateCommand = new Command(Redraw);
        }

        public FlatCarSource Source
        {
            get { return (FlatCarSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        /// <summary>
        /// The damages to mark, as DamageRecord items.
        /// </summary>
        public IList DamageList
        {
            get { return (IList)GetValue(DamageListProperty); }
            set { SetValue(DamageListProperty, value); }
        }

        /// <summary>
        /// The ARGB mask colours, as int items, of the regions to shade.
        /// </summary>
        public IList HighlightedList
        {
            get { return (IList)GetValue(HighlightedListProperty); }
            set { SetValue(HighlightedListProperty, value); }
        }

        public ICommand TappedCommand
        {
            get { return (ICommand)GetValue(TappedCommandProperty); }
            set { SetValue(TappedCommandProperty, value); }
        }

        public ICommand InvalidateCommand
        {
            get { return (ICommand)GetValue(InvalidateCommandProperty); }
            set { SetValue(InvalidateCommandProperty, value); }
        }

        /// <summary>
        /// Read-only damages are marked in grey.
        /// </summary>
        public bool IsReadonly
        {
            get { return (bool)GetValue(IsReadonlyProperty); }
            set { SetValue(IsReadonlyProperty, value); }
        }

        static void SourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (FlatCarView)bindable;
            view.LoadPictures((FlatCarSource)newValue);
            // The source may be set from a background task; layout is only touched on the main
            // thread.
            App.BeginInvokeOnMainThread(view.InvalidateMeasure);
            view.Redraw();
        }

        static void CollectionPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (FlatCarView)bindable;
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= view.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += view.OnCollectionChanged;
            view.Redraw();
        }

        static void RedrawOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FlatCarView)bindable).Redraw();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Redraw();

        void Redraw()
        {
            _highlight?.Dispose();
            _highlight = null;
            _canvasView.InvalidateSurface();
        }

        void LoadPictures(FlatCarSource source)
        {
            _image?.Dispose();
            _mask?.Dispose();
            _image = LoadPicture(source?.ImageSource);
            _mask = LoadPicture(source?.MaskSource);
        }

        /// <summary>
        /// Pictures are stored under their name; a picture that is not there yet gives null and
        /// nothing is drawn.
        /// </summary>
        static SKBitmap LoadPicture(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;

            var storage = App.GetService<BinaryStorage>();
            if (!storage.Exists(name))
                return null;

            using (Stream stream = storage.Load(name))
            {
                return SKBitmap.Decode(stream);
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var sizeRequest = base.OnMeasure(widthConstraint, heightConstraint);
            // The picture keeps its proportions across the available width.
            if (_image == null || double.IsInfinity(widthConstraint))
                return sizeRequest;

            return ScreenHelper.OnMeasureControl(sizeRequest, widthConstraint, _image.Width, _image.Height);
        }

        /// <summary>
        /// Where the picture lies on a canvas of the given size: as large as fits, centred.
        /// </summary>
        SKRect GetPictureRect(SKSize canvasSize)
        {
            float scale = Math.Min(canvasSize.Width / _image.Width, canvasSize.Height / _image.Height);
            float width = _image.Width * scale;
            float height = _image.Height * scale;
            float left = (canvasSize.Width - width) / 2;
            float top = (canvasSize.Height - height) / 2;
            return new SKRect(left, top, left + width, top + height);
        }

        void OnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            var canvas = args.Surface.Canvas;
            canvas.Clear();

            if (_image == null)
                return;

            var pictureRect = GetPictureRect(new SKSize(args.Info.Width, args.Info.Height));
            bool mirror = Source?.ShouldMirror == true;

            canvas.Save();
            if (mirror)
                canvas.Scale(-1, 1, pictureRect.MidX, 0);

            using (var paint = new SKPaint { FilterQuality = SKFilterQuality.High, IsAntialias = true })
            {
                canvas.DrawBitmap(_image, pictureRect, paint);

                var highlight = GetHighlight();
                if (highlight != null)
                    canvas.DrawBitmap(highlight, pictureRect, paint);
            }
            canvas.Restore();

            DrawDamages(canvas, pictureRect, mirror);
        }

        /// <summary>
        /// A picture of the mask's size that is HighlightColor where the mask has a highlighted
        /// colour and transparent elsewhere; kept until the next redraw request.
        /// </summary>
        SKBitmap GetHighlight()
        {
            var colors = HighlightedList?.OfType<int>().ToList();
            if (_mask == null || colors == null || colors.Count == 0)
                return null;

            if (_highlight != null)
                return _highlight;

            var highlighted = new HashSet<int>(colors);
            var highlight = new SKBitmap(_mask.Width, _mask.Height, SKColorType.Rgba8888, SKAlphaType.Premul);
            for (int y = 0; y < _mask.Height; y++)
            {
                for (int x = 0; x < _mask.Width; x++)
                {
                    var maskColor = ToArgb(_mask.GetPixel(x, y));
                    highlight.SetPixel(x, y, maskColor != 0 && highlighted.Contains(maskColor) ? HighlightColor : SKColors.Transparent);
                }
            }

            _highlight = highlight;
            return _highlight;
        }

        void DrawDamages(SKCanvas canvas, SKRect pictureRect, bool mirror)
        {
            var damages = DamageList?.OfType<DamageRecord>().ToList();
            if (damages == null || damages.Count == 0)
                return;

            float scale = pictureRect.Width / _image.Width;
            float radius = ScreenHelper.GetScaled(10f);
            bool useMainCoordinates = Source?.UseMainCoordinates == true;

            using (var markPaint = new SKPaint { Style = SKPaintStyle.Fill, IsAntialias = true, Color = IsReadonly ? ReadonlyDamageColor : DamageColor })
            using (var textPaint = new SKPaint { Color = SKColors.White, IsAntialias = true, TextAlign = SKTextAlign.Center, TextSize = radius * 1.2f })
            {
                for (int i = 0; i < damages.Count; i++)
                {
                    var damage = damages[i];
                    float x, y;
                    if (useMainCoordinates)
                    {
                        x = damage.RegionX + damage.X * damage.RegionWidth;
                        y = damage.RegionY + damage.Y * damage.RegionHeight;
                    }
                    else
                    {
                        x = damage.X * _image.Width;
                        y = damage.Y * _image.Height;
                    }

                    if (mirror)
                        x = _image.Width - x;

                    var center = new SKPoint(pictureRect.Left + x * scale, pictureRect.Top + y * scale);
                    canvas.DrawCircle(center, radius, markPaint);
                    canvas.DrawText((i + 1).ToString(), center.X, center.Y + textPaint.TextSize / 3, textPaint);
                }
            }
        }

        void OnTouchAction(object sender, TouchActionEventArgs args)
        {
            if (args.Type != TouchActionType.Released || _image == null || _mask == null)
                return;

            var canvasSize = _canvasView.CanvasSize;
            if (_canvasView.Width <= 0 || _canvasView.Height <= 0)
                return;

            // Touches arrive in view units; the canvas is in pixels.
            float canvasX = (float)(args.Location.X * canvasSize.Width / _canvasView.Width);
            float canvasY = (float)(args.Location.Y * canvasSize.Height / _canvasView.Height);

            var pictureRect = GetPictureRect(canvasSize);
            if (!pictureRect.Contains(canvasX, canvasY))
                return;

            double fractionX = (canvasX - pictureRect.Left) / pictureRect.Width;
            double fractionY = (canvasY - pictureRect.Top) / pictureRect.Height;
            if (Source?.ShouldMirror == true)
                fractionX = 1 - fractionX;

            int maskX = Math.Min(_mask.Width - 1, (int)(fractionX * _mask.Width));
            int maskY = Math.Min(_mask.Height - 1, (int)(fractionY * _mask.Height));

            var info = new FlatCarTappedInfo
            {
                X = fractionX,
                Y = fractionY,
                ColorARGB = ToArgb(_mask.GetPixel(maskX, maskY))
            };

            if (TappedCommand?.CanExecute(info) == true)
                TappedCommand.Execute(info);
        }

        static int ToArgb(SKColor color) => unchecked((int)(uint)color);
    }
}
