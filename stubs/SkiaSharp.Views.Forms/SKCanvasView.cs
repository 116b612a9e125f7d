// Stand-in for SkiaSharp.Views.Forms (SKCanvasView), written for this machine: the package is not served
// here. When asked to draw (InvalidateSurface, a new size, becoming visible) it makes a real SkiaSharp
// raster surface of its size in pixels (one pixel per unit of Width/Height, at least 1x1), raises
// PaintSurface with it, and keeps what was drawn: Snapshot() gives a copy. Drawing happens on the UI
// thread; a request from another thread is posted there. A hidden view does not draw.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        readonly object _gate = new object();
        SKImage _lastImage;

        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>Size in pixels of the surface the next drawing gets (also the size of the last one, unless the view was resized).</summary>
        public SKSize CanvasSize
        {
            get
            {
                var info = SurfaceInfo();
                return new SKSize(info.Width, info.Height);
            }
        }

        /// <summary>Asks the view to draw itself again (PaintSurface is raised).</summary>
        public void InvalidateSurface()
        {
            if (IsInvokeRequired())
                Device.BeginInvokeOnMainThread(Draw);
            else
                Draw();
        }

        /// <summary>
        /// A copy of what the last drawing produced (the caller owns and disposes it), or null if the
        /// view has not drawn yet.
        /// </summary>
        public SKImage Snapshot()
        {
            lock (_gate)
            {
                if (_lastImage == null)
                    return null;
                using (var pixels = _lastImage.PeekPixels())
                    return SKImage.FromPixelCopy(pixels);
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == IsVisibleProperty.PropertyName && IsVisible)
                InvalidateSurface();
        }

        void Draw()
        {
            if (!IsVisible)
                return;

            var info = SurfaceInfo();
            using (var surface = SKSurface.Create(info))
            {
                if (surface == null)
                    throw new InvalidOperationException($"SkiaSharp could not make a {info.Width}x{info.Height} surface.");
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
                surface.Canvas.Flush();

                var image = surface.Snapshot();
                // Raster snapshots share the surface's pixels; keep a copy that outlives it.
                var copy = image.ToRasterImage(true);
                if (!ReferenceEquals(copy, image))
                    image.Dispose();
                lock (_gate)
                {
                    _lastImage?.Dispose();
                    _lastImage = copy;
                }
            }
        }

        SKImageInfo SurfaceInfo()
        {
            var width = Math.Max(1, (int)Math.Ceiling(Width));
            var height = Math.Max(1, (int)Math.Ceiling(Height));
            return new SKImageInfo(width, height, SKImageInfo.PlatformColorType, SKAlphaType.Premul);
        }

        static bool IsInvokeRequired()
        {
            try
            {
                return Device.IsInvokeRequired;
            }
            catch (InvalidOperationException)
            {
                // Forms is not initialised (no platform, hence no UI thread): draw where we are.
                return false;
            }
        }
    }
}
