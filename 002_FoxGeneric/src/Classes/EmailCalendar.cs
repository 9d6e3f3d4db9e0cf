/*
 * Reads an iCalendar invitation out of a mail part into the Email's EmailEvents and their
 * attendees, then uses that stored data to send mail. SendAuthorise builds a message from the
 * server's EmailTemplate, whose subject, body and address fields are filled by ParseEmail
 * placeholder substitution. SendRSVP parses the raw text kept in Email.Calendar and replies with
 * an acceptance. ImportCalendar must therefore run first on an Email, since both senders read the
 * Calendar text and the EmailEvents it fills. Both senders configure SmtpClient from the same
 * EmailServer fields.
 */
using System;
using System.Data.Entity;
using System.Net.Mail;
using System.Text;
using FoxMessage;
using System.Linq;
using System.IO;
using ORMCalendar;
using FoxPop3.Mime;
using DDay.iCal;
using DDay.iCal.Serialization.iCalendar;
using System.Net.Mime;
using System.Net;
using FenraFen;

namespace FoxGeneric.Classes
{
    public static class EmailCalendar
    {


        /// <summary>
        /// Returns (true, "") when the body holds one calendar with method REQUEST, otherwise false
        /// and a message. The Email is changed in place by adding or updating events and attendees;
        /// nothing is saved here.
        /// </summary>
        public static Tuple<bool, string> ImportCalendar(ref Email Email, MessagePart MessagePart, string ServerEmailAddress)
        {

            // The raw text is stored before any checks, so a calendar that is rejected below still
            // leaves its text in Email.Calendar for SendRSVP to parse.
            Email.Calendar = System.Text.Encoding.UTF8.GetString(MessagePart.Body);

            Tuple<bool, string> Result = new Tuple<bool, string>(true,"");
            IICalendarCollection calCollection;
            using (MemoryStream MS = new MemoryStream(MessagePart.Body))
            {

                // All VCALENDAR blocks in the body are parsed, so Count below is the number of
                // calendars in the part.
                calCollection = iCalendar.LoadFromStream(MS);

                // Zero calendars and several calendars both reach the else branch at the end and
                // get the same message.
                if (calCollection.Count == 1)
                {

                    // Only invitations are imported; the comparison is an exact, case-sensitive
                    // string match, so any other method gives a false result naming the method.
                    if(calCollection[0].Method == "REQUEST")
                    {
                        foreach (Event Evt in calCollection[0].Events)
                        {
                            // The UID is passed through ConvertEx.Truncate at 200 both here and
                            // where a new event is created, so the lookup compares like with like
                            // and a re-sent invitation updates its existing event instead of
                            // adding a duplicate.
                            string Uid = ConvertEx.Truncate(Evt.UID, 200);
                            EmailEvent EmailEvent = Email.EmailEvents.Where(ev => ev.EventUid == Uid).FirstOrDefault();

                            if (EmailEvent == null)
                            {
                                EmailEvent = new EmailEvent() { EventUid = ConvertEx.Truncate(Evt.UID, 200) };
                            }

                            // Organizer, description, times and location are overwritten on every
                            // import, so the latest copy of an invitation wins; missing text
                            // values become empty strings.
                            EmailEvent.Organizer = ConvertEx.Truncate(Evt.Organizer.CommonName != null ? Evt.Organizer.CommonName : "", 50);
                            EmailEvent.OrganizerAddress = ConvertEx.Truncate(Evt.Organizer.Value != null ? Evt.Organizer.Value.AbsoluteUri.Replace("mailto:", "") : "", 100);
                            EmailEvent.Description = ConvertEx.Truncate(Evt.Description != null ? Evt.Description : "", 200);
                            EmailEvent.StartTime = Evt.Start.Value;
                            EmailEvent.EndTime = Evt.End.Value;

                            // With no recurrence rule, recurrence fields already on an existing
                            // event are left as they were.
                            if (Evt.RecurrenceRules.Count > 0)
                            {
                                EmailEvent.RecurrenceFrequency = Evt.RecurrenceRules[0].Frequency.ToString();
                                EmailEvent.RecurrenceInterval = Evt.RecurrenceRules[0].Interval;
                                // An Until dated year 1 marks a rule with no end date, so
                                // RecurrenceEndDate is only set when the rule carries a real end.
                                if (Evt.RecurrenceRules[0].Until.Date != new DateTime(1, 1, 1))
                                    EmailEvent.RecurrenceEndDate = Evt.RecurrenceRules[0].Until;
                            }

                            EmailEvent.Location = ConvertEx.Truncate(Evt.Location != null ? Evt.Location : "", 200);

                            // An empty id marks an event created above; it gets an id and is added
                            // to the Email once, while a matched event is only updated.
                            if (EmailEvent.EmailEventId == Guid.Empty)
                            {
                                EmailEvent.EmailEventId = Guid.NewGuid();
                                Email.EmailEvents.Add(EmailEvent);
                            }

                            //Add Attendees
                            foreach (IAttendee Attendee in Evt.Attendees)
                            {
                                // Attendees with role NON-PARTICIPANT are never recorded.
                                if (Attendee.Role != "NON-PARTICIPANT")
                                {
                                    string Address = ConvertEx.Truncate(Attendee.Value.AbsoluteUri.Replace("mailto:", ""), 100);

                                    // The exact, case-sensitive match drops the server's own
                                    // mailbox from the attendee list.
                                    if (Address != ServerEmailAddress)
                                    {
                                        // Attendees are matched by address and existing ones are
                                        // not updated; attendees dropped from a later invitation
                                        // stay on the event.
                                        EmailEventAttendee EmailEventAttendee = EmailEvent.EmailEventAttendees.Where(eva => eva.EmailAddress == Address).FirstOrDefault();

                                        if (EmailEventAttendee == null)
                                        {
                                            // IsHost is true only for role CHAIR.
                                            EmailEventAttendee = new EmailEventAttendee()
                                            {
                                                EmailEventAttendeeId = Guid.NewGuid(),
                                                Name = ConvertEx.Truncate(Attendee.CommonName, 50),
                                                EmailAddress = ConvertEx.Truncate(Address, 100),
                                                IsHost = Attendee.Role == "CHAIR"
                                            };

                                            EmailEvent.EmailEventAttendees.Add(EmailEventAttendee);
                                        }
                                    }
                                }
                            }

                        }

                        Result = new Tuple<bool, string>(true, "");

                    }
                    else
                    {
                        Result = new Tuple<bool, string>(false, "Calendar method is not REQUEST. Method is: " + calCollection[0].Method);
                    }
                }
                else
                {
                    Result = new Tuple<bool, string>(false, "More than one calendar");
                }

            }
            return Result;
        }

