/*
 * Sends a check-in audit message through the remote email service, optionally by SMS, and exposes
 * the service's XML reply as typed properties. Either constructor runs Send at once, so the web
 * call happens during construction. Send encrypts the connection string and the three ids, calls
 * the service, decrypts the reply and parses it into Response. Any failure inside that call
 * becomes a fallback CheckIn document instead. Each property then queries the CheckIn descendants
 * of Response afresh on every read.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendCheckInWithSMSAudit
    {
        #region "Properties"
        /// <summary>
        /// Single throws when Response has no EmailSent under CheckIn, or has more than one. The
        /// text must be exactly "True", so "true" reads as false.
        /// </summary>
        public bool EmailSent
        {
            get { return Response.Descendants("CheckIn").Descendants("EmailSent").Single().Value == "True"; }
        }

        public bool TryResend
        {
            get { return Response.Descendants("CheckIn").Descendants("TryResend").Single().Value == "True"; }
        }

        /// <summary>
        /// Returns "Unknown" when no ErrorMessage element exists. Two or more elements still make
        /// SingleOrDefault throw.
        /// </summary>
        public string ErrorMessage
        {
            get { if (Response.Descendants("CheckIn").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("CheckIn").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        public string SMS
        {
            get { if (Response.Descendants("CheckIn").Descendants("SMS").SingleOrDefault() != null) { return Response.Descendants("CheckIn").Descendants("SMS").SingleOrDefault().Value; } else return string.Empty; }
        }

        public bool SMSSent
        {
            get { if (Response.Descendants("CheckIn").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("CheckIn").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                // The value stays -1 only when SMSCode is absent. If the element is present,
                // TryParse overwrites it: "42" gives 42, but "abc" gives 0, not -1.
                int intService = -1;
                if (Response.Descendants("CheckIn").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("CheckIn").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }

        /// <summary>
        /// Settable from outside, so every property reads whatever document is here at the time. A
        /// null value makes them all throw.
        /// </summary>
        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendCheckInWithSMSAudit(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendCheckInWithSMSAudit(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
        {
            // This runs outside the try, so an encryption failure escapes the constructor instead
            // of producing a fallback Response.
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string UserIdEncrypted = new SimpleAES().EncryptToString(UserId.ToString());
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());
            string PerformerIdEncrypted = new SimpleAES().EncryptToString(PerformerId.ToString());

            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // ErrorMessage, Attempt and SendSMS go to the service as they are. Only the ids
                // and the connection string are encrypted.
                string outPut = new SimpleAES().DecryptString(ws.SendCheckInMessageSMSAudit(EFConnectionEncrypted, UserIdEncrypted, VisitIdEncrypted, ErrorMessage, Attempt, SendSMS, PerformerIdEncrypted));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                // Covers service, decryption and parse failures alike. Escape keeps characters
                // such as < and & in the message from breaking the parse. With no SMS elements
                // here, SMS reads empty, SMSSent false and SMSCode -1.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><CheckIn><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></CheckIn>");
            }
        }
        #endregion
    }
}
