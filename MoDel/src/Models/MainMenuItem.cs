/*
 * A menu entry with an integer id and a display title.
 */
namespace MoDel.Models
{
    public class MainMenuItem
    {
        public int Id { get; set; }

        public string Title { get; set; }
    }
}
