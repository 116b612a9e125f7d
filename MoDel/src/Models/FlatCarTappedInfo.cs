/*
 * A tapped point's X and Y, with a colour packed into one int.
 */
namespace MoDel.Models
{
    public class FlatCarTappedInfo
    {
        public double X { get; set; }

        public double Y { get; set; }

        public int ColorARGB { get; set; }
    }
}
