// Stand-in for the DDay.iCal library (not served for net48): a small iCalendar (RFC 5545) reader
// and writer with the members the product calls - calendars, events, attendees, organizer,
// recurrence rules, and the serializer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DDay.iCal
{
    public enum FrequencyType { None, Secondly, Minutely, Hourly, Daily, Weekly, Monthly, Yearly }

    public enum EventStatus { Tentative, Confirmed, Cancelled }

    public interface IICalendar
    {
        string Method { get; set; }
        IList<Event> Events { get; }
    }

    public interface IICalendarCollection : IList<IICalendar>
    {
    }

    internal class iCalendarCollection : List<IICalendar>, IICalendarCollection
    {
    }

    public class iCalDateTime
    {
        public iCalDateTime(DateTime value, bool hasTime = true)
        {
            Value = value;
            HasTime = hasTime;
        }

        public DateTime Value { get; set; }
        public bool HasTime { get; set; }

        public iCalDateTime AddHours(double hours)
        {
            return new iCalDateTime(Value.AddHours(hours), HasTime);
        }
    }

    public class RecurrencePattern
    {
        public RecurrencePattern()
        {
        }

        public RecurrencePattern(FrequencyType frequency)
        {
            Frequency = frequency;
        }

        public FrequencyType Frequency { get; set; }
        public int Interval { get; set; } = 1;
        public DateTime Until { get; set; }
        public int Count { get; set; }
    }

    public interface IAttendee
    {
        Uri Value { get; set; }
        string CommonName { get; set; }
        string Role { get; set; }
        bool RSVP { get; set; }
        string ParticipationStatus { get; set; }
    }

    public class Attendee : IAttendee
    {
        public Uri Value { get; set; }
        public string CommonName { get; set; }
        public string Role { get; set; } = "REQ-PARTICIPANT";
        public bool RSVP { get; set; }
        public string ParticipationStatus { get; set; }
    }

    public class Organizer
    {
        public Uri Value { get; set; }
        public string CommonName { get; set; }
    }

    public class Event
    {
        private TimeSpan? _Duration;
        private iCalDateTime _End;

        public string UID { get; set; } = Guid.NewGuid().ToString();
        public string Summary { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public iCalDateTime Start { get; set; }
        public bool IsAllDay { get; set; }
        public EventStatus Status { get; set; } = EventStatus.Confirmed;
        public Organizer Organizer { get; set; }
        public IList<IAttendee> Attendees { get; } = new List<IAttendee>();
        public IList<RecurrencePattern> RecurrenceRules { get; } = new List<RecurrencePattern>();

        /// <summary>
        /// DTEND, or the start plus the duration where only a duration was given.
        /// </summary>
        public iCalDateTime End
        {
            get
            {
                if (_End == null && Start != null)
                    return new iCalDateTime(Start.Value + (_Duration ?? (IsAllDay ? TimeSpan.FromDays(1) : TimeSpan.Zero)), Start.HasTime);
                return _End;
            }
            set { _End = value; _Duration = null; }
        }

        public TimeSpan Duration
        {
            get { return _Duration ?? (Start != null && _End != null ? _End.Value - Start.Value : TimeSpan.Zero); }
            set { _Duration = value; _End = null; }
        }
    }

    public class iCalendar : IICalendar
    {
        public string Method { get; set; }
        public IList<Event> Events { get; } = new List<Event>();

        public T Create<T>() where T : Event, new()
        {
            T item = new T();
            Events.Add(item);
            return item;
        }

        /// <summary>
        /// Reads every VCALENDAR in the stream.
        /// </summary>
        public static IICalendarCollection LoadFromStream(Stream stream)
        {
            iCalendarCollection result = new iCalendarCollection();
            string text = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
            iCalendar calendar = null;
            Event evt = null;
            int skipDepth = 0;
            foreach (string line in Unfold(text))
            {
                int colon = FindValueColon(line);
                if (colon < 0)
                    continue;
                string[] head = line.Substring(0, colon).Split(';');
                string name = head[0].ToUpperInvariant();
                string value = line.Substring(colon + 1);
                Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string p in head.Skip(1))
                {
                    int eq = p.IndexOf('=');
                    if (eq > 0)
                        parameters[p.Substring(0, eq)] = p.Substring(eq + 1).Trim('"');
                }

                if (name == "BEGIN")
                {
                    string component = value.Trim().ToUpperInvariant();
                    if (skipDepth > 0 || (component != "VCALENDAR" && component != "VEVENT"))
                        skipDepth++;
                    else if (component == "VCALENDAR")
                        calendar = new iCalendar();
                    else if (calendar != null)
                        evt = calendar.Create<Event>();
                    continue;
                }
                if (name == "END")
                {
                    string component = value.Trim().ToUpperInvariant();
                    if (skipDepth > 0)
                        skipDepth--;
                    else if (component == "VEVENT")
                        evt = null;
                    else if (component == "VCALENDAR" && calendar != null)
                    {
                        result.Add(calendar);
                        calendar = null;
                    }
                    continue;
                }
                if (skipDepth > 0 || calendar == null)
                    continue;

                if (evt == null)
                {
                    if (name == "METHOD")
                        calendar.Method = value.Trim();
                    continue;
                }
                switch (name)
                {
                    case "UID": evt.UID = Unescape(value); break;
                    case "SUMMARY": evt.Summary = Unescape(value); break;
                    case "DESCRIPTION": evt.Description = Unescape(value); break;
                    case "LOCATION": evt.Location = Unescape(value); break;
                    case "DTSTART":
                        evt.Start = ParseDateTime(value);
                        evt.IsAllDay = !evt.Start.HasTime;
                        break;
                    case "DTEND": evt.End = ParseDateTime(value); break;
                    case "DURATION": evt.Duration = ParseDuration(value); break;
                    case "STATUS":
                        EventStatus status;
                        if (Enum.TryParse(value.Trim(), true, out status))
                            evt.Status = status;
                        break;
                    case "ORGANIZER":
                        evt.Organizer = new Organizer { Value = ParseUri(value), CommonName = Get(parameters, "CN") };
                        break;
                    case "ATTENDEE":
                        evt.Attendees.Add(new Attendee
                        {
                            Value = ParseUri(value),
                            CommonName = Get(parameters, "CN"),
                            Role = Get(parameters, "ROLE") ?? "REQ-PARTICIPANT",
                            RSVP = string.Equals(Get(parameters, "RSVP"), "TRUE", StringComparison.OrdinalIgnoreCase),
                            ParticipationStatus = Get(parameters, "PARTSTAT")
                        });
                        break;
                    case "RRULE": evt.RecurrenceRules.Add(ParseRule(value)); break;
                }
            }
            return result;
        }

        private static string Get(Dictionary<string, string> parameters, string key)
        {
            string value;
            return parameters.TryGetValue(key, out value) ? value : null;
        }

        private static IEnumerable<string> Unfold(string text)
        {
            StringBuilder current = null;
            foreach (string raw in text.Replace("\r\n", "\n").Split('\n'))
            {
                if (raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t') && current != null)
                {
                    current.Append(raw.Substring(1));
                    continue;
                }
                if (current != null)
                    yield return current.ToString();
                current = new StringBuilder(raw);
            }
            if (current != null && current.Length > 0)
                yield return current.ToString();
        }

        /// <summary>
        /// The colon that ends the name and parameters; colons inside quoted parameters are skipped.
        /// </summary>
        private static int FindValueColon(string line)
        {
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == '"') quoted = !quoted;
                else if (line[i] == ':' && !quoted) return i;
            }
            return -1;
        }

        internal static string Unescape(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                {
                    char next = value[++i];
                    sb.Append(next == 'n' || next == 'N' ? '\n' : next);
                }
                else
                    sb.Append(value[i]);
            }
            return sb.ToString();
        }

        private static Uri ParseUri(string value)
        {
            Uri uri;
            return Uri.TryCreate(value.Trim(), UriKind.Absolute, out uri) ? uri : null;
        }

        internal static iCalDateTime ParseDateTime(string value)
        {
            value = value.Trim();
            if (value.Length == 8)
                return new iCalDateTime(DateTime.ParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture), false);
            bool utc = value.EndsWith("Z");
            DateTime dt = DateTime.ParseExact(value.TrimEnd('Z'), "yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture);
            return new iCalDateTime(utc ? DateTime.SpecifyKind(dt, DateTimeKind.Utc) : dt);
        }

        /// <summary>
        /// A duration such as P1D, PT1H30M or -P2W.
        /// </summary>
        internal static TimeSpan ParseDuration(string value)
        {
            value = value.Trim().ToUpperInvariant();
            int sign = value.StartsWith("-") ? -1 : 1;
            TimeSpan result = TimeSpan.Zero;
            string number = "";
            foreach (char c in value.TrimStart('+', '-', 'P'))
            {
                if (char.IsDigit(c)) { number += c; continue; }
                int n = number.Length > 0 ? int.Parse(number) : 0;
                number = "";
                switch (c)
                {
                    case 'W': result += TimeSpan.FromDays(7 * n); break;
                    case 'D': result += TimeSpan.FromDays(n); break;
                    case 'H': result += TimeSpan.FromHours(n); break;
                    case 'M': result += TimeSpan.FromMinutes(n); break;
                    case 'S': result += TimeSpan.FromSeconds(n); break;
                }
            }
            return sign < 0 ? result.Negate() : result;
        }

        private static RecurrencePattern ParseRule(string value)
        {
            RecurrencePattern rule = new RecurrencePattern();
            foreach (string part in value.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string key = part.Substring(0, eq).ToUpperInvariant();
                string v = part.Substring(eq + 1);
                FrequencyType frequency;
                if (key == "FREQ" && Enum.TryParse(v, true, out frequency)) rule.Frequency = frequency;
                else if (key == "INTERVAL") rule.Interval = int.Parse(v);
                else if (key == "COUNT") rule.Count = int.Parse(v);
                else if (key == "UNTIL") rule.Until = ParseDateTime(v).Value;
            }
            return rule;
        }
    }
}

