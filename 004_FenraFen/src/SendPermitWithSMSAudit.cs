/*
 * Requests a permit message from a remote email service, passing an audit performer id, and
 * exposes the XML reply as typed values. Constructing the object runs Send, which encrypts the
 * connection string and the three Guids with SimpleAES, picks one of four service calls by
 * PermitType, decrypts the reply and parses it into Response. The properties read the single
 * Permit element from Response on each access. Exceptions raised inside the try are caught and
 * replaced with a built Permit document carrying the message and false flags.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendPermitWithSMSAudit
    {
        /// <summary>
        /// Throws when Permit or its EmailSent child is absent or appears more than once; only the
        /// exact text "True" gives true.
        /// </summary>
        public bool EmailSent
        {
            get
            {
                var email = from F in Response.Descendants("Permit")
                            select new
                            {
                                EmailSent = F.Descendants("EmailSent").Single().Value
                            };

                return (email.Single().EmailSent == "True");
            }
        }

        /// <summary>
        /// Read the same way as EmailSent; the substitute document sets TryResend to False, so
        /// after a caught exception it reads false.
        /// </summary>
        public bool TryResend
        {
            get
            {
                var email = from F in Response.Descendants("Permit")
                            select new
                            {
                                TryResend = F.Descendants("TryResend").Single().Value
                            };

                return (email.Single().TryResend == "True");
            }
        }

        public string ErrorMessage
        {
            get
            {
                var email = from F in Response.Descendants("Permit")
                            select new
                            {
                                ErrorMessage = F.Descendants("ErrorMessage").SingleOrDefault()
                            };

                // The deferred query is evaluated twice here, each time searching the whole
                // document.
                if (email.Single().ErrorMessage != null)
                    return email.Single().ErrorMessage.Value;

                return "Unknown";

            }
        }

        public string SMS
        {
            get
            {
                var email = from F in Response.Descendants("Permit")
                            select new
                            {
                                SMS = F.Descendants("SMS").SingleOrDefault()
                            };

                if (email.Single().SMS != null)
                    return email.SingleOrDefault().SMS.Value;

                return string.Empty;

            }
        }

        /// <summary>
        /// A missing SMSSent element reads as false, the same as an explicit "False".
        /// </summary>
        public bool SMSSent
        {
            get
            {
                var email = from F in Response.Descendants("Permit")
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
                var email = from F in Response.Descendants("Permit")
                            select new
                            {
                                SMSCode = F.Descendants("SMSCode").SingleOrDefault()
                            };

                // -1 marks an absent SMSCode; when the element exists but is not a number,
                // TryParse leaves 0 instead, so an empty element gives 0.
                var result = -1;

                if (email.Single().SMSCode != null)
                    int.TryParse(email.SingleOrDefault().SMSCode.Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        /// <summary>
        /// Without a website alias, an empty string is handed to WebServices.EmailService in its
        /// place.
        /// </summary>
        public SendPermitWithSMSAudit(string EFConnection, string WebServerBaseUrl, Guid ReceiverId, Guid Id, int PermitType, int EmailTemplateType, int Attempt, bool SendSMS, Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, Id, PermitType, EmailTemplateType, Attempt, SendSMS, PerformerId);
        }

        public SendPermitWithSMSAudit(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, Guid Id, int PermitType, int EmailTemplateType, int Attempt, bool SendSMS, Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, Id, PermitType, EmailTemplateType, Attempt, SendSMS, PerformerId);
        }

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, Guid Id, int PermitType, int EmailTemplateType, int Attempt, bool SendSMS, Guid PerformerId)
        {
            // Guids are encrypted in their default ToString form; PermitType is used only locally,
            // and EmailTemplateType, Attempt and SendSMS go to the service unencrypted.
            string receiver = new SimpleAES().EncryptToString(EFConnection);
            string receiverId = new SimpleAES().EncryptToString(ReceiverId.ToString());
            string id = new SimpleAES().EncryptToString(Id.ToString());
            string performerId = new SimpleAES().EncryptToString(PerformerId.ToString());

            try
            {
                var ws = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                string response;

                // PermitType must be 1, 2, 3 or 999; any other value calls no service and leaves
                // Response unset, so a later property read throws on the null document.
                switch (PermitType)
                {
                    case 1://UserPermit
                        response = new SimpleAES().DecryptString(ws.SendUserPermitWithSMSAudit(receiver, receiverId, id, EmailTemplateType, Attempt, SendSMS, performerId));
                        Response = XDocument.Parse(response);
                        break;

                    case 2://CompanyPermit
                        response = new SimpleAES().DecryptString(ws.SendCompanyPermitWithSMSAudit(receiver, receiverId, id, EmailTemplateType, Attempt, SendSMS, performerId));
                        Response = XDocument.Parse(response);
                        break;

                    case 3://VisitPermit
                        response = new SimpleAES().DecryptString(ws.SendVisitPermitWithSMSAudit(receiver, receiverId, id, EmailTemplateType, Attempt, SendSMS, performerId));
                        Response = XDocument.Parse(response);
                        break;

                    case 999:
                        // 999 selects SendVisitCompanyUserPermitWithSMSAudit; every branch
                        // decrypts and parses the reply in the same way.
                        response = new SimpleAES().DecryptString(ws.SendVisitCompanyUserPermitWithSMSAudit(receiver, receiverId, id, EmailTemplateType, Attempt, SendSMS, performerId));
                        Response = XDocument.Parse(response);
                        break;
                }
            }
            catch (Exception exception)
            {
                // The root is named Permit so the properties' queries still match; Escape keeps
                // markup characters in the exception message from breaking XDocument.Parse.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><Permit><ErrorMessage>" + System.Security.SecurityElement.Escape(exception.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Permit>");
            }
        }


    }
}
