/*
 * Asks a remote email service to send a user login message and turns its XML answer into typed
 * properties. The constructors do the work: Send encrypts the connection string, receiver id and
 * password, calls the service, then decrypts and parses the answer into Response, or on a caught
 * exception stores a UserLogin document holding the error text. Each property looks up the
 * UserLogin element again, so Response must hold exactly one.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendUserLoginWithSMS
    {
        public bool EmailSent
        {
            get
            {
                // Descendants matches at any depth, so a UserLogin root element satisfies the
                // outer Single.
                var email = from F in Response.Descendants("UserLogin")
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
                // Like EmailSent, throws if TryResend is missing; only "True" counts as true.
                var email = from F in Response.Descendants("UserLogin")
                            select new
                            {
                                Status = F.Descendants("TryResend").Single().Value
                            };

                return (email.Single().Status == "True");

            }
        }

        public string ErrorMessage
        {
            get
            {
                var email = from F in Response.Descendants("UserLogin")
                            select new
                            {
                                ErrorMessage = F.Descendants("ErrorMessage").SingleOrDefault()
                            };

                // Falls back to "Unknown" when the answer has no ErrorMessage element.
                if (email.Single().ErrorMessage != null)
                    return email.Single().ErrorMessage.Value;

                return "Unknown";


            }
        }

        public string SMS
        {
            get
            {
                var email = from F in Response.Descendants("UserLogin")
                            select new
                            {
                                SMS = F.Descendants("SMS").SingleOrDefault()
                            };

                // An empty SMS element and a missing one both return an empty string.
                if (email.Single().SMS != null)
                    return email.SingleOrDefault().SMS.Value;

                return string.Empty;


            }
        }
        public bool SMSSent
        {
            get
            {
                var email = from F in Response.Descendants("UserLogin")
                            select new
                            {
                                SMSSent = F.Descendants("SMSSent").SingleOrDefault()
                            };

                if (email.Single().SMSSent != null)
                    return (email.Single().SMSSent.Value == "True");

                return false;
            }
        }

        public int SMSCode
        {
            get
            {
                var email = from F in Response.Descendants("UserLogin")
                            select new
                            {
                                SMSCode = F.Descendants("SMSCode").SingleOrDefault()
                            };

                // No SMSCode element gives -1, " 73 " gives 73 because int.TryParse accepts
                // surrounding whitespace, and "x" gives 0.
                var result = -1;

                if (email.Single().SMSCode != null)
                    int.TryParse(email.SingleOrDefault().SMSCode.Value, out result);

                return result;
            }
        }

        /// <summary>
        /// The public setter lets a caller replace the parsed answer; properties read whatever is
        /// stored at the time.
        /// </summary>
        public XDocument Response { get; set; }

        public SendUserLoginWithSMS(string EFConnection, string WebServerBaseUrl, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, Password, Attempt, SendSMS);
        }

        /// <summary>
        /// WebsiteAlias goes to WebServices.EmailService together with the base URL.
        /// </summary>
        public SendUserLoginWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, Password, Attempt, SendSMS);
        }

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            // Each value gets its own SimpleAES instance; these calls sit outside the try, so
            // their exceptions reach the caller.
            string receiver = new SimpleAES().EncryptToString(EFConnection);
            string receiverId = new SimpleAES().EncryptToString(ReceiverId.ToString());
            string password = new SimpleAES().EncryptToString(Password);

            try
            {
                var ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Attempt and SendSMS are passed in plain form after the three encrypted strings.
                string response = new SimpleAES().DecryptString(ws.SendUserLoginWithSMS(receiver, receiverId, password, Attempt, SendSMS));
                Response = XDocument.Parse(response);
            }
            catch (Exception exception)
            {
                // The error document reuses the UserLogin root so the properties keep working;
                // escaping keeps markup characters in the message from breaking Parse.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><UserLogin><ErrorMessage>" + System.Security.SecurityElement.Escape(exception.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></UserLogin>");
            }

        }
    }
}
