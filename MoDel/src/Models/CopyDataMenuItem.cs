/*
 * A menu entry for one document holding two string-to-string dictionaries, named for the source
 * controls and the target controls.
 */
using System.Collections.Generic;

namespace MoDel.Models
{
    public class CopyDataMenuItem
    {
        public long DocumentId { get; set; }
        
        public Dictionary<string, string> CopyToControls { get; set; }

        public Dictionary<string, string> CopyFromControls { get; set; }
    }
}
