/*
 * Asks a remote email service to send a document to either a user or a company, with optional SMS,
 * and exposes the XML reply under Document elements. The single constructor calls Send, which
 * encodes the connection string and the receiver, document and performer ids with one SimpleAES
 * instance. ReceiverIsUser then selects the service method, and the reply is decoded with the same
 * instance and parsed into Response. Properties query Response again on every read, and any
 * failure inside the try replaces the reply with a built Document element holding the exception
 * message.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendDocumentWithSMSAudit
    {
        public bool EmailSent { get { return Response.Descendants("Document").Descendants("EmailSent").Single().Value == "True"; } }
        /// <summary>
        /// Throws InvalidOperationException when the reply has no TryResend element under Document
        /// or has more than one; only the exact text True yields true.
        /// </summary>
        public bool TryResend { get { return Response.Descendants("Document").Descendants("TryResend").Single().Value == "True"; } }
        public string ErrorMessage { get { if (Response.Descendants("Document").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("Document").Descendants("ErrorMessage").Single().Value; else return "Unknown"; } }

        public string SMS
        {
            get
            {
                if (Response.Descendants("Document").Descendants("SMS").SingleOrDefault() != null)
                    return Response.Descendants("Document").Descendants("SMS").SingleOrDefault().Value;
                else
                    return string.Empty;
            }
        }

        public bool SMSSent
        {
            get
            {
                // A missing SMSSent element gives false rather than an exception, unlike EmailSent
                // and TryResend.
                if (Response.Descendants("Document").Descendants("SMSSent").SingleOrDefault() != null)
                    return Response.Descendants("Document").Descendants("SMSSent").Single().Value == "True";
                else
                    return false;
            }
        }

        public int SMSCode
        {
            get
            {
                int result = -1;
                // For <SMSCode>42</SMSCode> this returns 42; with no element it returns -1, and
                // with unparsable text TryParse leaves 0.
                if (Response.Descendants("Document").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("Document").Descendants("SMSCode").SingleOrDefault().Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        public SendDocumentWithSMSAudit(string EFConnection
                                      , string WebServerBaseUrl
                                      , string WebsiteAlias
                                      , Guid ReceiverId
                                      , bool ReceiverIsUser
                                      , Guid DocumentId
                                      , int EmailTemplateType
                                      , int Attempt
                                      , bool SendSMS
                                      , Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, ReceiverIsUser, DocumentId, EmailTemplateType, Attempt, SendSMS, PerformerId);
        }

        private void Send(string EFConnection
                         , string WebServerBaseUrl
                         , string WebsiteAlias
                         , Guid ReceiverId
                         , bool ReceiverIsUser
                         , Guid DocumentId
                         , int EmailTemplateType
                         , int Attempt
                         , bool SendSMS
                         , Guid PerformerId)
        {
            SimpleAES aes = new SimpleAES();
            string efconn = aes.EncryptToString(EFConnection);
            // Guid.ToString() gives the hyphenated 36-character form, and that text is what gets
            // encoded.
            string receiverIdHash = aes.EncryptToString(ReceiverId.ToString());
            string documentIdhash = aes.EncryptToString(DocumentId.ToString());
            string performerIdHash = aes.EncryptToString(PerformerId.ToString());

            try
            {
                EmailService.EmailService service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);

                // Both service methods take the same seven arguments, so this flag alone decides
                // whether the receiver id goes to SendDocumentToUser or SendDocumentToCompany.
                if (ReceiverIsUser)
                {
                    string Data = aes.DecryptString(service.SendDocumentToUser(efconn, receiverIdHash, documentIdhash, EmailTemplateType, Attempt, SendSMS, performerIdHash));
                    Response = XDocument.Parse(Data);
                }
                else
                {
                    string Data = aes.DecryptString(service.SendDocumentToCompany(efconn, receiverIdHash, documentIdhash, EmailTemplateType, Attempt, SendSMS, performerIdHash));
                    Response = XDocument.Parse(Data);
                }
            }
            catch (Exception ex)
            {
                // SecurityElement.Escape keeps markup characters in the message from breaking the
                // parse; with EmailSent and TryResend both False, a caller reading TryResend sees
                // no request to retry.
                Response = XDocument.Parse(@"<?xml version=""1.0""?><Document><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Document>");
            }
        }
    }
}
