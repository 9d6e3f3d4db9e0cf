//------------------------------------------------------------------------------
// Client proxy of the web site's PaxtonService SOAP service, in the style of a generated
// web reference. Every method returns the service's reply as text.
//------------------------------------------------------------------------------
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace FenraFen.PaxtonService
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PaxtonServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class PaxtonService : SoapHttpClientProtocol
    {
        public PaxtonService()
        {
        }

        [SoapDocumentMethod("http://tempuri.org/GetPaxtonACU", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPaxtonACU(string eDomain, string eDatabase)
        {
            object[] results = this.Invoke("GetPaxtonACU", new object[] { eDomain, eDatabase });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/GetPaxtonQuery", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetPaxtonQuery(string eDomain, string eDatabase, string LastEventID)
        {
            object[] results = this.Invoke("GetPaxtonQuery", new object[] { eDomain, eDatabase, LastEventID });
            return ((string)(results[0]));
        }

        [SoapDocumentMethod("http://tempuri.org/CreatePaxtonEventAlias", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string CreatePaxtonEventAlias(string eDomain, string eDatabase, string BaseUrl, string Alias, string eEvents)
        {
            object[] results = this.Invoke("CreatePaxtonEventAlias", new object[] { eDomain, eDatabase, BaseUrl, Alias, eEvents });
            return ((string)(results[0]));
        }
    }
}
