/*
 * Asks a remote email service to send a company password, optionally by SMS, and exposes the XML
 * reply through read-only properties. Either constructor hands its arguments to Send, which
 * encodes the connection string, receiver id and password with one SimpleAES instance, calls the
 * service, decodes the reply with that same instance and parses it into Response. Every property
 * queries Response under CompanyPassword elements again on each read. When a step inside the try
 * fails, Response holds a built reply carrying the exception message, with EmailSent and TryResend
 * set to False.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendCompanyPasswordWithSMS
    {
        /// <summary>
        /// Single throws InvalidOperationException unless exactly one EmailSent element sits below
        /// a CompanyPassword element; the comparison is exact, so a value of "true" reads as false.
        /// </summary>
        public bool EmailSent { get { return Response.Descendants("CompanyPassword").Descendants("EmailSent").Single().Value == "True"; } }
        public bool TryResend { get { return Response.Descendants("CompanyPassword").Descendants("TryResend").Single().Value == "True"; } }
        /// <summary>
        /// Gives "Unknown" when no ErrorMessage element exists; SingleOrDefault still throws if two
        /// or more are present.
        /// </summary>
        public string ErrorMessage { get { if (Response.Descendants("CompanyPassword").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("CompanyPassword").Descendants("ErrorMessage").Single().Value; else return "Unknown"; } }

        public string SMS
        {
            get
            {
                if (Response.Descendants("CompanyPassword").Descendants("SMS").SingleOrDefault() != null)
                    return Response.Descendants("CompanyPassword").Descendants("SMS").SingleOrDefault().Value;
                else
                    return string.Empty;
            }
        }

        public bool SMSSent
        {
            get
            {
                if (Response.Descendants("CompanyPassword").Descendants("SMSSent").SingleOrDefault() != null)
                    return Response.Descendants("CompanyPassword").Descendants("SMSSent").Single().Value == "True";
                else
                    return false;
            }
        }

        public int SMSCode
        {
            get
            {
                // With no SMSCode element the result stays -1; if the element holds text such as
                // "abc", TryParse sets result to 0 instead.
                int result = -1;
                if (Response.Descendants("CompanyPassword").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("CompanyPassword").Descendants("SMSCode").SingleOrDefault().Value, out result);

                return result;
            }
        }

        /// <summary>
        /// The setter is public, so a caller can swap in another document and every property then
        /// reads from it.
        /// </summary>
        public XDocument Response { get; set; }

        public SendCompanyPasswordWithSMS(string EFConnection
                                          , string WebServerBaseUrl
                                          , Guid ReceiverId
                                          , string Password
                                          , int Attempt
                                          , bool SendSMS)
        {
            // Passes an empty alias, so this overload differs from the next only in what
            // WebServices.EmailService receives.
            Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, Password, Attempt, SendSMS);
        }

        public SendCompanyPasswordWithSMS(string EFConnection
                                          , string WebServerBaseUrl
                                          , string WebsiteAlias
                                          , Guid ReceiverId
                                          , string Password
                                          , int Attempt
                                          , bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, Password, Attempt, SendSMS);
        }

        private void Send(string EFConnection
                         , string WebServerBaseUrl
                         , string WebsiteAlias
                         , Guid ReceiverId
                         , string Password
                         , int Attempt
                         , bool SendSMS)
        {
            SimpleAES aes = new SimpleAES();
            // These encoding calls run before the try, so an exception thrown here leaves the
            // constructor instead of becoming an error reply.
            string efconn = aes.EncryptToString(EFConnection);
            string userId = aes.EncryptToString(ReceiverId.ToString());
            string password = aes.EncryptToString(Password);

            try
            {
                EmailService.EmailService service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);

                string Data = aes.DecryptString(service.SendCompanyPasswordWithSMS(efconn, userId, password, Attempt, SendSMS));
                Response = XDocument.Parse(Data);
            }
            catch (Exception ex)
            {
                // Escape turns characters such as < and & in the message into entities so the
                // built text stays well-formed; this reply has no SMS, SMSSent or SMSCode
                // elements, so those properties give an empty string, false and -1.
                Response = XDocument.Parse(@"<?xml version=""1.0""?><CompanyPassword><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></CompanyPassword>");
            }
        }
    }
}
