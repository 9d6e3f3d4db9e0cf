/*
 * Pulls messages from every configured POP3 mailbox and records those carrying a calendar
 * invitation through the CalendarBookingsEntities context. Start walks each EmailServer row and
 * each message, handing MIME parts to ProcessMessagePart, which recurses through multipart/related
 * and multipart/alternative parts until a text/calendar part goes to EmailCalendar.ImportCalendar.
 * A successful import, or a failed one on a message with several recipients, saves the Email row;
 * for a new row it also sends an authorisation email and an optional RSVP. LogFailed writes
 * diagnostic and failure rows through its own context, and each message is deleted from the server
 * after handling, whether it succeeded or threw.
 */
using FoxPop3.Pop3;
using FoxPop3.Mime;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FenraFen;
using ORMCalendar;
using System.Diagnostics;
using FoxGeneric.Classes;
using System.Net.Mail;

namespace SkyVisitorServiceLibrary
{
    /// <summary>
    /// Process Email
    /// If Email contains and ICS file:
    /// Email Entries with email address is bound for INotifications
    /// Entry entries where calendar is owned by the host, email or not, is bound for ICalendar
    /// </summary>
    class ProcessEmail
    {
        /// <summary>
        /// Shared by the whole Start run. It is replaced after a per-message exception so that
        /// entities the failed message left pending are not saved with the next message.
        /// </summary>
        private CalendarBookingsEntities _db;
        /// <summary>
        /// Entity Framework connection string; LogFailed opens its own context from it for each
        /// row.
        /// </summary>
        private string _connectionString;
        private string _url;
        private Logging _log;


        /// <summary>
        /// Process Email Class
        /// </summary>
        /// <param name="URL"></param>
        public ProcessEmail(Logging Log, string URL, string Server, string UserName, string Password)
        {
            string connection = string.Format("Data Source={0};Initial Catalog=PendingImport;User ID={1};Password={2};Persist Security Info=True;",
                Server, UserName, Password);

            _connectionString = string.Format(@"metadata=res://*/;provider=System.Data.SqlClient;provider connection string=""{0};Persist Security Info=True;Connection Timeout=20;MultipleActiveResultSets=True""",
                                connection);

            _db = new CalendarBookingsEntities(_connectionString);
            // Trim requires a non-null URL.
            _url = URL.Trim();
            _log = Log;
        }

