/*
 * Extension and static helpers that build, round and format DateTime and TimeSpan values. The
 * Update*Part methods replace either the date or the hour and minute of a nullable DateTime. Both
 * go through MergeDateAndTimeParts, which rebuilds a value from a date's year, month and day and a
 * TimeSpan's hour, minute and second components. The formatters either use the current culture
 * (long and short date patterns, AM/PM designator) or build fixed zero-padded strings, and
 * ToTimeStampString pads each field through ToTwoCharacters. No state is kept between calls.
 */
using System;
using System.Globalization;
using System.Text;

namespace FenraFen {
    public static class DateTimeHelper {
        /// <summary>
        /// Fractions of a second are dropped, and only the Hours component of TimePart is used, so
        /// its Days are ignored: a span of 1.02:30 merged with 5 June gives 5 June 02:30:00.
        /// </summary>
        public static DateTime MergeDateAndTimeParts(DateTime DatePart, TimeSpan TimePart) {
            return new DateTime(DatePart.Year, DatePart.Month, DatePart.Day, TimePart.Hours, TimePart.Minutes, TimePart.Seconds);
        }
        /// <summary>
        /// Always moves to the next quarter boundary after the current quarter and drops seconds:
        /// 13:07 becomes 13:15, 13:00 also becomes 13:15, and 13:50 becomes 14:00.
        /// </summary>
        public static DateTime RoundUpToNearestQuarterHour(this DateTime DateTime) {
            int NewMinutes = 0; int NewHours = DateTime.Hour;

            if (DateTime.Minute < 15)
                NewMinutes = 15;
            else if (DateTime.Minute < 30)
                NewMinutes = 30;
            else if (DateTime.Minute < 45)
                NewMinutes = 45;
            else {
                // The hour is added before Year/Month/Day are read, so 23:50 on 31 December rolls
                // over to 00:00 on 1 January of the next year.
                DateTime = DateTime.AddHours(1);
                NewHours = DateTime.Hour;
                NewMinutes = 0;
            }

            return new DateTime(DateTime.Year, DateTime.Month, DateTime.Day, NewHours, NewMinutes, 0);
        }
        public static string ToNiceTimeString(this TimeSpan TimeSpan, bool IncludeSeconds = false) {
            // Values 1-9 get a leading zero and 0 becomes "00", while 10 and above are used as
            // they are, so 2h05m gives "02:05". Only the hours component is read, so a 26-hour
            // span prints as 02.
            string hoursString = TimeSpan.Hours < 10 && TimeSpan.Hours > 0 ? "0" + TimeSpan.Hours : TimeSpan.Hours.ToString();
            hoursString = TimeSpan.Hours > 0 ? hoursString : "00";

            string minutesString = TimeSpan.Minutes < 10 && TimeSpan.Minutes > 0 ? "0" + TimeSpan.Minutes : TimeSpan.Minutes.ToString();
            minutesString = TimeSpan.Minutes > 0 ? minutesString : "00";

            string secondsString = TimeSpan.Seconds < 10 && TimeSpan.Seconds > 0 ? "0" + TimeSpan.Seconds : TimeSpan.Seconds.ToString();
            secondsString = TimeSpan.Seconds > 0 ? secondsString : "00";

            return string.Format("{0}:{1}{2}", hoursString, minutesString, IncludeSeconds ? ":" + secondsString : string.Empty);
        }
        /// <summary>
        /// eg 30 December 2013 01:30 PM
        /// </summary>
        public static string ToVerboseString(this DateTime DateTime) {
            return string.Format("{0} {1}", DateTime.ToVerboseDateString(), DateTime.ToVerboseTimeString(false));
        }
        /// <summary>
        /// eg 30/12/2013 13:30
        /// </summary>
        public static string ToNiceString(this DateTime DateTime) {
            return string.Format("{0} {1}", DateTime.ToNiceDateString(), DateTime.ToNiceTimeString(false));
        }
        /// <summary>
        /// eg 30 December 2013
        /// </summary>
        public static string ToVerboseDateString(this DateTime DateTime) {
            return DateTime.ToLongDateString();
        }
        /// <summary>
        /// eg 30/12/2013 based on current culture
        /// </summary>
        public static string ToNiceDateString(this DateTime DateTime) {
            // Uses the culture's short date pattern, e.g. 30/12/2013 for en-GB. The day/month/year
            // fallback below runs only when there is no culture or pattern, and it does not
            // zero-pad, so it gives 5/1/2013.
            CultureInfo Culture = CultureInfo.CurrentCulture;
            if (Culture != null && !string.IsNullOrEmpty(Culture.DateTimeFormat.ShortDatePattern)) {
                return DateTime.ToString(Culture.DateTimeFormat.ShortDatePattern);
            }

            return string.Format("{0}/{1}/{2}", DateTime.Day.ToString(), DateTime.Month.ToString(), DateTime.Year.ToString());
        }
        /// <summary>
        /// eg 01:30 PM	(can't believe this string isn't easy to create)
        /// </summary>
        public static string ToVerboseTimeString(this DateTime DateTime, bool IncludeSeconds = false) {
            // hh is the 12-hour clock and tt the current culture's AM/PM designator, so 13:30
            // gives "01:30 PM".
            var str = DateTime.ToString("hh:mm tt");
            if (IncludeSeconds)
                str = DateTime.ToString("hh:mm:ss tt");
            return str;
        }
        public static string ToNiceTimeString(this DateTime DateTime, bool IncludeSeconds = false) {
            // Same padding rules as the TimeSpan overload, applied to a 24-hour clock: 13:05 gives
            // "13:05", and 00:00:07 with IncludeSeconds gives "00:00:07".
            string hoursString = DateTime.Hour < 10 && DateTime.Hour > 0 ? "0" + DateTime.Hour : DateTime.Hour.ToString();
            hoursString = DateTime.Hour > 0 ? hoursString : "00";

            string minutesString = DateTime.Minute < 10 && DateTime.Minute > 0 ? "0" + DateTime.Minute : DateTime.Minute.ToString();
            minutesString = DateTime.Minute > 0 ? minutesString : "00";

            string secondsString = DateTime.Second < 10 && DateTime.Second > 0 ? "0" + DateTime.Second : DateTime.Second.ToString();
            secondsString = DateTime.Second > 0 ? secondsString : "00";

            return string.Format("{0}:{1}{2}", hoursString, minutesString, IncludeSeconds ? ":" + secondsString : string.Empty);
        }
        /// <summary>
        /// eg 2013 12 30 13 00 00
        /// </summary>
        public static string ToTimeStampString(this DateTime DateTime) {
            // The year is written unpadded. The other five fields always fall in 0-99, so
            // ToTwoCharacters cannot throw for them.
            StringBuilder sb = new StringBuilder();
            sb.Append(DateTime.Year.ToString());
            sb.Append(" ");
            sb.Append(ToTwoCharacters(DateTime.Month));
            sb.Append(" ");
            sb.Append(ToTwoCharacters(DateTime.Day));
            sb.Append(" ");
            sb.Append(ToTwoCharacters(DateTime.Hour));
            sb.Append(" ");
            sb.Append(ToTwoCharacters(DateTime.Minute));
            sb.Append(" ");
            sb.Append(ToTwoCharacters(DateTime.Second));

            return sb.ToString();
        }
        /// <summary>
        /// eg 00, 01, ..., 09, 10, ..., 99
        /// </summary>
        private static string ToTwoCharacters(this int Number) {
            if (Number > 99 || Number < 0)
                throw new ArgumentOutOfRangeException("Number", "Value should be in the range 0 - 99 (inclusive)");

            return Number < 10 ? string.Format("0{0}", Number) : Number.ToString();
        }
        public static DateTime? UpdateTimePart(DateTime? CurrentDate, string Text) {
            if (string.IsNullOrEmpty(Text)) return CurrentDate;

            try {
                // Expects an HH?mm layout: characters 0-1 are the hour and 3-4 the minutes, and
                // the separator at index 2 is not checked, so "09:45" and "09.45" both give 09:45
                // with seconds 0. Short or non-numeric text throws inside the try, and the catch
                // returns CurrentDate unchanged.
                int Hour = int.Parse(Text.Substring(0, 2));
                int Minutes = int.Parse(Text.Substring(3, 2));
                var newTime = new TimeSpan(Hour, Minutes, 0);

                // A null CurrentDate is replaced by default(DateTime), 1 January 0001, so the
                // result carries that date with the parsed time.
                var date = CurrentDate ?? new DateTime();
                return DateTimeHelper.MergeDateAndTimeParts(date, newTime);
            }
            catch {
                return CurrentDate;
            }
        }
        public static DateTime? UpdateDatePart(DateTime? CurrentDate, DateTime? Date) {
            if (Date != null) {
                // Keeps the hour and minute of CurrentDate (midnight when it is null) and sets
                // seconds to zero. A null Date returns CurrentDate unchanged.
                var time = CurrentDate ?? new DateTime();
                TimeSpan newTime = new TimeSpan(time.Hour, time.Minute, 0);

                return DateTimeHelper.MergeDateAndTimeParts(Date.Value, newTime);
            }
            else return CurrentDate;
        }
    }
}
