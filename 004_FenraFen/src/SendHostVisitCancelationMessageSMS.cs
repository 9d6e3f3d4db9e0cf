/*
 * Asks a remote email service to send a visit cancellation message to a host user, optionally by
 * SMS, and exposes the XML reply under VisitCancelation elements. Both constructors forward to
 * Send, the first supplying an empty website alias. Send encodes the connection string and the
 * user, visit and performer ids with one SimpleAES instance, calls
 * SendHostVisitCancelationMessageSMS, decodes the reply with the same instance and parses it into
 * Response. Each property runs a fresh query over Response when read. A failure inside the try
 * leaves Response holding a built VisitCancelation reply with the exception message and EmailSent
 * and TryResend set to False.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendHostVisitCancelationMessageSMS
    {
        /// <summary>
        /// Throws InvalidOperationException unless the reply holds exactly one EmailSent element
        /// below VisitCancelation; any text other than exactly True gives false.
        /// </summary>
        public bool EmailSent { get { return Response.Descendants("VisitCancelation").Descendants("EmailSent").Single().Value == "True"; } }
        public bool TryResend { get { return Response.Descendants("VisitCancelation").Descendants("TryResend").Single().Value == "True"; } }
        /// <summary>
        /// SingleOrDefault returns null for no match, which maps to "Unknown", but throws for two
        /// or more ErrorMessage elements.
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
                int result = -1;
                // A reply like <SMSCode>7</SMSCode> gives 7, a missing element leaves -1, and text
                // TryParse cannot read gives 0.
                if (Response.Descendants("VisitCancelation").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("VisitCancelation").Descendants("SMSCode").SingleOrDefault().Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        public SendHostVisitCancelationMessageSMS(string EFConnection
                                          , string WebServerBaseUrl
                                          , Guid UserId
                                          , Guid VisitId
                                          , int Attempt
                                          , bool SendSMS
                                          , Guid PerformerId)
        {
            // string.Empty stands in for the alias so this overload reaches the same Send as the
            // one below.
            Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS, PerformerId);
        }

        public SendHostVisitCancelationMessageSMS(string EFConnection
                                      , string WebServerBaseUrl
                                      , string WebsiteAlias
                                      , Guid UserId
                                      , Guid VisitId
                                      , int Attempt
                                      , bool SendSMS
                                      , Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS, PerformerId);
        }

        private void Send(string EFConnection
                       , string WebServerBaseUrl
                       , string WebsiteAlias
                       , Guid UserId
                       , Guid VisitId
                       , int Attempt
                       , bool SendSMS
                       , Guid PerformerId)
        {
            SimpleAES aes = new SimpleAES();
            string efconn = aes.EncryptToString(EFConnection);
            // Each id is turned into its hyphenated string form before encoding; the encoding runs
            // outside the try, so an exception here escapes the constructor.
            string userId = aes.EncryptToString(UserId.ToString());
            string visitId = aes.EncryptToString(VisitId.ToString());
            string performerIdHash = aes.EncryptToString(PerformerId.ToString());

            try
            {
                EmailService.EmailService service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);

                // The reply is decoded with the instance that encoded the arguments, and
                // XDocument.Parse throws on text that is not XML, which the catch below then turns
                // into an error reply.
                string Data = aes.DecryptString(service.SendHostVisitCancelationMessageSMS(efconn, userId, visitId, Attempt, SendSMS, performerIdHash));
                Response = XDocument.Parse(Data);
            }
            catch (Exception ex)
            {
                // Escape replaces characters such as < and & so the concatenated message cannot
                // break the XML; SMS, SMSSent and SMSCode then read as an empty string, false and
                // -1.
                Response = XDocument.Parse(@"<?xml version=""1.0""?><VisitCancelation><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitCancelation>");
            }
        }
    }
}
