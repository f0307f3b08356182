using System;

namespace VelraLin
{
    public static class DateTimeExtension
    {
        public static DateTime TruncateToMinutes(this DateTime dateTime)
        {
            DateTime result = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
            return result;
        }
    }
}
