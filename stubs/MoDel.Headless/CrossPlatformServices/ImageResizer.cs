// Headless stand-in for the phone (MainActivity's part) on this machine: the IImageResizer that 004's
// ImageResizer provides, with SkiaSharp in place of Android's Bitmap. It scales the picture so that its
// shorter side is shortestSize (keeping the aspect ratio), turns it by the EXIF orientation the camera
// wrote as 004 does, and returns JPEG bytes at quality 100.
using System;
using System.IO;
using MoDel.Helpers;
using SkiaSharp;

namespace MoDel.Headless.CrossPlatformServices
{
    public class ImageResizer : IImageResizer
    {
        public byte[] ResizeImage(string imagePath, int shortestSize)
        {
            // The orientation is read before decoding: the decoded bitmap has no EXIF tags.
            SKEncodedOrigin origin;
            SKBitmap originalBitmap;
            using (var stream = File.OpenRead(imagePath))
            using (var codec = SKCodec.Create(stream) ?? throw new InvalidDataException($"{imagePath} is not a picture SkiaSharp can read."))
            {
                origin = codec.EncodedOrigin;
                originalBitmap = SKBitmap.Decode(codec);
            }

            using (originalBitmap)
            {
                float width = originalBitmap.Width, height = originalBitmap.Height;
                // 4000x3000 with shortestSize 600 gives 800x600; a square gives shortestSize both ways.
                var newWidth = width < height ? shortestSize : shortestSize / (height / width);
                var newHeight = height < width ? shortestSize : shortestSize / (width / height);
                // The int casts drop a fractional pixel, as on the phone.
                var info = new SKImageInfo(Math.Max(1, (int)newWidth), Math.Max(1, (int)newHeight), originalBitmap.ColorType, originalBitmap.AlphaType);
                var resized = originalBitmap.Resize(info, SKFilterQuality.High)
                              ?? throw new InvalidOperationException($"SkiaSharp could not resize {imagePath}.");

                // The EXIF values 004 turns by: 3 and 4 by 180°, 5 and 6 by 90°, 7 and 8 by -90°.
                float degrees;
                switch ((int)origin)
                {
                    case 3:
                    case 4:
                        degrees = 180;
                        break;
                    case 5:
                    case 6:
                        degrees = 90;
                        break;
                    case 7:
                    case 8:
                        degrees = -90;
                        break;
                    default:
                        degrees = 0;
                        break;
                }
                if (degrees != 0)
                {
                    var rotated = Rotate(resized, degrees);
                    resized.Dispose();
                    resized = rotated;
                }

                using (resized)
                using (var image = SKImage.FromBitmap(resized))
                using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 100))
                    return data.ToArray();
            }
        }

        static SKBitmap Rotate(SKBitmap bitmap, float degrees)
        {
            bool quarter = Math.Abs(degrees) == 90;
            int width = quarter ? bitmap.Height : bitmap.Width;
            int height = quarter ? bitmap.Width : bitmap.Height;
            var rotated = new SKBitmap(width, height, bitmap.ColorType, bitmap.AlphaType);
            using (var canvas = new SKCanvas(rotated))
            {
                canvas.Translate(width / 2f, height / 2f);
                canvas.RotateDegrees(degrees);
                canvas.Translate(-bitmap.Width / 2f, -bitmap.Height / 2f);
                canvas.DrawBitmap(bitmap, 0, 0);
            }
            return rotated;
        }
    }
}
