using System;
using System.Linq;
using System.Text;
using FoxGeneric.Classes;
using FoxPop3.Mime;
using ORMCalendar;
using Xunit;

namespace BackEnd.Tests
{
    public class FoxGenericTests
    {
        private static MessagePart CalendarPart(string method)
        {
            return Mail(Invitation(method)).MessageParts.Single(p => p.ContentType.MediaType == "text/calendar");
        }

        private static MessagePart Mail(string body)
        {
            return new Message(Encoding.ASCII.GetBytes("From: ann@example.com\r\nTo: visitors@site.example\r\nSubject: Review\r\nMessage-ID: <m1@example.com>\r\nMIME-Version: 1.0\r\n" + body)).MessagePart;
        }

        /// <summary>
        /// An invitation's multipart/alternative part: its text and its calendar.
        /// </summary>
        private static string Invitation(string method)
        {
            string ics = "BEGIN:VCALENDAR\r\nVERSION:2.0\r\nMETHOD:" + method + "\r\nBEGIN:VEVENT\r\nUID:meeting-42@example.com\r\n"
                + "ORGANIZER;CN=Ann Host:mailto:ann@example.com\r\n"
                + "ATTENDEE;CN=Ann Host;ROLE=CHAIR:mailto:ann@example.com\r\n"
                + "ATTENDEE;CN=Bob Guest;ROLE=REQ-PARTICIPANT:mailto:bob@guest.example\r\n"
                + "ATTENDEE;CN=Reception;ROLE=REQ-PARTICIPANT:mailto:visitors@site.example\r\n"
                + "ATTENDEE;CN=Room;ROLE=NON-PARTICIPANT:mailto:room@example.com\r\n"
                + "DTSTART:20270105T090000\r\nDTEND:20270105T100000\r\nRRULE:FREQ=WEEKLY;INTERVAL=2;UNTIL=20270330T000000\r\n"
                + "SUMMARY:Review\r\nDESCRIPTION:Quarterly review\r\nLOCATION:Board room\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";
            return "Content-Type: multipart/alternative; boundary=\"b1\"\r\n\r\n--b1\r\nContent-Type: text/plain\r\n\r\nReview\r\n"
                + "--b1\r\nContent-Type: text/calendar; method=" + method + "; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                + Convert.ToBase64String(Encoding.UTF8.GetBytes(ics)) + "\r\n--b1--\r\n";
        }

        [Fact]
        public void ImportCalendarTakesAnInvitationsEventAndGuestsButNotOtherMethods()
        {
            Email email = new Email();
            Tuple<bool, string> result = EmailCalendar.ImportCalendar(ref email, CalendarPart("REQUEST"), "visitors@site.example");

            Assert.True(result.Item1);
            EmailEvent meeting = email.EmailEvents.Single();
            Assert.Equal("meeting-42@example.com", meeting.EventUid);
            Assert.Equal("ann@example.com", meeting.OrganizerAddress);
            Assert.Equal(new DateTime(2027, 1, 5, 9, 0, 0), meeting.StartTime);
            Assert.Equal("Weekly", meeting.RecurrenceFrequency);
            Assert.Equal(2, meeting.RecurrenceInterval);
            Assert.Equal(new DateTime(2027, 3, 30), meeting.RecurrenceEndDate);
            Assert.Equal(new[] { "ann@example.com:True", "bob@guest.example:False" },
                meeting.EmailEventAttendees.Select(a => a.EmailAddress + ":" + a.IsHost).OrderBy(a => a));

            Email cancelled = new Email();
            Assert.False(EmailCalendar.ImportCalendar(ref cancelled, CalendarPart("CANCEL"), "visitors@site.example").Item1);
            Assert.Empty(cancelled.EmailEvents);
        }

        [Fact]
        public void CalendarInANestedPartIsKeptWhenLaterPartsHoldNone()
        {
            MessagePart mail = Mail("Content-Type: multipart/mixed; boundary=\"m\"\r\n\r\n--m\r\n" + Invitation("REQUEST")
                + "--m\r\nContent-Type: multipart/related; boundary=\"r\"\r\n\r\n--r\r\nContent-Type: text/html\r\n\r\n<p>Logo</p>\r\n--r--\r\n--m--\r\n");
            Type processEmail = typeof(SkyVisitorServiceLibrary.CalendarReceiver).Assembly.GetType("SkyVisitorServiceLibrary.ProcessEmail");
            object[] args = { new Email(), mail.MessageParts, "visitors@site.example", false };

            var result = (Tuple<bool, string>)processEmail.GetMethod("ProcessMessagePart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(processEmail), args);

            Assert.True((bool)args[3]);
            Assert.True(result.Item1);
            Assert.Single(((Email)args[0]).EmailEvents);
        }

        [Fact]
        public void OfflineCheckInQueuesTheVisitorsOwnEmail()
        {
            Fox.ORM.VisitUser visitor = new Fox.ORM.VisitUser { VisitId = Guid.NewGuid(), UserId = Guid.NewGuid(), Visit = new Fox.ORM.Visit() };
            typeof(Booking).GetMethod("SendArrivalEmail", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Booking)), new object[] { visitor });

            Assert.Single(EmailSender.QueuedVisitorCheckInEmails, q => q.UserId == visitor.UserId);
            Assert.DoesNotContain(EmailSender.QueuedCheckInEmails, q => q.UserId == visitor.UserId);
        }
    }
}
