/*
 * Sends a visit authorisation message through the remote email service, with optional SMS and a
 * host flag, and exposes the decrypted XML reply as properties. Whichever constructor is used runs
 * Send immediately. Send encrypts the connection string, user id and visit id, calls the service,
 * then decrypts and parses the result. If the call or the parse throws, Response becomes a
 * VisitAuthorisation document that carries the escaped error message. Every property reads its
 * element from Response afresh.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendVisitAuthorisationMessageSMS
    {
        #region "Properties"
        public bool EmailSent
        {
            // Throws when EmailSent is missing or repeated under VisitAuthorisation. Any text
            // other than exactly "True" gives false.
            get { return Response.Descendants("VisitAuthorisation").Descendants("EmailSent").Single().Value == "True"; }
        }

        public bool TryResend
        {
            // Same rule as EmailSent. The fallback document gives TryResend as False.
            get { return Response.Descendants("VisitAuthorisation").Descendants("TryResend").Single().Value == "True"; }
        }

        public string ErrorMessage
        {
            // Gives "Unknown" for a missing element; a duplicate ErrorMessage makes
            // SingleOrDefault throw.
            get { if (Response.Descendants("VisitAuthorisation").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("VisitAuthorisation").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        public string SMS
        {
            // Empty when the reply has no SMS element, as in every fallback document.
            get { if (Response.Descendants("VisitAuthorisation").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("VisitAuthorisation").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
        }

        public bool SMSSent
        {
            get { if (Response.Descendants("VisitAuthorisation").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("VisitAuthorisation").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                // Returns -1 when the SMSCode element is absent. When it is present, TryParse sets
                // the value, so "123" becomes 123 and text that does not parse becomes 0.
                int intService = -1;
                if (Response.Descendants("VisitAuthorisation").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("VisitAuthorisation").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }
        
        /// <summary>
        /// Externally settable; properties always reflect the current document and throw if it is
        /// null.
        /// </summary>
        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendVisitAuthorisationMessageSMS(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, bool IsHost)
        {
            // Supplies an empty alias for callers that have none.
            Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS, IsHost);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendVisitAuthorisationMessageSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, bool IsHost)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS, IsHost);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, bool IsHost)
        {
            // Encryption happens before the try, so failures here surface from the constructor
            // itself.
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string UserIdEncrypted = new SimpleAES().EncryptToString(UserId.ToString());
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());
            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Attempt, SendSMS and IsHost are passed to the service unencrypted, and the reply
                // is decrypted before it is parsed.
                string outPut = new SimpleAES().DecryptString(ws.SendVisitAuthorisationMessageSMS(EFConnectionEncrypted, UserIdEncrypted, VisitIdEncrypted, Attempt, SendSMS, IsHost));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                // Catches service, decryption and parse errors alike. Escaping the message keeps
                // the built XML well-formed, and with no SMS elements SMSSent reads false and
                // SMSCode -1.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><VisitAuthorisation><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitAuthorisation>");
            }
        }

        #endregion
    }
}
