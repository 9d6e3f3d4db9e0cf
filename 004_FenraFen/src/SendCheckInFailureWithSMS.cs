/*
 * Asks the email web service to report a check-in failure, optionally by SMS, and exposes the
 * reply as typed properties. A constructor calls Send, which encrypts the connection string and
 * both ids, calls the service, decrypts its answer and parses it into Response. If anything in the
 * try fails, Response gets a CheckInFailure document holding only ErrorMessage, EmailSent and
 * TryResend. Every getter re-queries Response on each call, so replacing Response through its
 * setter changes what they return.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;

namespace FenraFen
{
	public class SendCheckInFailureWithSMS
	{
		public bool EmailSent
		{
			// Single throws when EmailSent is missing or repeated; the error document always has
			// exactly one, so this still works after a failed call. The comparison is
			// case-sensitive, so "true" reads as false.
			get { return Response.Descendants("CheckInFailure").Descendants("EmailSent").Single().Value == "True"; }
		}

		public bool TryResend
		{
            get { return Response.Descendants("CheckInFailure").Descendants("TryResend").Single().Value == "True"; }
		}

		public string ErrorMessage
		{
			// SingleOrDefault yields null when absent, giving "Unknown", but still throws if the
			// element appears twice.
			get { if (Response.Descendants("CheckInFailure").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("CheckInFailure").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
		}

		public string SMS
		{
			get
			{
                if (Response.Descendants("CheckInFailure").Descendants("SMS").SingleOrDefault() != null)
                    return Response.Descendants("CheckInFailure").Descendants("SMS").SingleOrDefault().Value;
                else
                    return string.Empty;
			}
		}

		public bool SMSSent
		{
			get
			{
                // A missing SMSSent, as in the error document, reads as false instead of throwing.
                if (Response.Descendants("CheckInFailure").Descendants("SMSSent").SingleOrDefault() != null)
                    return Response.Descendants("CheckInFailure").Descendants("SMSSent").Single().Value == "True";
                else
                    return false;
			}
		}

		public int SMSCode
		{
			get
			{
				// Starts at -1 so a missing element returns -1, but a failed TryParse overwrites
				// it with 0: "42" gives 42, "abc" gives 0.
				int result = -1;
                if (Response.Descendants("CheckInFailure").Descendants("SMSCode").SingleOrDefault() != null)
                    int.TryParse(Response.Descendants("CheckInFailure").Descendants("SMSCode").SingleOrDefault().Value, out result);

				return result;
			}
		}


		public XDocument Response { get; set; }

		/// <summary>
		/// Passes string.Empty as the alias; otherwise identical to the overload below.
		/// </summary>
		public SendCheckInFailureWithSMS(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS)
		{
			Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, ErrorMessage, Attempt, SendSMS);
		}

		public SendCheckInFailureWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS)
		{
			Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, ErrorMessage, Attempt, SendSMS);
		}

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, string ErrorMessage, int Attempt, bool SendSMS)
		{
			// Each value gets its own SimpleAES instance; these calls sit outside the try, so
			// their exceptions reach the caller.
			var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
			var cipherUserId = (new SimpleAES()).EncryptToString(UserId.ToString());
			var cipherVisitId = (new SimpleAES()).EncryptToString(VisitId.ToString());

			try
			{
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // ErrorMessage, Attempt and SendSMS go to the service unencrypted; only the reply
                // string is decrypted before parsing.
                string result = (new SimpleAES()).DecryptString(Service.SendCheckInFailureWithSMS(cipherEFConnection, cipherUserId, cipherVisitId, ErrorMessage, Attempt, SendSMS));
				Response = XDocument.Parse(result);
			}
			catch (Exception ex)
			{
				// Any exception from creating the service, the call, decryption or parsing ends
				// here with EmailSent and TryResend both False.
				Response = XDocument.Parse("<?xml version=\"1.0\"?><CheckInFailure><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></CheckInFailure>");
			}
		}
	}
}
