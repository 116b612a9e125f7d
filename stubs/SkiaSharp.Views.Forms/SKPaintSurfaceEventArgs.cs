// Stand-in for SkiaSharp.Views.Forms (SKPaintSurfaceEventArgs), written for this machine: the package is
// not served here. What an SKCanvasView hands its PaintSurface handlers: the surface to draw on and its size.
using System;

namespace SkiaSharp.Views.Forms
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }
}
