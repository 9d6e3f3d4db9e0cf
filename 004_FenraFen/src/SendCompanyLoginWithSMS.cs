/*
 * Requests a company login message from a remote email service and exposes the service's XML reply
 * as typed values. Either constructor runs the whole exchange at once: Send encrypts the inputs
 * with SimpleAES, calls the service, decrypts the reply and stores the parsed document in
 * Response. The read-only properties re-query Response on every read and expect exactly one
 * CompanyLogin element. A caught exception during the call or parse is turned into a substitute
 * reply, so callers read the outcome through the same properties.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendCompanyLoginWithSMS
    {
        /// <summary>
        /// Single on both the CompanyLogin element and its EmailSent child throws if either is
        /// missing or repeated; the comparison is case-sensitive, so "true" reads as false.
        /// </summary>
        public bool EmailSent
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                Status = F.Descendants("EmailSent").Single().Value
                            };

                return (email.Single().Status == "True");
            }
        }

        public bool TryResend
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                Status = F.Descendants("TryResend").Single().Value
                            };

                return (email.Single().Status == "True");

            }
        }

        /// <summary>
        /// Unlike EmailSent, a missing ErrorMessage child is tolerated and yields "Unknown"; the
        /// query is deferred, so each Single call rescans Response.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                ErrorMessage = F.Descendants("ErrorMessage").SingleOrDefault()
                            };

                if (email.Single().ErrorMessage != null)
                    return email.Single().ErrorMessage.Value;

                return "Unknown";


            }
        }

        public string SMS
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                SMS = F.Descendants("SMS").SingleOrDefault()
                            };

                if (email.Single().SMS != null)
                    return email.SingleOrDefault().SMS.Value;

                return string.Empty;


            }
        }
        public bool SMSSent
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                SMSSent = F.Descendants("SMSSent").SingleOrDefault()
                            };

                if (email.Single().SMSSent != null)
                    return (email.Single().SMSSent.Value == "True");

                return false;
            }
        }

        /// <summary>
        /// Starts at -1 for an absent SMSCode, but int.TryParse overwrites its out value with 0 on
        /// failure, so "12ab" gives 0 while "4821" gives 4821.
        /// </summary>
        public int SMSCode
        {
            get
            {
                var email = from F in Response.Descendants("CompanyLogin")
                            select new
                            {
                                SMSCode = F.Descendants("SMSCode").SingleOrDefault()
                            };

                var result = -1;

                if (email.Single().SMSCode != null)
                    int.TryParse(email.SingleOrDefault().SMSCode.Value, out result);

                return result;
            }
        }

        /// <summary>
        /// Holds either the parsed service reply or the substitute document built in the catch of
        /// Send.
        /// </summary>
        public XDocument Response { get; set; }

        /// <summary>
        /// Passes an empty string in place of the website alias.
        /// </summary>
        public SendCompanyLoginWithSMS(string EFConnection, string WebServerBaseUrl, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, Password, Attempt, SendSMS);
        }

        public SendCompanyLoginWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, Password, Attempt, SendSMS);
        }

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            // Encryption happens before the try block, so an exception here leaves the constructor
            // instead of becoming a substitute reply.
            string receiver = new SimpleAES().EncryptToString(EFConnection);
            string receiverId = new SimpleAES().EncryptToString(ReceiverId.ToString());
            string password = new SimpleAES().EncryptToString(Password);

            try
            {
                var ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // The reply is decrypted before parsing; a failed service call, failed decrypt or
                // malformed XML all fall into the catch below.
                string response = new SimpleAES().DecryptString(ws.SendCompanyLoginWithSMS(receiver, receiverId, password, Attempt, SendSMS));
                Response = XDocument.Parse(response);
            }
            catch (Exception exception)
            {
                // Escape turns characters such as < and & in the exception text into entities so
                // the built string still parses; this document has no SMS elements, so SMS,
                // SMSSent and SMSCode return their defaults.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><CompanyLogin><ErrorMessage>" + System.Security.SecurityElement.Escape(exception.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></CompanyLogin>");
            }

        }
    }
}
