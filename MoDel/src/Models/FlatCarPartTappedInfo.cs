/*
 * Bundles the tap details in FlatCarTappedInfo with a FlatCarPart2 instance.
 */
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Models
{
    public class FlatCarPartTappedInfo
    {
        public FlatCarTappedInfo FlatCarInfo { get; set; }

        public FlatCarPart2 FlatCarPart { get; set; }
    }
}