        /// <summary>
        /// Returns true only when SMTP accepted the message. Bad addresses and send failures are
        /// appended to sbError instead of thrown, so a partly invalid recipient list still sends to
        /// the valid ones.
        /// </summary>
        public static bool SendAuthorise(Email Email, EmailServer EmailServer, string Url, ref StringBuilder sbError)
        {
            bool Result = false;

            // The template's sender address is used when set; otherwise the server's own address
            // is.
            MailMessage Message = new MailMessage()
            {
                From = new MailAddress(EmailServer.EmailTemplate.SenderAddress != string.Empty ? EmailServer.EmailTemplate.SenderAddress : EmailServer.EmailAddress),
                Subject = ParseEmail(EmailServer.EmailTemplate.Subject, Email, Url),
                Body = ParseEmail(EmailServer.EmailTemplate.Template, Email, Url),
                IsBodyHtml = true
            };

            // The To field is placeholder-expanded before splitting on ';', so a token such as
            // +Attendee.EmailAddresses+, which joins with "; ", expands into one recipient per
            // attendee.
            if (EmailServer.EmailTemplate.ToAddress != string.Empty)
            {
                foreach (string Address in ParseEmail(EmailServer.EmailTemplate.ToAddress, Email, Url).Split(';'))
                {
                    // Empty entries from a trailing or doubled ';' are skipped.
                    if (Address != "")
                    {
                        try
                        {
                            Message.To.Add(new MailAddress(Address));
                        }
                        catch (Exception ex)
                        {
                            sbError.AppendLine("Add To Mail Address Exception: " + ex.Message);
                        }
                    }
                }
            }
            else
            {
                // Without a template To address, mail goes to the organizer of the first imported
                // event.
                try
                {
                    Message.To.Add(new MailAddress(Email.EmailEvents.FirstOrDefault().OrganizerAddress));
                }
                catch (Exception ex)
                {
                    sbError.AppendLine("Add To Mail Address Exception: " + ex.Message);
                }
            }


            // CC and BCC are expanded and split the same way; each invalid address is logged on
            // its own line and the rest still get added.
            foreach (string Address in ParseEmail(EmailServer.EmailTemplate.CC,Email,Url).Split(';'))
            {
                if (Address != "")
                {
                    try
                    {
                        Message.CC.Add(new MailAddress(Address));

                    }
                    catch (Exception ex)
                    {
                        sbError.AppendLine("Add Cc Mail Address Exception: " + ex.Message);
                    }
                }
            }

            foreach (string Address in ParseEmail(EmailServer.EmailTemplate.BCC, Email, Url).Split(';'))
            {
                if (Address != "")
                {
                    try
                    {
                        Message.Bcc.Add(new MailAddress(Address));
                    }
                    catch (Exception ex)
                    {
                        sbError.AppendLine("Add Bcc Mail Address Exception: " + ex.Message);
                    }
                }
            }


            Message.Priority = System.Net.Mail.MailPriority.Normal;
            // Importance 2 maps to High and 0 to Low; any other value, such as 1, stays Normal.
            if (EmailServer.EmailTemplate.Importance == 2) Message.Priority = System.Net.Mail.MailPriority.High;
            else if (EmailServer.EmailTemplate.Importance == 0) Message.Priority = System.Net.Mail.MailPriority.Low;

            SmtpClient SmtpClient = new SmtpClient(EmailServer.OutgoingServer, EmailServer.OutgoingPort);
            SmtpClient.UseDefaultCredentials = EmailServer.UseDefaultCredentials;

            // Credentials are set only when a user name is configured; the stored password goes
            // through SimpleAES.DecryptString before use.
            if (EmailServer.OutgoingUserName != String.Empty)
                SmtpClient.Credentials = new NetworkCredential(EmailServer.OutgoingUserName, new SimpleAES().DecryptString(EmailServer.OutgoingPassword));

            SmtpClient.EnableSsl = EmailServer.UseSSL;
            // Timeout is stored in seconds and SmtpClient takes milliseconds, so 30 becomes 30000.
            SmtpClient.Timeout = EmailServer.Timeout * 1000;    //In Seconds

            try
            {
                // Nothing is sent without at least one To recipient; that case is logged and the
                // result stays false.
                if (Message.To.Count > 0 && Message.From != null)
                {
                    sbError.AppendLine("About to send Mail to: " + Message.To[0].Address + " from: " + Message.From.Address);
                    SmtpClient.Send(Message);
                    Result = true;
                }
                else
                {
                    sbError.AppendLine("Send Mail Error: No address specified");
                }
            }
            catch (Exception ex)
            {
                sbError.AppendLine( "Send Mail Exception: " + ex.Message);
            }
            return Result;
        }

