/*
 * Turns an image file into JPEG bytes whose shorter side is a given length. It reads the EXIF
 * orientation tag, decodes and scales the bitmap with its aspect ratio kept, then rotates it
 * according to that tag, and encodes the result at quality 100. Each intermediate bitmap is
 * recycled and disposed as soon as a new bitmap replaces it, but never when the Android call
 * handed back the same object.
 */
using System;
using System.IO;
using Android.Graphics;
using Android.Media;
using MoDel.Helpers;

namespace MoDel.Droid.Helpers
{
    public class ImageResizer : IImageResizer
    {
        public byte[] ResizeImage(string imagePath, int shortestSize)
        {
            // Get the Orientation that were set on image capture.
            var originalImageOrientation = string.Empty;
            // The orientation is read from the file's EXIF data before decoding; if the tag is
            // absent the value matches no case below and no rotation happens.
            var originalImage = new ExifInterface(imagePath);
            originalImageOrientation = originalImage.GetAttribute(ExifInterface.TagOrientation);

            // Resize Image
            var originalBitmap = BitmapFactory.DecodeFile(imagePath);
            var originalBitmapWidth = originalBitmap.Width;
            var originalBitmapHeight = originalBitmap.Height;
            // The shorter side becomes shortestSize and the longer side is scaled by the same
            // ratio. For 4000x3000 and 1000, the width is 1000 / (3000/4000) = 1333.33 and the
            // height is 1000; the int casts truncate the width to 1333. A square image gives
            // 1000x1000.
            var newBitmapWidth = originalBitmapWidth < originalBitmapHeight ? shortestSize : shortestSize / (originalBitmapHeight / (float)originalBitmapWidth);
            var newBitmapHeight = originalBitmapHeight < originalBitmapWidth ? shortestSize : shortestSize / (originalBitmapWidth / (float)originalBitmapHeight);
            var resizedBitmap = Bitmap.CreateScaledBitmap(originalBitmap, (int)newBitmapWidth, (int)newBitmapHeight, true);
            // CreateScaledBitmap can return the original object when no scaling is needed;
            // recycling it then would destroy the bitmap still in use.
            if (!ReferenceEquals(resizedBitmap, originalBitmap))
            {
                originalBitmap.Recycle();
                originalBitmap.Dispose();
            }
            // Keeps a reference to the scaled bitmap so it can be freed if rotation produces a new
            // one.
            var scaledBitmap = resizedBitmap;

            // Rotate Image (if needed)
            switch (originalImageOrientation)
            {
                // Orientation values 3 and 4 both get a 180-degree turn.
                case "3":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(180.0f);
                        // Creating a bitmap from the whole source with a rotation matrix yields a
                        // new bitmap; for 90-degree turns its width and height are swapped.
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                case "4":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(180.0f);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                // Orientation values 5 and 6 both get a 90-degree turn.
                case "5":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(90.0f);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                case "6":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(90.0f);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                // Orientation values 7 and 8 both get a -90-degree turn.
                case "7":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(-90.0f);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                case "8":
                    {
                        var matrix = new Matrix();
                        matrix.PreRotate(-90.0f);
                        resizedBitmap = Bitmap.CreateBitmap(resizedBitmap, 0, 0, resizedBitmap.Width, resizedBitmap.Height, matrix, true);
                        matrix.Dispose();

                        break;
                    }
                default:
                    break;
            }
            // When rotation made a new bitmap, the scaled one is no longer needed; with no
            // rotation both references are the same object and it is kept.
            if (!ReferenceEquals(resizedBitmap, scaledBitmap))
            {
                scaledBitmap.Recycle();
                scaledBitmap.Dispose();
            }

            // Return Image Byte Array
            using var ms = new MemoryStream();
            // Quality 100 means the only size reduction comes from scaling.
            resizedBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
            var resizedImageByteArray = ms.ToArray();


            return resizedImageByteArray;
        }
    }
}
