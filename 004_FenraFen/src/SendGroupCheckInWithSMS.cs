/*
 * Asks the remote email service to send a group check-in message, optionally by SMS, and keeps the
 * reply as XML for its properties to read. Construction performs the call through Send. Send
 * encrypts the connection string and visit id, decrypts the service's string reply and parses it.
 * Any failure inside the call is replaced by a GroupCheckIn document that reports the exception
 * message. Each property looks up its element under GroupCheckIn on every read.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendGroupCheckInWithSMS
    {
        #region "Properties"
        public bool EmailSent
        {
            get { return Response.Descendants("GroupCheckIn").Descendants("EmailSent").Single().Value == "True"; }
        }

        /// <summary>
        /// Follows the same strict rule as EmailSent: a missing or repeated TryResend throws, and
        /// only the exact text "True" counts. The fallback document sets it to False.
        /// </summary>
        public bool TryResend
        {
            get { return Response.Descendants("GroupCheckIn").Descendants("TryResend").Single().Value == "True"; }
        }

        public string ErrorMessage
        {
            get { if (Response.Descendants("GroupCheckIn").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("GroupCheckIn").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        /// <summary>
        /// Gives an empty string when the reply carries no SMS element, which is always the case
        /// for the fallback document.
        /// </summary>
        public string SMS
        {
            get { if (Response.Descendants("GroupCheckIn").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("GroupCheckIn").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
        }

        public bool SMSSent
        {
            // Reads false when SMSSent is absent. When it is present, its value must be exactly
            // "True" to read as true.
            get { if (Response.Descendants("GroupCheckIn").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("GroupCheckIn").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                // The -1 default survives only when there is no SMSCode element. A present but
                // non-numeric value gives 0, because TryParse resets the value on failure.
                int intService = -1;
                if (Response.Descendants("GroupCheckIn").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("GroupCheckIn").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }

        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendGroupCheckInWithSMS(string EFConnection, string WebServerBaseUrl, Guid VisitId, int Attempt, bool SendSMS)
        {
            // Passes an empty alias down to the shared Send path.
            Send(EFConnection, WebServerBaseUrl, string.Empty, VisitId, Attempt, SendSMS);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendGroupCheckInWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid VisitId, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, VisitId, Attempt, SendSMS);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid VisitId, int Attempt, bool SendSMS)
        {
            // Encryption happens before the try, so its exceptions reach the caller of the
            // constructor.
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());

            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Attempt and SendSMS are passed to the service unencrypted.
                string outPut = new SimpleAES().DecryptString(ws.SendGroupCheckInWithSMS(EFConnectionEncrypted, VisitIdEncrypted, Attempt, SendSMS));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                // Escape turns <, >, &, quotes and apostrophes in the message into entities, so
                // the built string still parses.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><GroupCheckIn><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></GroupCheckIn>");
            }
        }
        #endregion
    }
}
