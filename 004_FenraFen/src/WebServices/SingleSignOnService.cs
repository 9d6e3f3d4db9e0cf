//------------------------------------------------------------------------------
// Client proxy of the web site's SingleSignOnService SOAP service, in the style of a generated
// web reference. Every method returns the service's reply as text.
//------------------------------------------------------------------------------
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace FenraFen.SingleSignOnService
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SingleSignOnServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class SingleSignOnService : SoapHttpClientProtocol
    {
        public SingleSignOnService()
        {
        }

        [SoapDocumentMethod("http://tempuri.org/GetSingleSignOn", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSingleSignOn(string EFConnection, string Profile, string SignOnKey, string Search)
        {
            object[] results = this.Invoke("GetSingleSignOn", new object[] { EFConnection, Profile, SignOnKey, Search });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/SetSingleSignOnUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string SetSingleSignOnUser(string EFConnection, string Profile, string UserId, string ID, string Fullname, string Email)
        {
            object[] results = this.Invoke("SetSingleSignOnUser", new object[] { EFConnection, Profile, UserId, ID, Fullname, Email });
            return ((string)(results[0]));
        }
    }
}
