/*
 * A menu entry pairing a title with a document id and a flat-car id.
 */
namespace MoDel.Models
{
    public class CopyDamagesMenuItem
    {
        public string Title { get; set; }

        public long DocumentId { get; set; }

        public long FlatCarId { get; set; }
    }
}
