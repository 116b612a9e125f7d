/*
 * Custom DateTime format strings with the day before the month; "/" and ":" become the formatting
 * culture's separators, and the ISO pattern prints T and Z literally.
 */
namespace MoDel.Data
{
    public static class DateTimeFormats
    {
        public const string DATETIME_FORMAT_DATE_ONLY = "dd/MM/yyyy";
        public const string DATETIME_FORMAT_DATE_TIME = "dd/MM/yyyy HH:mm";
        public const string DATETIME_FORMAT_TIME_ONLY = "HH:mm";
        public const string DATETIME_FORMAT_READABLE = "dd-MM-yyyy HH:mm:ss";
        public const string DATETIME_FORMAT_ISO_8601 = "yyyy-MM-dd'T'HH:mm:ssZ";
    }
}