        /// <summary>
        /// Sends at most one REPLY accepting the invitation, for the first event in which the
        /// server's address is an attendee with RSVP requested. Exceptions from SmtpClient.Send are
        /// not caught here and reach the caller.
        /// </summary>
        public static void SendRSVP(Email Email, EmailServer EmailServer)
        {
            if (Email.Calendar != null)
            {
                bool Sent = false;
                using (MemoryStream MS = new MemoryStream(Encoding.Default.GetBytes(Email.Calendar)))
                { 

                    // The Calendar text stored by ImportCalendar is parsed again, so every
                    // calendar in it is searched, not only the one that was imported.
                    IICalendarCollection calendarCollection = iCalendar.LoadFromStream(MS);

                    foreach (IICalendar Cal in calendarCollection)
                    {
                        foreach (Event Evt in Cal.Events)
                        {
                            // An attendee matches when its URI, with "mailto:" removed, equals
                            // Email.ServerAddress exactly.
                            IAttendee Attendee = Evt.Attendees.Where(a => a.Value.AbsoluteUri.Replace("mailto:", "") == Email.ServerAddress).FirstOrDefault();
                            if (Attendee != null && Attendee.RSVP)
                            {
                                // A new calendar with method REPLY carries one event copied from
                                // the original; the copied UID below lets the organizer's calendar
                                // match the reply to its invitation.
                                iCalendar RSVP = new iCalendar();
                                RSVP.Method = "REPLY";

                                Event Invite = RSVP.Create<Event>();

                                Invite.Summary = "Accepted: " + Email.Subject;

                                // Only the replying attendee is listed, with status ACCEPTED and
                                // the same URI as in the invitation.
                                IAttendee A = new Attendee() { ParticipationStatus = "ACCEPTED", Value = Attendee.Value };
                                if (Attendee.CommonName != null) A.CommonName = Attendee.CommonName;

                                Invite.Attendees.Add(A);

                                Invite.Start = Evt.Start;
                                Invite.Duration = Evt.Duration;
                                Invite.Description = Evt.Description;
                                Invite.Location = Evt.Location;
                                Invite.IsAllDay = Evt.IsAllDay;
                                Invite.UID = Evt.UID;
                                Invite.Status = EventStatus.Confirmed;

                                MailMessage message = new MailMessage();

                                    // The reply is sent from the attendee's own address taken from
                                    // the invitation.
                                    message.From = new MailAddress (Attendee.Value.AbsoluteUri.Replace("mailto:", ""));
                                message.Subject = "Accepted: " + Email.Subject;
                                message.IsBodyHtml = true;

                                // A sender address that cannot be parsed is ignored silently,
                                // leaving no To recipient.
                                try
                                {
                            message.To.Add(new MailAddress(Email.FromAddress));
                                }
                                catch { }
                                message.Priority = System.Net.Mail.MailPriority.Normal;
                                if (EmailServer.EmailTemplate.Importance == 2) message.Priority = System.Net.Mail.MailPriority.High;
                            else if (EmailServer.EmailTemplate.Importance == 0) message.Priority = System.Net.Mail.MailPriority.Low;

                                // Three alternative views are attached: HTML, plain text and the
                                // serialized REPLY calendar as text/calendar with 7-bit transfer
                                // encoding.
                                iCalendarSerializer serializer = new iCalendarSerializer();
                                ContentType htmlContentType = new ContentType("text/html");
                                AlternateView htmlview = AlternateView.CreateAlternateViewFromString("<p>Your booking has been entered into SkyVisitor</p>", htmlContentType);
                                message.AlternateViews.Add(htmlview);
                                ContentType textContentType = new ContentType("text/plain");
                                AlternateView textView = AlternateView.CreateAlternateViewFromString("Your booking has been entered into SkyVisitor", textContentType);
                                message.AlternateViews.Add(textView);
                                ContentType calendarContentType = new ContentType("text/calendar");
                                AlternateView calendarView = AlternateView.CreateAlternateViewFromString(serializer.SerializeToString(RSVP), calendarContentType);
                                calendarView.TransferEncoding = TransferEncoding.SevenBit;
                                message.AlternateViews.Add(calendarView);
                            // SMTP is configured the same way as in SendAuthorise, with the same
                            // credential and timeout rules.
                            SmtpClient SmtpClient = new SmtpClient(EmailServer.OutgoingServer, EmailServer.OutgoingPort);
                            SmtpClient.UseDefaultCredentials = EmailServer.UseDefaultCredentials;

                            if (EmailServer.OutgoingUserName != String.Empty)
                                SmtpClient.Credentials = new NetworkCredential(EmailServer.OutgoingUserName, new SimpleAES().DecryptString(EmailServer.OutgoingPassword));

                            SmtpClient.EnableSsl = EmailServer.UseSSL;
                            SmtpClient.Timeout = EmailServer.Timeout * 1000;    //In Seconds

                            SmtpClient.Send(message);
                                Sent = true;

                            }
                            // Once a reply is sent, both loops stop, so later matching events or
                            // calendars get no reply.
                            if (Sent) break;
                        }
                        if (Sent) break;
                    }
                }
            }
            
        }
        private static string GetEmailDomain(string email)
        {
            string Result = "";

            if (!string.IsNullOrEmpty(email))
            {
                var address = new MailAddress(email);
                Result = address.Host;
                int i = Result.IndexOf('.');
                if (i > -1)
                {
                    Result = Result.Substring(0, i);
                }
            }
            return Result;
        }

