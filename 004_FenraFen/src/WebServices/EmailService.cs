//------------------------------------------------------------------------------
// Client proxy of the web site's EmailService SOAP service, in the style of a generated
// web reference. Every method returns the service's reply as text.
//------------------------------------------------------------------------------
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace FenraFen.EmailService
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "EmailServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class EmailService : SoapHttpClientProtocol
    {
        public EmailService()
        {
        }

        [SoapDocumentMethod("http://tempuri.org/SendAutoCheckout", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendAutoCheckout(string EFConnection, string VisitEventId)
        {
            object[] results = this.Invoke("SendAutoCheckout", new object[] { EFConnection, VisitEventId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCheckInFailureWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCheckInFailureWithSMS(string EFConnection, string UserId, string VisitId, string ErrorMessage, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendCheckInFailureWithSMS", new object[] { EFConnection, UserId, VisitId, ErrorMessage, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCheckInMessageSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCheckInMessageSMSAudit(string EFConnection, string UserId, string VisitId, string ErrorMessage, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendCheckInMessageSMSAudit", new object[] { EFConnection, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCheckoutMessageSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCheckoutMessageSMSAudit(string EFConnection, string UserId, string VisitId, string ErrorMessage, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendCheckoutMessageSMSAudit", new object[] { EFConnection, UserId, VisitId, ErrorMessage, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCompanyLoginWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCompanyLoginWithSMS(string EFConnection, string ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendCompanyLoginWithSMS", new object[] { EFConnection, ReceiverId, Password, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCompanyPasswordWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCompanyPasswordWithSMS(string EFConnection, string ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendCompanyPasswordWithSMS", new object[] { EFConnection, ReceiverId, Password, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendUserLoginWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendUserLoginWithSMS(string EFConnection, string ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendUserLoginWithSMS", new object[] { EFConnection, ReceiverId, Password, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendUserPasswordWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendUserPasswordWithSMS(string EFConnection, string ReceiverId, string Password, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendUserPasswordWithSMS", new object[] { EFConnection, ReceiverId, Password, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendDocumentToUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendDocumentToUser(string EFConnection, string ReceiverId, string DocumentId, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendDocumentToUser", new object[] { EFConnection, ReceiverId, DocumentId, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendDocumentToCompany", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendDocumentToCompany(string EFConnection, string ReceiverId, string DocumentId, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendDocumentToCompany", new object[] { EFConnection, ReceiverId, DocumentId, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendGroupCheckInWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendGroupCheckInWithSMS(string EFConnection, string VisitId, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendGroupCheckInWithSMS", new object[] { EFConnection, VisitId, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendHostVisitCancelationMessageSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendHostVisitCancelationMessageSMS(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendHostVisitCancelationMessageSMS", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendJobWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendJobWithSMS(string EFConnection, string ReceiverId, string JobId, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendJobWithSMS", new object[] { EFConnection, ReceiverId, JobId, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendUserPermitWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendUserPermitWithSMSAudit(string EFConnection, string ReceiverId, string Id, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendUserPermitWithSMSAudit", new object[] { EFConnection, ReceiverId, Id, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCompanyPermitWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCompanyPermitWithSMSAudit(string EFConnection, string ReceiverId, string Id, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendCompanyPermitWithSMSAudit", new object[] { EFConnection, ReceiverId, Id, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitPermitWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitPermitWithSMSAudit(string EFConnection, string ReceiverId, string Id, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitPermitWithSMSAudit", new object[] { EFConnection, ReceiverId, Id, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitCompanyUserPermitWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitCompanyUserPermitWithSMSAudit(string EFConnection, string ReceiverId, string Id, int EmailTemplateType, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitCompanyUserPermitWithSMSAudit", new object[] { EFConnection, ReceiverId, Id, EmailTemplateType, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendPrebookWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendPrebookWithSMS(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendPrebookWithSMS", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendPrebookCompanyWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendPrebookCompanyWithSMS(string EFConnection, string VisitCompanyId, string VisitId, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendPrebookCompanyWithSMS", new object[] { EFConnection, VisitCompanyId, VisitId, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendPrebookToCompanyWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendPrebookToCompanyWithSMS(string EFConnection, string CompanyId, string VisitId, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendPrebookToCompanyWithSMS", new object[] { EFConnection, CompanyId, VisitId, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitAuthorisationMessageSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitAuthorisationMessageSMS(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS, bool IsHost)
        {
            object[] results = this.Invoke("SendVisitAuthorisationMessageSMS", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS, IsHost });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitCancelationMessageSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitCancelationMessageSMS(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS, string CanceledUserId, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitCancelationMessageSMS", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS, CanceledUserId, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitCompanyCancelationMessageSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitCompanyCancelationMessageSMS(string EFConnection, string CompanyId, string VisitId, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitCompanyCancelationMessageSMS", new object[] { EFConnection, CompanyId, VisitId, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitorCheckInWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitorCheckInWithSMSAudit(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitorCheckInWithSMSAudit", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendVisitorCheckoutWithSMSAudit", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendVisitorCheckoutWithSMSAudit(string EFConnection, string UserId, string VisitId, int Attempt, bool SendSMS, string PerformerId)
        {
            object[] results = this.Invoke("SendVisitorCheckoutWithSMSAudit", new object[] { EFConnection, UserId, VisitId, Attempt, SendSMS, PerformerId });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendUserWebsiteAccessWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendUserWebsiteAccessWithSMS(string EFConnection, string ReceiverId, string Expiry, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendUserWebsiteAccessWithSMS", new object[] { EFConnection, ReceiverId, Expiry, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendCompanyWebsiteAccessWithSMS", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendCompanyWebsiteAccessWithSMS(string EFConnection, string ReceiverId, string Expiry, int Attempt, bool SendSMS)
        {
            object[] results = this.Invoke("SendCompanyWebsiteAccessWithSMS", new object[] { EFConnection, ReceiverId, Expiry, Attempt, SendSMS });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SendEmail", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SendEmail(string From, string Subject, string Body, string[] To, string[] CC, string[] Bcc, byte[][] AttachmentContents, string[] AttachmentNames, string[] AttachmentMimeTypes)
        {
            object[] results = this.Invoke("SendEmail", new object[] { From, Subject, Body, To, CC, Bcc, AttachmentContents, AttachmentNames, AttachmentMimeTypes });
            return ((string)(results[0]));
        }

        /// <summary>
        /// Sends the e-mail through the first web site of the list that answers; with load
        /// balancing the list is tried from a random place. The last failure is thrown when none answers.
        /// </summary>
        public string SendFailover(System.Collections.Specialized.StringCollection CloudURLs, bool LoadBalance, string From, string Subject, string Body, string[] To, string[] CC, string[] Bcc, byte[][] AttachmentContents, string[] AttachmentNames, string[] AttachmentMimeTypes)
        {
            System.Exception lastError = new System.InvalidOperationException("No web site to send the e-mail through");
            int count = CloudURLs == null ? 0 : CloudURLs.Count;
            int start = LoadBalance && count > 0 ? new System.Random().Next(count) : 0;
            for (int i = 0; i < count; i++)
            {
                this.Url = WebServices.ServiceUrl(CloudURLs[(start + i) % count], string.Empty, "EmailService");
                try
                {
                    return SendEmail(From, Subject, Body, To, CC, Bcc, AttachmentContents, AttachmentNames, AttachmentMimeTypes);
                }
                catch (System.Exception ex)
                {
                    lastError = ex;
                }
            }
            throw lastError;
        }

    }
}
