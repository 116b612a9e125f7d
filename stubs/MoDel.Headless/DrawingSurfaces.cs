// Headless stand-in for the phone (MainActivity's part) on this machine: the finger on the app's drawing
// surfaces. The signature pad (MoDel.UI.Controls.SignatureView) and the flat-car diagram (FlatCarView)
// take touches through the app's TouchEffect (MoDel.TouchTracking), whose platform part on the phone hands
// each touch to TouchEffect.OnTouchAction; both draw on an SKCanvasView. The screen shows each of them as
// a numbered line, and `draw N` makes a stroke on N: Pressed, Moved through the points, Released, in the
// units of the element the effect is on. An element no renderer has laid out yet is first laid out the way
// the phone would: the screen's width, its requested height (else 200 units).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MoDel.TouchTracking;
using MoDel.UI.Controls;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace MoDel.Headless
{
    public static class DrawingSurfaces
    {
        const double DefaultHeight = 200;
        static long _touchId;

        /// <summary>The stroke `draw N` makes without points: a wave across the middle, as fractions of the surface.</summary>
        public static readonly IReadOnlyList<Point> DefaultStroke = new[]
        {
            new Point(0.2, 0.5), new Point(0.3, 0.35), new Point(0.4, 0.65), new Point(0.5, 0.35),
            new Point(0.6, 0.65), new Point(0.7, 0.35), new Point(0.8, 0.5)
        };

        /// <summary>Teaches the screen the signature pad, the flat-car diagram and any other touch-tracked view.</summary>
        public static void AddRules(Screen screen)
        {
            // Checked last: another view with the app's TouchEffect is a canvas to draw on.
            screen.AddRule<View>(v => TouchEffectOf(v) != null ? "canvas" : null, number: true, children: true);
            screen.AddRule<FlatCarView>(DescribeFlatCar, number: true);
            screen.AddRule<SignatureView>(DescribeSignature, number: true);
        }

        static string DescribeSignature(SignatureView pad)
        {
            var state = pad.SignedAt != DateTimeOffset.MinValue
                ? "signed " + pad.SignedAt.ToLocalTime().ToString("HH:mm:ss", CultureInfo.InvariantCulture)
                : pad.IsStarted ? "being signed" : "empty";
            var error = pad.HasError && !string.IsNullOrEmpty(pad.ErrorMessage) ? $" ! \"{pad.ErrorMessage}\"" : "";
            return $"signature pad ({state}){error}";
        }

        static string DescribeFlatCar(FlatCarView car)
        {
            var picture = car.Source?.ImageSource;
            var name = string.IsNullOrEmpty(picture) ? "(no picture)" : Path.GetFileName(picture);
            var damages = car.DamageList?.Count ?? 0;
            return $"flat car {name}, {damages} damage{(damages == 1 ? "" : "s")}" + (car.IsReadonly ? " (read-only)" : "");
        }

        /// <summary>
        /// A stroke on the numbered element (its TouchEffect, or the first one inside it) through the given
        /// points (fractions 0..1 of its width and height; null: DefaultStroke). Runs on the UI loop.
        /// Returns what happened, for the host to print.
        /// </summary>
        public static string Draw(HeadlessHost host, int number, IReadOnlyList<Point> points = null)
        {
            points = points != null && points.Count > 0 ? points : DefaultStroke;
            return host.Run(() =>
            {
                if (host.Screen.Targets.Count == 0) host.Screen.Render();
                var target = host.Screen[number];
                var (element, effect) = FindTouchTarget(target.Element);
                if (effect == null)
                    throw new InvalidOperationException($"[{number}] {target.Kind} is no signature pad or canvas: nothing in it tracks touches.");
                if (!target.Enabled || !element.IsEnabled)
                    throw new InvalidOperationException($"[{number}] {target.Kind} is disabled.");
                EnsureLaidOut(element);

                long id = ++_touchId;
                var at = points.Select(p => new Point(p.X * element.Width, p.Y * element.Height)).ToList();
                effect.OnTouchAction(element, new TouchActionEventArgs(id, TouchActionType.Pressed, at[0]));
                foreach (var p in at.Skip(1))
                    effect.OnTouchAction(element, new TouchActionEventArgs(id, TouchActionType.Moved, p));
                effect.OnTouchAction(element, new TouchActionEventArgs(id, TouchActionType.Released, at[at.Count - 1]));

                var canvas = Descendants(element).OfType<SKCanvasView>().FirstOrDefault(c => c.IsVisible);
                return $"stroke on [{number}] {target.Kind} through {at.Count} points" + (canvas != null ? ", " + Ink(canvas) : "");
            });
        }

        /// <summary>The element with the app's TouchEffect: the element itself or the first inside it.</summary>
        static (VisualElement Element, TouchEffect Effect) FindTouchTarget(Element start)
        {
            foreach (var e in Descendants(start))
                if (e is VisualElement ve && ve.IsVisible && TouchEffectOf(ve) is TouchEffect effect)
                    return (ve, effect);
            return (null, null);
        }

        static TouchEffect TouchEffectOf(Element element) =>
            (element as VisualElement)?.Effects.OfType<TouchEffect>().FirstOrDefault();

        static IEnumerable<Element> Descendants(Element start)
        {
            if (start == null) yield break;
            var queue = new Queue<Element>();
            queue.Enqueue(start);
            while (queue.Count > 0)
            {
                var e = queue.Dequeue();
                yield return e;
                foreach (var child in ((IElementController)e).LogicalChildren)
                    queue.Enqueue(child);
            }
        }

        /// <summary>What a renderer does before a finger can touch: the element and what is in it get a size.</summary>
        static void EnsureLaidOut(VisualElement element)
        {
            if (element.Width > 0 && element.Height > 0) return;
            foreach (var e in Descendants(element).OfType<VisualElement>())
                if (!e.IsPlatformEnabled) e.IsPlatformEnabled = true;
            double width = Device.Info.ScaledScreenSize.Width;
            double height = DefaultHeight;
            for (Element e = element; e is VisualElement ve; e = e.Parent)
            {
                if (ve.WidthRequest > 0 && e == element) width = ve.WidthRequest;
                if (ve.HeightRequest > 0) { height = ve.HeightRequest; break; }
            }
            element.Layout(new Rectangle(0, 0, width, height));
        }

        /// <summary>The canvas's last drawing: its size in pixels and how many pixels are not blank.</summary>
        static string Ink(SKCanvasView canvas)
        {
            using (var image = canvas.Snapshot())
            {
                if (image == null) return "nothing drawn yet";
                using (var bitmap = SKBitmap.FromImage(image))
                {
                    int ink = 0;
                    foreach (var pixel in bitmap.Pixels)
                        if (pixel.Alpha != 0) ink++;
                    return $"canvas {image.Width}x{image.Height} px, {ink} px inked";
                }
            }
        }
    }
}
