//------------------------------------------------------------------------------
// Client proxy of the web site's DomainService SOAP service, in the style of a generated
// web reference. Every method returns the service's reply as text.
//------------------------------------------------------------------------------
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace FenraFen.DomainService
{
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "DomainServiceSoap", Namespace = "http://tempuri.org/")]
    public partial class DomainService : SoapHttpClientProtocol
    {
        public DomainService()
        {
        }

        [SoapDocumentMethod("http://tempuri.org/GetDomainDetails", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDomainDetails(string eDomain, bool TestDomain)
        {
            object[] results = this.Invoke("GetDomainDetails", new object[] { eDomain, TestDomain });
            return ((string)(results[0]));
        }
    }
}
