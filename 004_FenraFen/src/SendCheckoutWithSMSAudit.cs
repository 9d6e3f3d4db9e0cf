/*
 * Requests a checkout message, with optional SMS and a performer id, from the email web service
 * and reads its Checkout reply through properties. Send encrypts the connection string and the
 * user, visit and performer ids, then decrypts and parses the service result into Response. On
 * failure within the try, Response becomes a minimal Checkout document, so EmailSent and TryResend
 * still resolve while the SMS getters fall back to their defaults.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;

namespace FenraFen
{
	public class SendCheckoutWithSMSAudit
	{
		public bool EmailSent
		{
			// Descendants matches Checkout at any depth, including the root, and EmailSent
			// anywhere beneath it; zero or several matches make Single throw.
			get { return Response.Descendants("Checkout").Descendants("EmailSent").Single().Value == "True"; }
		}

		public bool TryResend
		{
			get { return Response.Descendants("Checkout").Descendants("TryResend").Single().Value == "True"; }
		}

		public string ErrorMessage
		{
			// Returns "Unknown" when no ErrorMessage exists; two or more throw from
			// SingleOrDefault.
			get { if (Response.Descendants("Checkout").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("Checkout").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
		}

		public string SMS
		{
			get
			{
				if (Response.Descendants("Checkout").Descendants("SMS").SingleOrDefault() != null)
					return Response.Descendants("Checkout").Descendants("SMS").SingleOrDefault().Value;
				else
					return string.Empty;
			}
		}

		public bool SMSSent
		{
			get
			{
				if (Response.Descendants("Checkout").Descendants("SMSSent").SingleOrDefault() != null)
					return Response.Descendants("Checkout").Descendants("SMSSent").Single().Value == "True";
				else
					return false;
			}
		}

		public int SMSCode
		{
			get
			{
				// Missing element returns -1; a present but non-numeric value returns 0 because
				// TryParse zeroes its out argument on failure.
				int result = -1;
				if (Response.Descendants("Checkout").Descendants("SMSCode").SingleOrDefault() != null)
					int.TryParse(Response.Descendants("Checkout").Descendants("SMSCode").SingleOrDefault().Value, out result);

				return result;
			}
		}


		public XDocument Response { get; set; }

		/// <summary>
		/// Same as the next overload with an empty website alias.
		/// </summary>
		public SendCheckoutWithSMSAudit(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId);
		}

		public SendCheckoutWithSMSAudit(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId);
		}

		private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS, Guid PerformerId)
		{
			var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
			var cipherUserId = (new SimpleAES()).EncryptToString(UserId.ToString());
			var cipherVisitId = (new SimpleAES()).EncryptToString(VisitId.ToString());
			// The performer id is encrypted like the other ids, while ErrorMessage, Attempt and
			// SendSMS stay plain.
			var cipherPerformerId = (new SimpleAES()).EncryptToString(PerformerId.ToString());

			try
			{
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
				// The service returns an encrypted string; it must be decrypted before
				// XDocument.Parse can read it.
				string result = (new SimpleAES()).DecryptString(Service.SendCheckoutMessageSMSAudit(cipherEFConnection, cipherUserId, cipherVisitId, ErrorMessage, Attempt, SendSMS, cipherPerformerId));
				Response = XDocument.Parse(result);
			}
			catch (Exception ex)
			{
				// The escaped exception text keeps this literal well-formed; SMS, SMSSent and
				// SMSCode then read as empty, false and -1.
				Response = XDocument.Parse("<?xml version=\"1.0\"?><Checkout><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Checkout>");
			}
		}
	}
}
