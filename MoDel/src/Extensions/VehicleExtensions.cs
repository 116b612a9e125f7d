using System;
using MoDel.Data;
using MoDel.DataLayer.Entities;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Extensions
{
    /// <summary>
    /// Short (date only, dd/MM/yyyy) texts of a job's dates for the job cards; null when the date
    /// is not set.
    /// </summary>
    public static class VehicleExtensions
    {
        /// <summary>
        /// Incubator jobs give the date required, other sources the delivery transaction date, the
        /// same choice the cards make for RequiredDateValue.
        /// </summary>
        public static string GetDateRequiredShort(this Vehicle2 vehicle)
        {
            var date = vehicle.VehicleSource == VehicleSource.Incubator ? vehicle.DateRequired : vehicle.DeliveryTransactionDate;
            return ToShortDate(date);
        }

        public static string GetDateRequiredShort(this PushedJob job)
        {
            return ToShortDate(job.RequiredDate);
        }

        public static string GetDateAvailableShort(this Vehicle2 vehicle)
        {
            return ToShortDate(vehicle.AvailableDate);
        }

        private static string ToShortDate(DateTime? date)
        {
            return date?.ToString(DateTimeFormats.DATETIME_FORMAT_DATE_ONLY);
        }
    }
}
