/*
 * Image and mask source strings for a flat car, plus coordinate-choice and mirroring flags.
 */
namespace MoDel.Models
{
    public class FlatCarSource
    {
        public string ImageSource { get; set; }

        public string MaskSource { get; set; }

        public bool UseMainCoordinates { get; set; }

        public bool ShouldMirror { get; set; }
    }
}
