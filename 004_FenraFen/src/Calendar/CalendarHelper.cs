/*
 * Builds an iCalendar whose single event carries the given summary and description and repeats
 * daily, so the message appears on each day from a year back to about twelve months ahead.
 */
using DDay.iCal;
using System;

namespace FenraFen.Calendar
{
    public static class CalendarHelper
    {
        public static iCalendar ErrorCalendar(string Summary, string Description)
        {
            iCalendar iCal = new iCalendar();
            DDay.iCal.Event evt = iCal.Create<DDay.iCal.Event>();
            evt.Summary = Summary;
            evt.Description = Description;
            // Starts at 9:00 local time one year ago, converted to UTC, and runs for eight hours.
            evt.Start = new iCalDateTime(DateTime.Today.AddYears(-1).AddHours(9).ToUniversalTime());
            evt.End = evt.Start.AddHours(8);
            RecurrencePattern rp = new RecurrencePattern(FrequencyType.Daily);
            rp.Interval = 1;
            rp.Until = DateTime.Today.AddMonths(12).ToUniversalTime();
            evt.RecurrenceRules.Add(rp);
            return iCal;
        }
    }
}
