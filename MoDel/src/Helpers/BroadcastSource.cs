/*
 * Declares an empty class whose parameterless constructor does nothing.
 */
namespace MoDel.Helpers
{
    public class BroadcastSource
    {
        public BroadcastSource()
        {
            
        }
    }
}
