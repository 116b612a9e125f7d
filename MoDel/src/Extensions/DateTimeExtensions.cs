using System;

namespace MoDel.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The same clock time marked as UTC; the value itself is not converted.
        /// </summary>
        public static DateTime SpecifyKindUTC(this DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
        }
    }
}
