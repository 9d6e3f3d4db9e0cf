/*
 * Asks a remote email service to send a visit cancellation message to a user, optionally by SMS
 * and optionally naming the user whose attendance was cancelled, and exposes the XML reply under
 * VisitCancelation elements. Both constructors forward to Send, the first with an empty website
 * alias. Send encodes the connection string and the user, visit, cancelled-user and performer ids
 * with one SimpleAES instance, calls SendVisitCancelationMessageSMS, decodes the reply with the
 * same instance and parses it into Response. Properties query Response on each read. On a failure
 * inside the try, Response becomes a built reply carrying the exception message.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendVisitCancelationMessageSMS
    {
        /// <summary>
        /// Throws InvalidOperationException unless exactly one EmailSent element lies below
        /// VisitCancelation; the comparison with "True" is case-sensitive.
        /// </summary>
        public bool EmailSent { get { return Response.Descendants("VisitCancelation").Descendants("EmailSent").Single().Value == "True"; } }
        public bool TryResend { get { return Response.Descendants("VisitCancelation").Descendants("TryResend").Single().Value == "True"; } }
        /// <summary>
        /// With no ErrorMessage element this yields "Unknown"; more than one makes SingleOrDefault
        /// throw.
        /// </summary>
        public string ErrorMessage { get { if (Response.Descendants("VisitCancelation").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("VisitCancelation").Descendants("ErrorMessage").Single().Value; else return "Unknown"; } }

        public string SMS
        {
            get
            {
                if (Response.Descendants("VisitCancelation").Descendants("SMS").SingleOrDefault() != null)
                    return Response.Descendants("VisitCancelation").Descendants("SMS").SingleOrDefault().Value;
                else
                    return string.Empty;
            }
        }

        public bool SMSSent
        {
            get
            {
                // Returns false when the reply carries no SMSSent element, as the built error
                // reply does.
                if (Response.Descendants("VisitCancelation").Descendants("SMSSent").SingleOrDefault() != null)
                    return Response.Descendants("VisitCancelation").Descendants("SMSSent").Single().Value == "True";
                else
                    return false;
            }
        }

        public int SMSCode
        {
            get
            {
                // Stays -1 when there is no SMSCode element; if the element's text is not a valid
                // integer, TryParse sets result to 0.
                int result = -1;
                if (Response.Descendants("VisitCancelation").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("VisitCancelation").Descendants("SMSCode").SingleOrDefault().Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        public SendVisitCancelationMessageSMS(string EFConnection
                                          , string WebServerBaseUrl
                                          , Guid UserId
                                          , Guid VisitId
                                          , int Attempt
                                          , bool SendSMS
                                          , Guid canceledUserId
                                          , Guid PerformerId)
        {
            // The empty alias here is the only difference from the overload below, which takes the
            // alias from the caller.
            Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS, canceledUserId, PerformerId);
        }

        public SendVisitCancelationMessageSMS(string EFConnection
                                      , string WebServerBaseUrl
                                      , string WebsiteAlias
                                      , Guid UserId
                                      , Guid VisitId
                                      , int Attempt
                                      , bool SendSMS
                                      , Guid canceledUserId
                                      , Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS, canceledUserId, PerformerId);
        }

        private void Send(string EFConnection
                       , string WebServerBaseUrl
                       , string WebsiteAlias
                       , Guid UserId
                       , Guid VisitId
                       , int Attempt
                       , bool SendSMS
                       , Guid canceledUserId
                       , Guid PerformerId)
        {
            SimpleAES aes = new SimpleAES();
            string efconn = aes.EncryptToString(EFConnection);
            string userId = aes.EncryptToString(UserId.ToString());
            string visitId = aes.EncryptToString(VisitId.ToString());
            // This encoding runs even when canceledUserId is Guid.Empty, though only the non-empty
            // branch below sends it.
            string canceledUserIdHash = aes.EncryptToString(canceledUserId.ToString());
            string performerIdHash = aes.EncryptToString(PerformerId.ToString());

            try
            {
                EmailService.EmailService service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);

                // Guid.Empty means no cancelled user: the service then receives string.Empty in
                // that position instead of the encoded text of the all-zero id; any other id is
                // sent encoded.
                if (canceledUserId != Guid.Empty)
                {
                    string Data = aes.DecryptString(service.SendVisitCancelationMessageSMS(efconn, userId, visitId, Attempt, SendSMS, canceledUserIdHash, performerIdHash));
                    Response = XDocument.Parse(Data);
                }
                else
                {
                    // Same call as above except for the sixth argument, so the reply is decoded
                    // and parsed the same way.
                    string Data = aes.DecryptString(service.SendVisitCancelationMessageSMS(efconn, userId, visitId, Attempt, SendSMS, string.Empty, performerIdHash));
                    Response = XDocument.Parse(Data);
                }
            }
            catch (Exception ex)
            {
                // Escape keeps markup characters in the message from breaking the parse; the reply
                // sets EmailSent and TryResend to False and has no SMS elements, so SMSCode reads
                // -1.
                Response = XDocument.Parse(@"<?xml version=""1.0""?><VisitCancelation><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitCancelation>");
            }
        }
    }
}