        /// <summary>
        /// Replaces each +Name+ token in turn with text from the Email, its events, its attendees
        /// or the current time. Every later Replace also scans the text inserted by earlier ones,
        /// so a token inside the email body, which is inserted early, is expanded as well.
        /// </summary>
        private static string ParseEmail(string Data, Email Email, string Url)
        {
            // Trailing slashes are removed before the query is added, so "X/" and "X" both give
            // "X/?EmailBookingId=" followed by the Email's id.
            Data = Data.Replace("+SkyVisitorLink+", Url.TrimEnd('/') + "/?EmailBookingId=" + Email.EmailId.ToString());

            // ImportTime uses a month-name format, "dd MMM yyyy HH:mm", while the other times use
            // "dd/MM/yyyy HH:mm".
            Data = Data.Replace("+Email.ImportTime+", Email.ImportTime.ToString("dd MMM yyyy HH:mm"));
            Data = Data.Replace("+Email.EmailTime+", Email.EmailTime.ToString("dd/MM/yyyy HH:mm"));
            Data = Data.Replace("+Email.FromAddress+", Email.FromAddress);
            Data = Data.Replace("+Email.MessageId+", Email.MessageId);
            Data = Data.Replace("+Email.Subject+", Email.Subject);
            Data = Data.Replace("+Email.Body+", Email.EmailBody);
            Data = Data.Replace("+Email.FromDomain+", GetEmailDomain(Email.FromAddress));

            // Event tokens join their values across all events with ", "; the Organiser spellings
            // give the same values as the Organizer ones.
            Data = Data.Replace("+Event.Organizer+", string.Join(", ", Email.EmailEvents.Select(s => s.Organizer.ToString()).ToArray()));
            Data = Data.Replace("+Event.OrganizerAddress+", string.Join(", ", Email.EmailEvents.Select(s => s.OrganizerAddress.ToString()).ToArray()));
            Data = Data.Replace("+Event.Organiser+", string.Join(", ", Email.EmailEvents.Select(s => s.Organizer.ToString()).ToArray()));
            Data = Data.Replace("+Event.OrganiserAddress+", string.Join(", ", Email.EmailEvents.Select(s => s.OrganizerAddress.ToString()).ToArray()));
            Data = Data.Replace("+Event.Description+", string.Join(", ", Email.EmailEvents.Select(s => s.Description.ToString()).ToArray()));
            // Events without a start or end time are left out of the time lists, and VisitTime
            // needs both.
            Data = Data.Replace("+Event.StartTime+", string.Join(", ", Email.EmailEvents.Where(s => s.StartTime.HasValue).Select(s => s.StartTime.Value.ToString("dd/MM/yyyy HH:mm")).ToArray()));
            Data = Data.Replace("+Event.EndTime+", string.Join(", ", Email.EmailEvents.Where(s => s.EndTime.HasValue).Select(s => s.EndTime.Value.ToString("dd/MM/yyyy HH:mm")).ToArray()));
            Data = Data.Replace("+Event.VisitTime+", string.Join(", ", Email.EmailEvents.Where(s => s.StartTime.HasValue && s.EndTime.HasValue).Select(s => s.StartTime.Value.ToString("dd/MM/yyyy HH:mm") + " to " + s.EndTime.Value.ToString("dd/MM/yyyy HH:mm")).ToArray()));
            Data = Data.Replace("+Event.Location+", string.Join(", ", Email.EmailEvents.Select(s => s.Location).ToArray()));

            // Attendees are collected across all events. For Ann (a@x) and Bob (b@y): Names "Ann,
            // Bob", Emails "a@x; b@y", NameEmails "Ann(a@x), Bob(b@y)". Emails uses "; " so it can
            // be split as an address field in SendAuthorise.
            string Names = string.Empty;
            string Emails = string.Empty;
            string NameEmails = string.Empty;
            foreach (EmailEvent EmailEvent in Email.EmailEvents)
            {
                foreach (EmailEventAttendee Attendee in EmailEvent.EmailEventAttendees)
                {
                    if (Names == string.Empty) Names = Attendee.Name; else Names = Names + ", " + Attendee.Name;
                    if (Emails == string.Empty) Emails = Attendee.EmailAddress; else Emails = Emails + "; " + Attendee.EmailAddress;
                    if (NameEmails == string.Empty) NameEmails = Attendee.Name + "(" + Attendee.EmailAddress + ")"; else NameEmails = NameEmails + ", " + Attendee.Name + "(" + Attendee.EmailAddress + ")";
                } 
            }

            Data = Data.Replace("+Attendee.Names+", Names);
            Data = Data.Replace("+Attendee.EmailAddresses+", Emails);
            Data = Data.Replace("+Attendee.NameEmailAddresses+", NameEmails);

            // DateTime.Now is read anew for each part and values are not zero-padded, so minute 5
            // gives "5", not "05".
            Data = Data.Replace("+Current.Year+", DateTime.Now.Year.ToString());
            Data = Data.Replace("+Current.Month+", DateTime.Now.Month.ToString());
            Data = Data.Replace("+Current.Day+", DateTime.Now.Day.ToString());
            Data = Data.Replace("+Current.Hour+", DateTime.Now.Hour.ToString());
            Data = Data.Replace("+Current.Minute+", DateTime.Now.Minute.ToString());
            Data = Data.Replace("+Current.Second+", DateTime.Now.Second.ToString());
            Data = Data.Replace("+Current.Millisecond+", DateTime.Now.Millisecond.ToString());

            return Data;
        }


    }
}
