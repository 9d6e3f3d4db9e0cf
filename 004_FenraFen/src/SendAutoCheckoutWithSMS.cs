/*
 * Asks the email web service to send an auto-checkout message for one visit event and keeps the
 * service's decrypted XML reply in Response; any failure inside the try stores an AutoCheckout
 * error document instead.
 */
using System;
using System.Xml.Linq;
using System.Security;

namespace FenraFen
{
	public class SendAutoCheckoutWithSMS
	{
		public XDocument Response { get; set; }

        public SendAutoCheckoutWithSMS(string EFConnection, string WebServerUrl, string WebsiteAlias, Guid VisitEventId)
		{
			// Encryption runs outside the try, so an exception here escapes the constructor rather
			// than becoming an error document.
			var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
            var cipherVisitEventId = (new SimpleAES()).EncryptToString(VisitEventId.ToString());

			try
			{
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerUrl, WebsiteAlias);
                string result = (new SimpleAES()).DecryptString(Service.SendAutoCheckout(cipherEFConnection, cipherVisitEventId));

				Response = XDocument.Parse(result);
			}
			catch (Exception ex)
			{
                // SecurityElement.Escape turns characters such as < and & into entities, so the
                // concatenated string still parses whatever the exception text is.
                Response = XDocument.Parse("<?xml version=\"1.0\"?><AutoCheckout><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></AutoCheckout>");
			}
		}
	}
}
