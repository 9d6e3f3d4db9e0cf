/*
 * Fetches an access control unit record from the Paxton web service and exposes two of its values.
 * The constructor runs Domain and Database through a SimpleAES instance, calls GetPaxtonACU,
 * decodes the reply with the same instance and parses it as XML into Response. The properties
 * query that document on every access.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using FenraFen;
using FenraFen.PaxtonService;

namespace FoxGeneric.Classes
{
    public class PaxtonACU
    {
        public bool UseLocalList
        {
            get
            {
                // Single throws unless exactly one UseLocalList element lies under PaxtonACU;
                // ConvertEx.ToBool turns its text into the flag.
                return ConvertEx.ToBool(Response.Descendants("PaxtonACU").Descendants("UseLocalList").Single().Value);
            }
        }
        public string SerialNumber
        {
            get
            {
                return Response.Descendants("PaxtonACU").Descendants("SerialNumber").Single().Value;
            }
        }

        public XDocument Response { get; set; }

        public PaxtonACU(string Domain, string Database, string WebServerBaseUrl, string WebsiteAlias)
        {
            SimpleAES enc = new SimpleAES();
            string eDomain = enc.EncryptToString(Domain);
            string eDatabase = enc.EncryptToString(Database);
            PaxtonService proxy = WebServices.PaxtonService(WebServerBaseUrl, WebsiteAlias);
            string eResult = proxy.GetPaxtonACU(eDomain, eDatabase);
            string xResult = enc.DecryptString(eResult);
            Response = XDocument.Parse(xResult);
        }
    }
}
