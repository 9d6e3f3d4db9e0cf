/*
 * Asks the email web service to send a job notice to one receiver, optionally by SMS, and wraps
 * the Job XML reply in read-only properties. Send encrypts the connection string, receiver id and
 * job id before the call, then decrypts and parses the answer into Response. Failures inside the
 * try produce a Job document that holds only ErrorMessage, EmailSent and TryResend.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;

namespace FenraFen
{
	public class SendJobWithSMS
	{
		public bool EmailSent
		{
			// Single requires exactly one EmailSent under a Job element; both the service reply
			// and the error document are expected to supply it.
			get { return Response.Descendants("Job").Descendants("EmailSent").Single().Value == "True"; }
		}

		public bool TryResend
		{
			get { return Response.Descendants("Job").Descendants("TryResend").Single().Value == "True"; }
		}

		public string ErrorMessage
		{
			get { if (Response.Descendants("Job").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("Job").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
		}

		public string SMS
		{
			// Absent SMS text yields an empty string rather than null.
			get { if (Response.Descendants("Job").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("Job").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
		}

		public bool SMSSent
		{
			get { if (Response.Descendants("Job").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("Job").Descendants("SMSSent").Single().Value == "True"; else return false; }
		}

		public int SMSCode
		{
			get
			{
				// -1 means no SMSCode element; an unparseable value gives 0, for example "x1"
				// yields 0 and "7" yields 7.
				int result = -1;
                if (Response.Descendants("Job").Descendants("SMSCode").SingleOrDefault() != null)
                    int.TryParse(Response.Descendants("Job").Descendants("SMSCode").SingleOrDefault().Value, out result);

				return result;
			}
		}


		public XDocument Response { get; set; }

		/// <summary>
		/// Delegates with string.Empty for the website alias.
		/// </summary>
		public SendJobWithSMS(string EFConnection, string WebServerBaseUrl, Guid ReceiverId, Guid JobId, int Attempt, bool SendSMS)
		{
			Send(EFConnection, WebServerBaseUrl, string.Empty, ReceiverId, JobId, Attempt, SendSMS);
		}

		public SendJobWithSMS(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, Guid JobId, int Attempt, bool SendSMS)
		{
			Send(EFConnection, WebServerBaseUrl, WebsiteAlias, ReceiverId, JobId, Attempt, SendSMS);
		}

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid ReceiverId, Guid JobId, int Attempt, bool SendSMS)
		{
			var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
			var cipherReceiverId = (new SimpleAES()).EncryptToString(ReceiverId.ToString());
			var cipherJobId = (new SimpleAES()).EncryptToString(JobId.ToString());

			try
			{
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                // Attempt and SendSMS are sent as plain values; only the two ids and the
                // connection string are encrypted.
                string result = (new SimpleAES()).DecryptString(Service.SendJobWithSMS(cipherEFConnection, cipherReceiverId, cipherJobId, Attempt, SendSMS));
				Response = XDocument.Parse(result);
			}
			catch (Exception ex)
			{
				// Covers exceptions from service creation, the call, decryption and parsing;
				// encryption errors above are not caught.
				Response = XDocument.Parse("<?xml version=\"1.0\"?><Job><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></Job>");
			}
		}
	}
}