namespace DDay.iCal.Serialization.iCalendar
{
    public class iCalendarSerializer
    {
        public string SerializeToString(global::DDay.iCal.iCalendar calendar)
        {
            StringBuilder sb = new StringBuilder();
            Write(sb, "BEGIN:VCALENDAR");
            Write(sb, "VERSION:2.0");
            Write(sb, "PRODID:-//DDay.iCal stand-in//EN");
            if (!string.IsNullOrEmpty(calendar.Method))
                Write(sb, "METHOD:" + calendar.Method);
            foreach (Event evt in calendar.Events)
            {
                Write(sb, "BEGIN:VEVENT");
                Write(sb, "UID:" + Escape(evt.UID));
                Write(sb, "DTSTAMP:" + DateTime.UtcNow.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture));
                if (evt.Start != null)
                {
                    Write(sb, (evt.IsAllDay ? "DTSTART;VALUE=DATE:" : "DTSTART:") + Format(evt.Start, evt.IsAllDay));
                    Write(sb, (evt.IsAllDay ? "DTEND;VALUE=DATE:" : "DTEND:") + Format(evt.End, evt.IsAllDay));
                }
                if (evt.Summary != null) Write(sb, "SUMMARY:" + Escape(evt.Summary));
                if (evt.Description != null) Write(sb, "DESCRIPTION:" + Escape(evt.Description));
                if (evt.Location != null) Write(sb, "LOCATION:" + Escape(evt.Location));
                Write(sb, "STATUS:" + evt.Status.ToString().ToUpperInvariant());
                if (evt.Organizer != null && evt.Organizer.Value != null)
                    Write(sb, "ORGANIZER" + (evt.Organizer.CommonName != null ? ";CN=\"" + evt.Organizer.CommonName + "\"" : "") + ":" + evt.Organizer.Value.OriginalString);
                foreach (IAttendee a in evt.Attendees)
                {
                    string p = "";
                    if (a.CommonName != null) p += ";CN=\"" + a.CommonName + "\"";
                    if (a.Role != null) p += ";ROLE=" + a.Role;
                    if (a.ParticipationStatus != null) p += ";PARTSTAT=" + a.ParticipationStatus;
                    if (a.RSVP) p += ";RSVP=TRUE";
                    Write(sb, "ATTENDEE" + p + ":" + (a.Value != null ? a.Value.OriginalString : ""));
                }
                foreach (RecurrencePattern r in evt.RecurrenceRules)
                {
                    string rule = "RRULE:FREQ=" + r.Frequency.ToString().ToUpperInvariant() + ";INTERVAL=" + r.Interval;
                    if (r.Count > 0) rule += ";COUNT=" + r.Count;
                    if (r.Until != DateTime.MinValue) rule += ";UNTIL=" + r.Until.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture) + (r.Until.Kind == DateTimeKind.Utc ? "Z" : "");
                    Write(sb, rule);
                }
                Write(sb, "END:VEVENT");
            }
            Write(sb, "END:VCALENDAR");
            return sb.ToString();
        }

        private static string Format(iCalDateTime value, bool dateOnly)
        {
            if (dateOnly)
                return value.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
            return value.Value.ToString("yyyyMMdd'T'HHmmss", CultureInfo.InvariantCulture) + (value.Value.Kind == DateTimeKind.Utc ? "Z" : "");
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }

        /// <summary>
        /// Writes one content line, folded at 75 characters.
        /// </summary>
        private static void Write(StringBuilder sb, string line)
        {
            while (line.Length > 75)
            {
                sb.Append(line.Substring(0, 75)).Append("\r\n ");
                line = line.Substring(75);
            }
            sb.Append(line).Append("\r\n");
        }
    }
}
