/*
 * Requests a prebook message for a visit company through the remote email service, optionally with
 * SMS, and exposes the decrypted XML reply. Both constructors feed Send, so the object holds its
 * result as soon as it exists. Send encrypts the connection string and both ids, calls the
 * service, decrypts the reply and parses it. If anything in that call throws, Response becomes a
 * minimal Prebook document instead. The properties search Response for elements under Prebook on
 * each access.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendPrebookCompanyWithSMS
    {
        #region "Properties"
        public bool EmailSent
        {
            // Descendants matches the exact name Prebook, so a reply rooted at any other element
            // name makes this Single call throw.
            get { return Response.Descendants("Prebook").Descendants("EmailSent").Single().Value == "True"; }
        }

        public bool TryResend
        {
            // Throws unless exactly one TryResend exists. The fallback document supplies one with
            // value False.
            get { return Response.Descendants("Prebook").Descendants("TryResend").Single().Value == "True"; }
        }

        public string ErrorMessage
        {
            // Falls back to "Unknown" only when the element is missing. A duplicate ErrorMessage
            // still throws.
            get { if (Response.Descendants("Prebook").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        public string SMS
        {
            get { if (Response.Descendants("Prebook").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
        }

        public bool SMSSent
        {
            // Returns false when SMSSent is missing; a present value counts only if it is exactly
            // "True".
            get { if (Response.Descendants("Prebook").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                // Remains -1 without an SMSCode element. With one, TryParse decides the result:
                // "7" yields 7, and "x" yields 0.
                int intService = -1;
                if (Response.Descendants("Prebook").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("Prebook").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }

        /// <summary>
        /// Public setter: replacing the document changes what every property reports, and null
        /// makes them throw.
        /// </summary>
        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        //Prebook
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookCompanyWithSMS(string EFConnection, string WebServerBaseUrl, Guid VisitCompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            // Uses an empty alias when the caller supplies none.
            Send(EFConnection, WebServerBaseUrl, string.Empty, VisitCompanyId, VisitId, Attempt, SendSMS);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookCompanyWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid VisitCompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, VisitCompanyId, VisitId, Attempt, SendSMS);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid VisitCompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            // Sits outside the try, so a failure here propagates out of the constructor rather
            // than becoming a fallback reply.
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string VisitCompanyIdEncrypted = new SimpleAES().EncryptToString(VisitCompanyId.ToString());
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());

            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // The service reply is decrypted before it is parsed. Attempt and SendSMS are sent
                // in plain form.
                string outPut = new SimpleAES().DecryptString(ws.SendPrebookCompanyWithSMS(EFConnectionEncrypted, VisitCompanyIdEncrypted, VisitIdEncrypted, Attempt, SendSMS));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                // Failures in the service call, in decryption or in parsing all land here.
                // Escaping the message keeps the constructed XML parseable, and its lack of SMS
                // elements leaves SMSCode at -1.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><Prebook><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Prebook>");
            }
        }
        #endregion
    }
}
