/*
 * Requests a visitor check-in message with optional SMS from the email web service, recording a
 * performer id, and exposes the VisitorCheckIn reply as properties. Send encrypts the connection
 * string and the user, visit and performer ids, calls the service, decrypts the result and parses
 * it into Response. Any exception within the try replaces the reply with a VisitorCheckIn document
 * carrying the escaped message and False flags.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;

namespace FenraFen
{
	public class SendVisitorCheckInWithSMSAudit
	{
		public bool EmailSent
		{
			// Throws if the reply lacks a single EmailSent element under VisitorCheckIn; only the
			// literal "True" gives true.
			get { return Response.Descendants("VisitorCheckIn").Descendants("EmailSent").Single().Value == "True"; }
		}

		public bool TryResend
		{
            get { return Response.Descendants("VisitorCheckIn").Descendants("TryResend").Single().Value == "True"; }
		}

		public string ErrorMessage
		{
            get { if (Response.Descendants("VisitorCheckIn").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("VisitorCheckIn").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
		}

		public string SMS
		{
            get { if (Response.Descendants("VisitorCheckIn").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("VisitorCheckIn").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
		}

		public bool SMSSent
		{
            // SMSSent is optional: missing gives false, present is compared to "True" exactly.
            get { if (Response.Descendants("VisitorCheckIn").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("VisitorCheckIn").Descendants("SMSSent").Single().Value == "True"; else return false; }
		}

		public int SMSCode
		{
			get
			{
				// Keeps -1 only when the element is missing, since a failed TryParse sets result
				// to 0.
				int result = -1;
                if (Response.Descendants("VisitorCheckIn").Descendants("SMSCode").SingleOrDefault() != null)
                    int.TryParse(Response.Descendants("VisitorCheckIn").Descendants("SMSCode").SingleOrDefault().Value, out result);

				return result;
			}
		}


		public XDocument Response { get; set; }

		/// <summary>
		/// Uses an empty website alias; the alias overload below is otherwise the same.
		/// </summary>
		public SendVisitorCheckInWithSMSAudit(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS, PerformerId);
		}

		public SendVisitorCheckInWithSMSAudit(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS, PerformerId);
		}

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
		{
			var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
			var cipherUserId = (new SimpleAES()).EncryptToString(UserId.ToString());
			var cipherVisitId = (new SimpleAES()).EncryptToString(VisitId.ToString());
			// Encrypted outside the try, so a SimpleAES failure propagates and Response stays
			// unset.
			var cipherPerformerId = (new SimpleAES()).EncryptToString(PerformerId.ToString());

			try
			{
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Reply is encrypted text; decryption must succeed before parsing, and either
                // failing lands in the catch.
                string result = (new SimpleAES()).DecryptString(Service.SendVisitorCheckInWithSMSAudit(cipherEFConnection, cipherUserId, cipherVisitId, Attempt, SendSMS, cipherPerformerId));
				Response = XDocument.Parse(result);
			}
			catch (Exception ex)
			{
				// The fallback includes EmailSent and TryResend so those Single-based getters
				// still find one element each.
				Response = XDocument.Parse("<?xml version=\"1.0\"?><VisitorCheckIn><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitorCheckIn>");
			}
		}
	}
}
