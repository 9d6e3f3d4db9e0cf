/*
 * Sends an event payload to the Paxton web service and reads back how it was handled. The
 * constructor runs Domain, Database and Events through a SimpleAES instance and calls
 * CreatePaxtonEventAlias with those values plus the base URL and alias unencoded. It then decodes
 * the reply and parses it into Response. ProcessedCount and Rejected read the PaxtonEventLog
 * element of that document, and Single throws if either child is missing or repeated.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using FenraFen;
using FenraFen.PaxtonService;

namespace FoxGeneric.Classes
{
    public class PaxtonEvent
    {
        public int ProcessedCount
        {
            get
            {
                return ConvertEx.ToInt(Response.Descendants("PaxtonEventLog").Descendants("Processed").Single().Value);
            }
        }
        public string Rejected
        {
            get
            {
                return Response.Descendants("PaxtonEventLog").Descendants("Rejected").Single().Value;
            }
        }

        public XDocument Response { get; set; }

        public PaxtonEvent(string Domain, string Database, string WebServerBaseUrl, string WebsiteAlias, string Events)
        {
            SimpleAES enc = new SimpleAES();
            string eDomain = enc.EncryptToString(Domain);
            string eDatabase = enc.EncryptToString(Database);
            string eEvents = enc.EncryptToString(Events);            
            PaxtonService proxy = WebServices.PaxtonService(WebServerBaseUrl, WebsiteAlias);
            string eResult = proxy.CreatePaxtonEventAlias(eDomain, eDatabase, WebServerBaseUrl, WebsiteAlias, eEvents);
            string xResult = enc.DecryptString(eResult);
            Response = XDocument.Parse(xResult);
        }
    }
}
