/*
 * Asks a remote email service to send a visit cancellation message to a company, optionally by
 * SMS, and exposes the XML reply under VisitCompanyCancelation elements. Both constructors call
 * Send, the first passing an empty website alias. Send encodes the connection string and the
 * company, visit and performer ids with one SimpleAES instance, calls
 * SendVisitCompanyCancelationMessageSMS, decodes the reply with the same instance and parses it
 * into Response. The properties query Response again each time they are read. A failure inside the
 * try leaves a built VisitCompanyCancelation reply that carries the exception message.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen
{
    public class SendVisitCompanyCancelationMessageSMS
    {
        /// <summary>
        /// Single throws InvalidOperationException if EmailSent is missing or repeated below
        /// VisitCompanyCancelation; only the exact text True gives true.
        /// </summary>
        public bool EmailSent { get { return Response.Descendants("VisitCompanyCancelation").Descendants("EmailSent").Single().Value == "True"; } }
        public bool TryResend { get { return Response.Descendants("VisitCompanyCancelation").Descendants("TryResend").Single().Value == "True"; } }
        /// <summary>
        /// Gives "Unknown" when the reply has no ErrorMessage element and throws when it has
        /// several.
        /// </summary>
        public string ErrorMessage { get { if (Response.Descendants("VisitCompanyCancelation").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("VisitCompanyCancelation").Descendants("ErrorMessage").Single().Value; else return "Unknown"; } }

        public string SMS
        {
            get
            {
                // An absent SMS element yields string.Empty rather than null.
                if (Response.Descendants("VisitCompanyCancelation").Descendants("SMS").SingleOrDefault() != null)
                    return Response.Descendants("VisitCompanyCancelation").Descendants("SMS").SingleOrDefault().Value;
                else
                    return string.Empty;
            }
        }

        public bool SMSSent
        {
            get
            {
                if (Response.Descendants("VisitCompanyCancelation").Descendants("SMSSent").SingleOrDefault() != null)
                    return Response.Descendants("VisitCompanyCancelation").Descendants("SMSSent").Single().Value == "True";
                else
                    return false;
            }
        }

        public int SMSCode
        {
            get
            {
                // With no SMSCode element this stays -1; <SMSCode>15</SMSCode> gives 15, and
                // unreadable text gives 0 from TryParse.
                int result = -1;
                if (Response.Descendants("VisitCompanyCancelation").Descendants("SMSCode").SingleOrDefault() != null)
                    Int32.TryParse(Response.Descendants("VisitCompanyCancelation").Descendants("SMSCode").SingleOrDefault().Value, out result);

                return result;
            }
        }

        public XDocument Response { get; set; }

        public SendVisitCompanyCancelationMessageSMS(string EFConnection
                                          , string WebServerBaseUrl
                                          , Guid CompanyId
                                          , Guid VisitId
                                          , int Attempt
                                          , bool SendSMS
                                          , Guid PerformerId)
        {
            // Forwards with string.Empty as the alias, so this call is the same as the overload
            // below given an empty alias.
            Send(EFConnection, WebServerBaseUrl, string.Empty, CompanyId, VisitId, Attempt, SendSMS, PerformerId);
        }

        public SendVisitCompanyCancelationMessageSMS(string EFConnection
                                      , string WebServerBaseUrl
                                      , string WebsiteAlias
                                      , Guid CompanyId
                                      , Guid VisitId
                                      , int Attempt
                                      , bool SendSMS
                                      , Guid PerformerId)
        {
            Send(EFConnection, WebServerBaseUrl, WebsiteAlias, CompanyId, VisitId, Attempt, SendSMS, PerformerId);
        }

        private void Send(string EFConnection
                       , string WebServerBaseUrl
                       , string WebsiteAlias
                       , Guid CompanyId
                       , Guid VisitId
                       , int Attempt
                       , bool SendSMS
                       , Guid PerformerId)
        {
            SimpleAES aes = new SimpleAES();
            string efconn = aes.EncryptToString(EFConnection);
            // The company id goes in the user position of the encoded arguments; the encoding
            // happens outside the try, so an exception here leaves the constructor.
            string companyId = aes.EncryptToString(CompanyId.ToString());
            string visitId = aes.EncryptToString(VisitId.ToString());
            string performerIdHash = aes.EncryptToString(PerformerId.ToString());

            try
            {
                EmailService.EmailService service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);

                // The same SimpleAES instance decodes the reply; an exception from the call, the
                // decode or the parse lands in the catch below.
                string Data = aes.DecryptString(service.SendVisitCompanyCancelationMessageSMS(efconn, companyId, visitId, Attempt, SendSMS, performerIdHash));
                Response = XDocument.Parse(Data);
            }
            catch (Exception ex)
            {
                // Escape turns characters such as < and & into entities so the built text parses;
                // the result has EmailSent and TryResend False and no SMS elements.
                Response = XDocument.Parse(@"<?xml version=""1.0""?><VisitCompanyCancelation><ErrorMessage>" + System.Security.SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitCompanyCancelation>");
            }
        }
    }
}
