/*
 * Resizes an image file, given its path and a shortest side, and returns the result as bytes.
 */
namespace MoDel.Helpers
{
    public interface IImageResizer
    {
        byte[] ResizeImage(string imagePath, int shortestSize);
    }
}
