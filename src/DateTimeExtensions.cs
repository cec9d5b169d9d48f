/*
 * Formats dates for display relative to the device's current local time, and works out
 * Monday-based weeks for grouping the schedule. Day and month names and the time format follow the
 * current culture.
 */
using System;
using Newtonsoft.Json;
using NorviBex;

namespace NorviBex
{
    public static class DateTimeExtensions
    {
        public static string ToRelativeDate(this DateTime dateTime)
        {
            var returnValue = dateTime.ToString("d MMM");
            if (dateTime.Date == DateTime.Now.Date)
            {
                returnValue = "Today";
            }
            if (dateTime.Date == DateTime.Now.AddDays(1).Date)
            {
                returnValue = "Tomorrow";
            }
            return returnValue;
        }
        public static string ToLongTermRelativeDateTime(this DateTime dateTime)
        {
            // "t" is the culture's short time pattern, so a date that is neither today nor
            // tomorrow shows as the weekday name followed by the time.
            return dateTime.ToLongTermRelativeDate() + " " + dateTime.ToString("t");
        }

        public static string ToLongTermRelativeDate(this DateTime dateTime)
        {
            var returnValue = dateTime.ToString("dddd");
            if (dateTime.Date == DateTime.Now.Date)
            {
                returnValue = "Today";
            }
            if (dateTime.Date == DateTime.Now.AddDays(1).Date)
            {
                returnValue = "Tomorrow";
            }
            return returnValue;
        }

        public static DateTime StartOfWeek(this DateTime dateInWeek)
        {
            // DayOfWeek runs from Sunday as 0 to Saturday as 6, so subtracting one makes Monday 0.
            // Sunday's -1 wraps to 6, stepping back six days to the Monday before it; the time of
            // day is dropped.
            int diff = (int)dateInWeek.DayOfWeek - 1;

            if (diff < 0)
            {
                diff += 7;
            }
            return dateInWeek.AddDays(-1 * diff).Date;
        }

        public static string WeekString(this DateTime startOfWeek)
        {
            var endOfWeek = startOfWeek.AddDays(6); //sunday
            // When the whole week falls in one month, only the day number of the start is shown,
            // as "dd - dd MMMM". Otherwise both ends show their abbreviated month.
            if (startOfWeek.Month == endOfWeek.Month)
            {
                return startOfWeek.ToString("dd") + " - " + endOfWeek.ToString("dd MMMM");
            }
            return startOfWeek.ToString("dd MMM") + " - " + endOfWeek.ToString("dd MMM");
        }
    }
}
