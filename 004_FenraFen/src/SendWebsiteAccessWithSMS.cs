/*
 * Requests a user or company website access message from a remote email service and exposes the
 * XML reply as typed values. Building the object calls Send, which encrypts the connection string,
 * receiver id and any expiry with SimpleAES, picks a service call by AccessType, decrypts the
 * reply and parses it into Response. The properties each read the single WebsiteAccess element
 * from Response, and caught exceptions become a WebsiteAccess document carrying the message with
 * both flags false.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendWebsiteAccessWithSMS
    {
        public bool EmailSent
        {
            get
            {
                // Throws if WebsiteAccess or its EmailSent child is missing or repeated.
                var email = from F in Response.Descendants("WebsiteAccess")
                            select new
                            {
                                Status = F.Descendants("EmailSent").Single().Value
                            };

                // Case-sensitive: only "True" yields true.
                return (email.Single().Status == "True");
            }
        }

        public bool TryResend
        {
            get
            {
                var email = from F in Response.Descendants("WebsiteAccess")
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
                var email = from F in Response.Descendants("WebsiteAccess")
                            select new
                            {
                                ErrorMessage = F.Descendants("ErrorMessage").SingleOrDefault()
                            };

                // The deferred query runs again for this Single, rescanning Response.
                if (email.Single().ErrorMessage != null)
                    return email.Single().ErrorMessage.Value;

                return "Unknown";

            }
        }

        public string SMS
        {
            get
            {
                var email = from F in Response.Descendants("WebsiteAccess")
                            select new
                            {
                                SMS = F.Descendants("SMS").SingleOrDefault()
                            };

                // Returns an empty string when no SMS element exists.
                if (email.Single().SMS != null)
                    return email.SingleOrDefault().SMS.Value;

                return string.Empty;

            }
        }

        public bool SMSSent
        {
            get
            {
                var email = from F in Response.Descendants("WebsiteAccess")
                            select new
                            {
                                SMSSent = F.Descendants("SMSSent").SingleOrDefault()
                            };

                // A missing SMSSent reads as false rather than throwing.
                if (email.Single().SMSSent != null)
                    return (email.Single().SMSSent.Value == "True");

                return false;
            }
        }

        public int SMSCode
        {
            get
            {
                var email = from F in Response.Descendants("WebsiteAccess")
                            select new
                            {
                                SMSCode = F.Descendants("SMSCode").SingleOrDefault()
                            };

                // SMSCode "-5" gives -5, a missing element gives -1, and "five" gives 0 because
                // TryParse zeroes its out value on failure.
                var result = -1;

                if (email.Single().SMSCode != null)
                    int.TryParse(email.SingleOrDefault().SMSCode.Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        public SendWebsiteAccessWithSMS(string EFConnection, string WebServerBaseUrl, Guid ReceiverId, int AccessType, string Expiry, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, AccessType, Expiry, Attempt, SendSMS);
        }

        /// <summary>
        /// WebsiteAlias goes unchanged to WebServices.EmailService.
        /// </summary>
        public SendWebsiteAccessWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, int AccessType, string Expiry, int Attempt, bool SendSMS)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, AccessType, Expiry, Attempt, SendSMS);
        }

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, int AccessType, string Expiry, int Attempt, bool SendSMS)
        {
            // These encryptions run outside the try, so their exceptions propagate out of the
            // constructor.
            string receiver = new SimpleAES().EncryptToString(EFConnection);
            string receiverId = new SimpleAES().EncryptToString(ReceiverId.ToString());
            // An empty Expiry is sent as an empty string rather than encrypted, so the service
            // receives either "" or ciphertext.
            string expiry = string.Empty;

            if (Expiry != string.Empty)
                expiry = new SimpleAES().EncryptToString(Expiry);

            try
            {
                var ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                string response;

                // AccessType 1 calls the user access method and 2 the company access method; other
                // values make no call and leave Response null, so property reads throw.
                switch (AccessType)
                {
                    case 1:
                        // Attempt and SendSMS are passed unencrypted alongside the encrypted
                        // values.
                        response = new SimpleAES().DecryptString(ws.SendUserWebsiteAccessWithSMS(receiver, receiverId, expiry, Attempt, SendSMS));
                        Response = XDocument.Parse(response);
                        break;

                    case 2:
                        response = new SimpleAES().DecryptString(ws.SendCompanyWebsiteAccessWithSMS(receiver, receiverId, expiry, Attempt, SendSMS));
                        Response = XDocument.Parse(response);
                        break;
                }
            }
            catch (Exception exception)
            {
                // The WebsiteAccess root keeps the properties' queries matching; Escape keeps
                // markup characters in the exception message from breaking the parse.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><WebsiteAccess><ErrorMessage>" + System.Security.SecurityElement.Escape(exception.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></WebsiteAccess>");
            }
        }
    }
}
