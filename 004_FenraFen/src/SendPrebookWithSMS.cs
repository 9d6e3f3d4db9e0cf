using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace FenraFen
{
    public class SendPrebookWithSMS
    {
        #region "Properties"
        public bool EmailSent
        {
            get { return Response.Descendants("Prebook").Descendants("EmailSent").Single().Value == "True"; }
        }

        public bool TryResend
        {
            get { return Response.Descendants("Prebook").Descendants("TryResend").Single().Value == "True"; }
        }

        public string ErrorMessage
        {
            get { if (Response.Descendants("Prebook").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
        }

        public string SMS
        {
            get { if (Response.Descendants("Prebook").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
        }

        public bool SMSSent
        {
            get { if (Response.Descendants("Prebook").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("Prebook").Descendants("SMSSent").Single().Value == "True"; else return false; }
        }

        public int SMSCode
        {
            get
            {
                int intService = -1;
                if (Response.Descendants("Prebook").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("Prebook").Descendants("SMSCode").SingleOrDefault().Value, out intService);
                return intService;
            }
        }

        public XDocument Response { get; set; }
        #endregion

        #region "Constructor"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookWithSMS(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS);
        }
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        public SendPrebookWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS);
        }
        #endregion

        #region "Methods"
        [SuppressMessage("Microsoft.Security", "CA2100:Review SQL queries for security vulnerabilities")]
        void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS)
        {
            string EFConnectionEncrypted = new SimpleAES().EncryptToString(EFConnection);
            string UserIdEncrypted = new SimpleAES().EncryptToString(UserId.ToString());
            string VisitIdEncrypted = new SimpleAES().EncryptToString(VisitId.ToString());

            try
            {
                EmailService.EmailService ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                string outPut = new SimpleAES().DecryptString(ws.SendPrebookWithSMS(EFConnectionEncrypted, UserIdEncrypted, VisitIdEncrypted, Attempt, SendSMS));
                Response = XDocument.Parse(outPut);
            }
            catch (Exception webException)
            {
                Response = XDocument.Parse("<?xml version=\"1.0\"?><Prebook><ErrorMessage>" + SecurityElement.Escape(webException.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Prebook>");
            }
        }
        #endregion
    }
}
