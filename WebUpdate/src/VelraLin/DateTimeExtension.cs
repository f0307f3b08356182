/*
 * Drops seconds and smaller units; the rebuilt value always has DateTimeKind.Unspecified.
 */
using System;

namespace VelraLin
{
    public static class DateTimeExtension
    {
        public static DateTime TruncateToMinutes(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
        }
    }
}
