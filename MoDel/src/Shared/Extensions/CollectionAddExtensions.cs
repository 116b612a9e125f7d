using System.Collections.Generic;

namespace MoDel.Shared.Extensions
{
    public static class CollectionAddExtensions
    {
        /// <summary>
        /// Adds the items one by one, in order, to a collection that has no AddRange of its own
        /// (an ObservableCollection raises one change per item).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }
    }
}
