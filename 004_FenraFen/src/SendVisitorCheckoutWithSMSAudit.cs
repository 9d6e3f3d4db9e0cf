/*
 * Requests a visitor checkout message with optional SMS from the email web service, recording a
 * performer id, and reads its VisitorCheckout reply through properties. Send encrypts the
 * connection string and three ids, calls the service, decrypts the reply and parses it into
 * Response, or stores an error document on failure. It also resolves a log folder and can append
 * progress lines to AutoCheckout.txt there through WriteToDebugLogFile, each write guarded by
 * doDebugLogging.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Security;
using System.IO;

namespace FenraFen
{
	public class SendVisitorCheckoutWithSMSAudit
	{
		public bool EmailSent
		{
            // Single throws unless exactly one EmailSent sits under VisitorCheckout.
            get { return Response.Descendants("VisitorCheckout").Descendants("EmailSent").Single().Value == "True"; }
		}

		public bool TryResend
		{
            get { return Response.Descendants("VisitorCheckout").Descendants("TryResend").Single().Value == "True"; }
		}

		public string ErrorMessage
		{
            get { if (Response.Descendants("VisitorCheckout").Descendants("ErrorMessage").SingleOrDefault() != null) return Response.Descendants("VisitorCheckout").Descendants("ErrorMessage").Single().Value; else return "Unknown"; }
		}

		public string SMS
		{
            get { if (Response.Descendants("VisitorCheckout").Descendants("SMS").SingleOrDefault() != null) return Response.Descendants("VisitorCheckout").Descendants("SMS").SingleOrDefault().Value; else return string.Empty; }
		}

		public bool SMSSent
		{
            get { if (Response.Descendants("VisitorCheckout").Descendants("SMSSent").SingleOrDefault() != null) return Response.Descendants("VisitorCheckout").Descendants("SMSSent").Single().Value == "True"; else return false; }
		}

		public int SMSCode
		{
			get
			{
				// -1 signals a missing element; text that TryParse rejects returns 0 instead.
				int result = -1;
                if (Response.Descendants("VisitorCheckout").Descendants("SMSCode").SingleOrDefault() != null)
                    int.TryParse(Response.Descendants("VisitorCheckout").Descendants("SMSCode").SingleOrDefault().Value, out result);

				return result;
			}
		}


		/// <summary>
		/// Every getter reads this document afresh, so assigning a new one changes their results,
		/// and a null here makes them throw.
		/// </summary>
		public XDocument Response { get; set; }

		public SendVisitorCheckoutWithSMSAudit(string EFConnection, string WebServerBaseUrl, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, string.Empty, UserId, VisitId, Attempt, SendSMS, PerformerId);
		}

        public SendVisitorCheckoutWithSMSAudit(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
		{
			Send(EFConnection, WebServerBaseUrl, WebsiteAlias, UserId, VisitId, Attempt, SendSMS, PerformerId);
		}

        private void Send(string EFConnection, string WebServerBaseUrl, string WebsiteAlias, Guid UserId, Guid VisitId, int Attempt, bool SendSMS, Guid PerformerId)
        {
            // logging
           
           bool doDebugLogging = false;

                // The folder is resolved on every call, whether or not logging is enabled: a fixed
                // directory if it exists, else the user's Personal folder.
                string docPath = null;
                if (Directory.Exists("E:\\SkyVisitor"))
                {
                    docPath = Path.GetFullPath("E:\\SkyVisitor");
                }
                else
                {
		            docPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
       
            }
            // Each log write is wrapped in this flag check, so with the flag false no file is
            // opened.
            if (doDebugLogging == true)
                WriteToDebugLogFile(docPath, "Send() - 1 - Encrypting variables");
			
            var cipherEFConnection = (new SimpleAES()).EncryptToString(EFConnection);
			var cipherUserId = (new SimpleAES()).EncryptToString(UserId.ToString());
			var cipherVisitId = (new SimpleAES()).EncryptToString(VisitId.ToString());
			var cipherPerformerId = (new SimpleAES()).EncryptToString(PerformerId.ToString());

			try
			{
                if (doDebugLogging == true)
				    WriteToDebugLogFile(docPath, "Send() - 2 - Calling WebServices.EmailService()");
                FenraFen.EmailService.EmailService Service = WebServices.EmailService(WebServerBaseUrl, WebsiteAlias);
                if (doDebugLogging == true)
				    WriteToDebugLogFile(docPath, "Send() - 3 - Calling Service.SendVisitorCheckoutWithSMSAudit()");
                // Decrypts the service's encrypted string before parsing; errors from the call or
                // decryption go to the catch.
                string result = (new SimpleAES()).DecryptString(Service.SendVisitorCheckoutWithSMSAudit(cipherEFConnection, cipherUserId, cipherVisitId, Attempt, SendSMS, cipherPerformerId));
	            if (doDebugLogging == true)
				    WriteToDebugLogFile(docPath, "Send() - 4 - Parsing Response");
				Response = XDocument.Parse(result);
                if (doDebugLogging == true)
                    WriteToDebugLogFile(docPath, "Send() - Response Parsed - " + Response.ToString());
			}
			catch (Exception ex)
			{
				// Builds the error document first so the log line below records exactly what
				// Response now holds.
				Response = XDocument.Parse("<?xml version=\"1.0\"?><VisitorCheckout><ErrorMessage>" + SecurityElement.Escape(ex.Message) + "</ErrorMessage><EmailSent>False</EmailSent><TryResend>False</TryResend></VisitorCheckout>");
                if (doDebugLogging == true)
                    WriteToDebugLogFile(docPath, "Send() - Error - " + Response.ToString());
			}
		}

        /// <summary>
        /// Appends one line per call to AutoCheckout.txt in docPath, creating the file if needed.
        /// </summary>
        private void WriteToDebugLogFile(string docPath, string strDebugMessage)
        {
            // The true argument opens in append mode, and the using block closes the file after
            // each message.
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(docPath, "AutoCheckout.txt"), true))
            {
                outputFile.WriteLine(strDebugMessage);
            }

        }

	}
}