        /// <summary>
        /// Start Processing Email
        /// </summary>
        public void Start()
        {
            // Lookup key for the current message: Truncate(128) of its id for Email rows, and
            // Truncate(200) for EmailEvent rows.
            string id;


            List<EmailServer> lstES = _db.EmailServers.Select(es => es).ToList();
            foreach (EmailServer serv in lstES)
            {
                SimpleAES simpleAES = new SimpleAES();


                // Connection, login or message-count failures land in the outer catch, which logs
                // the server name and moves on to the next server.
                try
                {
                    using (Pop3Client client = new Pop3Client())
                    {

                        client.Connect(serv.IncomingServer, serv.IncomingPort, serv.UseSSL);
                        client.Authenticate(serv.UserName, simpleAES.DecryptString(serv.Password));
                        int count = client.GetMessageCount();
                        // POP3 numbers messages from 1 and only marks deleted ones until the
                        // session ends, so the numbering stays stable while the loop deletes.
                        for (int i = 1; i <= count; i++)
                        {
                            _log.LogMessage(Log.LogMode.INFORMATION, "Getting Email " + i.ToString() + " of " + count, EventLogEntryType.Information);
                            Message mess = client.GetMessage(i);
                            try
                            {
                                // Mail from the mailbox's own address skips processing but is
                                // still deleted.
                                if (serv.EmailAddress != mess.Headers.From.Address)
                                {
                                    bool useEmail = false;

                                    // Finds an earlier import of the same message. Otherwise a new
                                    // Email is built in memory with EmailId still Guid.Empty,
                                    // which is the marker checked before saving.
                                    id = mess.Headers.MessageId.Truncate(128);
                                    Email fred = _db.Emails.Where(b => b.MessageId == id).FirstOrDefault();
                                    if (fred == null)
                                        fred = new Email()
                                        {
                                            ServerAddress = serv.EmailAddress,
                                            ImportTime = DateTime.Now,
                                            EmailTime = mess.Headers.DateSent,
                                            FromAddress = mess.Headers.From.Address.Truncate(100),
                                            MessageId = mess.Headers.MessageId.Truncate(128),
                                            Subject = mess.Headers.Subject.Truncate(200),
                                            EmailBody = string.Empty
                                        };

                                    //Get event
                                    _log.LogMessage(Log.LogMode.INFORMATION, "Message Multipart: " + mess.MessagePart.IsMultiPart.ToString(), EventLogEntryType.Information);

                                    // hasCalendar comes back through ref from ProcessMessagePart
                                    // and becomes true once a text/calendar part is seen, even if
                                    // its import failed.
                                    bool useCalendar = false;
                                    bool hasCalendar = false;
                                    if (mess.MessagePart.IsMultiPart)
                                    {
                                        // Item1 reports whether the import succeeded and Item2
                                        // gives the failure reason. A message without a calendar
                                        // part yields an empty reason, which LogFailed ignores.
                                        Tuple<bool, string> response = ProcessMessagePart(ref fred, mess.MessagePart.MessageParts, serv.EmailAddress, ref hasCalendar);
                                        // This outcome line is also stored as a FailedImport row,
                                        // whatever the result.
                                        LogFailed(mess.Headers.From.Address, "Multipart Message Formatting Result: " + response.Item1.ToString(), mess.RawMessage);
                                        if (response.Item1)
                                        {
                                            useCalendar = true;
                                            useEmail = true;
                                        }
                                        else
                                        {
                                            //Email do not contain valid event. Log This
                                            LogFailed(mess.Headers.From.Address, response.Item2, mess.RawMessage);
                                        }
                                    }
                                    else
                                    {
                                        // A single-part message is examined only when it is itself
                                        // a text/calendar part.
                                        if (mess.MessagePart.ContentType.MediaType == "text/calendar")
                                        {
                                            Tuple<bool, string> response = ProcessMessagePart(ref fred, new List<MessagePart> { mess.MessagePart }, serv.EmailAddress, ref hasCalendar);
                                            LogFailed(mess.Headers.From.Address, "Non-Multipart Message Formatting Result: " + response.Item1.ToString(), mess.RawMessage);
                                            if (response.Item1)
                                            {
                                                useCalendar = true;
                                                useEmail = true;
                                            }
                                            else
                                            {
                                                //Email do not contain valid event. Log This
                                                LogFailed(mess.Headers.From.Address, response.Item2, mess.RawMessage);
                                            }
                                        }
                                        else
                                        {
                                            _log.LogMessage(Log.LogMode.INFORMATION, "Message MediaType: " + mess.MessagePart.ContentType.MediaType.ToString(), EventLogEntryType.Information);
                                        }
                                    }

                                    // A calendar that failed to import keeps the message only when
                                    // it has several recipients; the event is then built from the
                                    // headers.
                                    if (hasCalendar && (!useCalendar))
                                    {
                                        // Example: one To address and one Cc address count 2, so
                                        // the header path runs; a lone To address counts 1, and
                                        // Missing Calendar is logged.
                                        if ((mess.Headers.To.Concat(mess.Headers.Cc).Concat(mess.Headers.Bcc)).Count() > 1)
                                        {
                                            // The event is looked up only among this Email's
                                            // EmailEvents.
                                            id = mess.Headers.MessageId.Truncate(200);
                                            //Definitely a group meeting. We need a EventDetail table for this
                                            EmailEvent eventDetails = fred.EmailEvents.Where(ev => ev.EventUid == id).FirstOrDefault();
                                            if (eventDetails == null)
                                                eventDetails = new EmailEvent()
                                                {
                                                    EventUid = mess.Headers.MessageId.Truncate(200),
                                                    Location = string.Empty,
                                                    Organizer = string.Empty,
                                                    OrganizerAddress = string.Empty,
                                                    Description = string.Empty
                                                };

                                            // Header values replace the stored organiser and
                                            // description each time the message is seen, and
                                            // Location is reset to empty.
                                            eventDetails.Organizer = mess.Headers.From.DisplayName.Truncate(50);
                                            eventDetails.OrganizerAddress = mess.Headers.From.Address.Truncate(100);
                                            eventDetails.Description = mess.Headers.Subject.Truncate(200);
                                            eventDetails.Location = string.Empty;
                                            foreach (var address in mess.Headers.To.Concat(mess.Headers.Cc).Concat(mess.Headers.Bcc))
                                            {
                                                // The mailbox's own address never becomes an
                                                // attendee, and an address already on the event is
                                                // not added twice.
                                                if (address.Address != serv.EmailAddress)
                                                {
                                                    EmailEventAttendee eventAttendee = eventDetails.EmailEventAttendees.Where(eva => eva.EmailAddress == address.Address).FirstOrDefault();
                                                    if (eventAttendee == null)
                                                    {
                                                        eventAttendee = new EmailEventAttendee()
                                                        {
                                                            EmailEventAttendeeId = Guid.NewGuid(),
                                                            Name = address.DisplayName.Truncate(50),
                                                            EmailAddress = address.Address.Truncate(100),
                                                            IsHost = false
                                                        };
                                                        eventDetails.EmailEventAttendees.Add(eventAttendee);
                                                    }
                                                }
                                            }

                                            // Guid.Empty marks an event built above, so only new
                                            // events get an id and are attached to the Email.
                                            if (eventDetails.EmailEventId == Guid.Empty)
                                            {
                                                eventDetails.EmailEventId = Guid.NewGuid();
                                                fred.EmailEvents.Add(eventDetails);
                                            }

                                            useEmail = true;
                                        }
                                        else
                                            LogFailed(mess.Headers.From.Address, "Missing Calendar", mess.RawMessage);
                                    }

                                    // Without an imported calendar or a group meeting, nothing in
                                    // _db is saved for this message.
                                    if (useEmail)
                                    {
                                        LogFailed(mess.Headers.From.Address, "Message useCalendar: " + useCalendar.ToString() + " hasCalendar: " + hasCalendar.ToString(), mess.RawMessage);
                                        //Email had valid calendar to process so log email to database
                                        if (fred.EmailId == Guid.Empty)
                                        {
                                            // Id assignment, the authorisation email and the RSVP
                                            // happen only on first import; a re-fetched message
                                            // just saves updates.
                                            fred.EmailId = Guid.NewGuid();
                                            _db.Emails.AddObject(fred);

                                            StringBuilder sb = new StringBuilder();
                                            // SendEmail returns false instead of throwing. The
                                            // result is stored on the row before the save below.
                                            fred.EmailSent = SendEmail(fred, serv, ref sb);
                                            LogFailed(mess.Headers.From.Address, "Email sent: " + fred.EmailSent.ToString() + ". Error: " + sb.ToString(), mess.RawMessage);

                                            // An RSVP is sent only when the server's RSVP setting
                                            // equals RSVPStatus.Yes.
                                            if (serv.RSVP == (int)ORMCalendar.EmailServer.RSVPStatus.Yes)
                                                EmailCalendar.SendRSVP(fred, serv);
                                        }
                                        // This also runs for an existing Email, storing events and
                                        // attendees newly added to it.
                                        _db.SaveChanges();
                                    }
                                    else
                                    {
                                        LogFailed(mess.Headers.From.Address, "No email required", mess.RawMessage);
                                    }
                                }
                                // Deleting here also covers messages that carried no calendar.
                                client.DeleteMessage(i);
                            }
                            catch (Exception e)
                            {
                                // A fresh context drops the failed message's pending Email or
                                // EmailEvent, so the next SaveChanges does not write it.
                                _db = new CalendarBookingsEntities(_connectionString);
                                try
                                {
                                    // From may be null here. A failure while logging goes only to
                                    // the event log.
                                    LogFailed(mess.Headers.From != null ? mess.Headers.From.Address : string.Empty, e.Message, mess.RawMessage);
                                }
                                catch (Exception logEx)
                                {
                                    _log.LogMessage(Log.LogMode.INFORMATION, "Failed. " + logEx.Message, EventLogEntryType.Error);
                                }
                                // The failing message is deleted too, so it is not retried on a
                                // later run.
                                client.DeleteMessage(i);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.LogMessage(Log.LogMode.INFORMATION, "Server " + serv.IncomingServer + " failed. " + ex.Message, EventLogEntryType.Error);
                }
            }
        }

        /// <summary>
        /// Returns the result of the last branch that ran; the loop stops at the first
        /// text/calendar part, here or nested, so later parts are ignored.
        /// </summary>
        private Tuple<bool, string> ProcessMessagePart(ref Email Email, List<MessagePart> MessageParts, string ServerEmailAddress, ref bool hasCalendar)
        {
            // Stays (false, empty) when no branch assigns it, as for a list of only text/plain and
            // image parts.
            Tuple<bool, string> result = new Tuple<bool, string>(false, "");
            foreach (var part in MessageParts)
            {
                // Container parts are searched recursively with the same Email and hasCalendar
                // references.
                if (part.ContentType.MediaType == "multipart/related")
                {
                    if (part.IsMultiPart)
                        result = ProcessMessagePart(ref Email, part.MessageParts, ServerEmailAddress, ref hasCalendar);
                    else
                        result = ProcessMessagePart(ref Email, new List<MessagePart> { part }, ServerEmailAddress, ref hasCalendar);
                }
                if (part.ContentType.MediaType == "multipart/alternative")
                {
                    if (part.IsMultiPart)
                        result = ProcessMessagePart(ref Email, part.MessageParts, ServerEmailAddress, ref hasCalendar);
                    else
                        result = ProcessMessagePart(ref Email, new List<MessagePart> { part }, ServerEmailAddress, ref hasCalendar);
                }
                // A calendar found in a nested part ends the search as one found here does.
                if (hasCalendar)
                    break;
                // Each text/plain part before the calendar overwrites EmailBody, so the last one
                // seen wins.
                if (part.ContentType.MediaType == "text/plain")
                {
                    Email.EmailBody = part.GetBodyAsText();
                }
                if (part.ContentType.MediaType == "text/calendar")
                {
                    // Set before importing, so Start knows a calendar existed even when
                    // ImportCalendar reports failure.
                    hasCalendar = true;
                    result = EmailCalendar.ImportCalendar(ref Email, part, ServerEmailAddress);
                    break;
                }
            }
            return result;
        }


        /***********************************************************
         * SendEmail
         * *********************************************************/
        private bool SendEmail(Email Email, EmailServer EmailServer, ref StringBuilder sbError)
        {
            bool emailSent = false;
            try
            {
                // Sending needs a non-empty OutgoingServer and an EmailTemplate. Otherwise the
                // reason is logged without the raw message, and false is returned.
                if ((EmailServer.OutgoingServer != string.Empty) && (EmailServer.EmailTemplate != null))
                {
                    emailSent = EmailCalendar.SendAuthorise(Email, EmailServer, _url, ref sbError);
                }
                else
                    LogFailed(Email.FromAddress, "Missing outgoing server or email template", null);
            }
            catch (Exception e)
            {
                // Send exceptions are logged, not rethrown, so Start still saves the Email with
                // EmailSent false.
                LogFailed(Email.FromAddress, "Email exception: " + e.Message, null);
            }
            return emailSent;
        }

        private void LogFailed(string From, string Reason, byte[] RawMessage)
        {
            // An empty reason writes nothing, so callers can pass an empty failure reason without
            // checking it.
            if (Reason != string.Empty)
            {
                // A separate short-lived context commits the row at once, without saving changes
                // pending in _db.
                using (CalendarBookingsEntities db = new CalendarBookingsEntities(_connectionString))
                {
                    // Reason goes through Truncate(50). Multipart Message Formatting Result: False
                    // is 42 characters and fits, while a long Email sent text loses its tail.
                    // RawMessage is stored as UTF-8 text, or as empty when null.
                    FailedImport failed = new FailedImport()
                    {
                        ImportTime = DateTime.Now,
                        FromAddress = From,
                        Reason = Reason.Truncate(50),
                        Message = RawMessage != null ? Encoding.UTF8.GetString(RawMessage) : string.Empty
                    };
                    db.FailedImports.AddObject(failed);
                    db.SaveChanges();
                }
                _log.LogMessage(Log.LogMode.INFORMATION, "Failed. " + Reason + " Error logged to database", EventLogEntryType.Information);
            }
        }


    }
}
