/*
 * Fetches a SQL query, delivered in separate parts, from the Paxton web service for a given last
 * event ID. The constructor encodes Domain and Database with a SimpleAES instance and passes
 * lastEventID unencoded to GetPaxtonQuery. It then decodes the reply with the same instance and
 * parses it into Response. Each property looks up one child of the PaxtonQuery element on every
 * access, and Single throws if that child is missing or appears more than once.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using FenraFen;
using FenraFen.PaxtonService;

namespace FoxGeneric.Classes
{
    public class PaxtonQuery
    {
        public string SQL
        {
            get
            {
                // The four parts are joined with no separator, so each must carry its own leading
                // or trailing spacing. Group, WhereWithoutID and ACU are not part of this string
                // and must be added by the caller if needed.
                return Response.Descendants("PaxtonQuery").Descendants("Select").Single().Value
                        + Response.Descendants("PaxtonQuery").Descendants("Join").Single().Value
                        + Response.Descendants("PaxtonQuery").Descendants("Where").Single().Value
                        + Response.Descendants("PaxtonQuery").Descendants("Order").Single().Value;
            }
        }
        public int ExpectedRows
        {
            get
            {
                // ConvertEx.ToInt turns the ExpectedRows text into the row count the service
                // expects the query to return.
                return ConvertEx.ToInt(Response.Descendants("PaxtonQuery").Descendants("ExpectedRows").Single().Value);
            }
        }
        public string Select
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("Select").Single().Value;
            }
        }
        public string Join
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("Join").Single().Value;
            }
        }
        public string Where
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("Where").Single().Value;
            }
        }
        public string WhereWithoutID
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("WhereWithoutID").Single().Value;
            }
        }
        public string ACU
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("ACU").Single().Value;
            }
        }
        public string Order
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("Order").Single().Value;
            }
        }
        public string Group
        {
            get
            {
                return Response.Descendants("PaxtonQuery").Descendants("Group").Single().Value;
            }
        }

        public XDocument Response { get; set; }

        public PaxtonQuery(string Domain, string Database, string WebServerBaseUrl, string WebsiteAlias, string lastEventID)
        {
            SimpleAES enc = new SimpleAES();
            string eDomain = enc.EncryptToString(Domain);
            string eDatabase = enc.EncryptToString(Database);
            PaxtonService proxy = WebServices.PaxtonService(WebServerBaseUrl, WebsiteAlias);
            // lastEventID is the only argument sent without encoding.
            string eResult = proxy.GetPaxtonQuery(eDomain, eDatabase, lastEventID);
            string xResult = enc.DecryptString(eResult);
            Response = XDocument.Parse(xResult);
        }
    }
}
