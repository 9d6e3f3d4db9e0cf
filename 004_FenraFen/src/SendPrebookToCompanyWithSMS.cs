/*
 * Sends a prebook notice to a company through the remote email service, optionally by SMS, and
 * turns the service's encrypted XML reply into properties. Construction itself performs the call
 * via Send. Send encrypts the connection string, company id and visit id, then decrypts and parses
 * what the service returns. On any exception inside the call, a fallback PrebookToCompany document
 * with the error text stands in for the reply. Property reads query that document under
 * PrebookToCompany each time.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendPrebookToCompanyWithSMS
    {
        #region "Properties"
        public bool EmailSent
        {
            // Needs exactly one EmailSent under PrebookToCompany, or Single throws. Comparison
            // with "True" is case-sensitive.
            get { return Response.Descendants("PrebookToCompany").Descendants("EmailSent").Single().Value == "True"; }
        }

        public bool TryResend
        {
            // Strict like EmailSent; the fallback document gives False, so callers see no retry
            // after a local failure.
            get { return Response.Descendants("PrebookToCompany").Descendants("TryResend").Single().Value == "True"; }
        }

        public string ErrorMessage
        {
            // Returns "Unknown" if the element is absent, but throws if it appears more than once.
            get { if (Response.Descendants("PrebookToCompany").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("PrebookToCompany").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        public string SMS
        {
            // An absent SMS element yields an empty string, never null.
            get { if (Response.Descendants("PrebookToCompany").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("PrebookToCompany").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
        }

        public bool SMSSent
        {
            get { if (Response.Descendants("PrebookToCompany").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("PrebookToCompany").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                int intService = -1;
                // Without an SMSCode element the result is -1. A non-numeric element yields 0
                // instead, since TryParse writes 0 when it fails.
                if (Response.Descendants("PrebookToCompany").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("PrebookToCompany").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }

        /// <summary>
        /// Any document assigned here is what the properties read next; assigning null makes them
        /// throw.
        /// </summary>
        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        //Prebook
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookToCompanyWithSMS(string EFConnection, string WebServerBaseUrl, Guid CompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            // Overload without an alias, which sends string.Empty.
            Send(EFConnection, WebServerBaseUrl, string.Empty, CompanyId, VisitId, Attempt, SendSMS);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookToCompanyWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid CompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, CompanyId, VisitId, Attempt, SendSMS);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid CompanyId, Guid VisitId, int Attempt, bool SendSMS)
        {
            // These encryptions are outside the try, so their exceptions leave the constructor
            // unhandled.
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string CompanyIdEncrypted = new SimpleAES().EncryptToString(CompanyId.ToString());
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());
            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Only the connection string and the ids are encrypted; Attempt and SendSMS travel
                // as they are.
                string outPut = new SimpleAES().DecryptString(ws.SendPrebookToCompanyWithSMS(EFConnectionEncrypted, CompanyIdEncrypted, VisitIdEncrypted, Attempt, SendSMS));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                // The exception message is escaped before it is embedded, so markup characters in
                // it cannot stop the parse. The fallback has no SMS elements, so SMSSent reads
                // false.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><PrebookToCompany><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></PrebookToCompany>");
            }
        }

        #endregion
    }
}
