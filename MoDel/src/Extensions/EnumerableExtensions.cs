using System;
using System.Collections.Generic;

namespace MoDel.Extensions
{
    /// <summary>
    /// Null-tolerant emptiness checks for collections. They take ICollection&lt;T&gt;, so where
    /// MoDel.Shared.Extensions is imported too these are the closer match and no call is ambiguous.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// True when the collection is not null and holds at least one item.
        /// </summary>
        public static bool IsNotEmpty<T>(this ICollection<T> source)
        {
            return source != null && source.Count > 0;
        }

        /// <summary>
        /// True when the collection is null or holds no item.
        /// </summary>
        public static bool IsNullOrEmpty<T>(this ICollection<T> source)
        {
            return source == null || source.Count == 0;
        }

        /// <summary>
        /// The result of the evaluator for a value, or null for a null value, so a chain can go on
        /// through a member that may be missing: document.Pictures.With(p => p.ToList()).
        /// </summary>
        public static TResult With<TInput, TResult>(this TInput source, Func<TInput, TResult> evaluator)
            where TInput : class
            where TResult : class
        {
            return source == null ? null : evaluator(source);
        }
    }
}
