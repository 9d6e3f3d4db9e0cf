/*
 * Reads a remote XML registry of database servers and turns its enabled entries into connection
 * strings, and separately parses a given XML list of databases. Every read of DatabaseElements
 * loads and parses the registry again, and only IsSelfHosted keeps its result.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace FenraFen.ServerHelper
{
    public static class ServerHelper
    {
        /// <summary>
        /// Data source, user ID and decrypted password fill the placeholders. For example, srv1,
        /// app and p give Data Source=srv1;User ID=app;Password=p;.
        /// </summary>
        private static string ConnectionStringFormat = "Data Source={0};User ID={1};Password={2};";

        private static string DatabaseXmlFilePath
        {
            get
            {
                return "http://www.databaseregistry.example/Databases.xml";
            }
        }

        private static XDocument DatabaseXDoc
        {
            get
            {
                return XDocument.Load(DatabaseXmlFilePath);
            }
        }

        private static System.Collections.Generic.IEnumerable<XElement> DatabaseElements
        {
            get
            {
                // The query is deferred, so nothing loads until it is enumerated. An entry missing
                // any of the four child elements throws NullReferenceException, and an Enabled
                // value other than true or false (in any case) throws FormatException.
                return DatabaseXDoc.Descendants("Database")
                          .Where(x => !string.IsNullOrWhiteSpace(x.Element("DataSource").Value))
                          .Where(x => !string.IsNullOrWhiteSpace(x.Element("UserID").Value))
                          .Where(x => !string.IsNullOrWhiteSpace(x.Element("ePassword").Value))
                          .Where(x => bool.Parse(x.Element("Enabled").Value));
            }
        }

        private static bool? _IsSelfHosted = null;
        public static bool IsSelfHosted
        {
            get
            {
                if (!_IsSelfHosted.HasValue)
                {
                    try
                    {
                        var Items = from x in DatabaseElements
                                    select new { DataSource = x.Element("DataSource").Value };

                        int CountCallistoServers = Items.ToList().Where(x => x.DataSource.ToUpper().Contains("CALLISTO")).Count();

                        // The result is true only when no upper-cased data source contains the
                        // fixed marker text. It is kept for the life of the process, including the
                        // false stored on any failure.
                        _IsSelfHosted = CountCallistoServers == 0;
                    }
                    catch
                    {
                        _IsSelfHosted = false;
                    }
                }

                return _IsSelfHosted.Value;
            }
        }

        public static System.Collections.Generic.IEnumerable<SkyVisitorServer> EvtaVelServers
        {
            get
            {
                // The list is built eagerly on each read, and loading or decryption errors reach
                // the caller uncaught.
                var servers = new System.Collections.Generic.List<SkyVisitorServer>();

                SimpleAES AES = new SimpleAES();

                var Items = from x in DatabaseElements
                            select new
                            {
                                DataSource = x.Element("DataSource").Value,
                                UserID = x.Element("UserID").Value,
                                Password = AES.DecryptString(x.Element("ePassword").Value)
                            };

                foreach (var item in Items)
                {
                    var ConnectionString = string.Format(ConnectionStringFormat, item.DataSource, item.UserID, item.Password);

                    servers.Add(new SkyVisitorServer()
                    {
                        ConnectionString = ConnectionString,
                        Server = item.DataSource
                    });
                }

                return servers;
            }
        }

        public static System.Collections.Generic.IEnumerable<SkyVisitorDatabase> ParseXmlListOfEvtaVelDatabases(string Xml)
        {
            // Because this is an iterator, even the parse waits for the first MoveNext, and each
            // enumeration parses the text again.
            XDocument Document = XDocument.Parse(Xml);

            // This local shadows the property of the same name, so only the given XML is read.
            // Database elements count only inside a Databases element.
            var DatabaseElements = Document.Descendants("Databases").Descendants("Database");

            foreach (XElement DatabaseElement in DatabaseElements)
            {
                // Version.Parse needs two to four numeric parts, so "1.2" works and "1" throws
                // FormatException. Such failures surface during enumeration, after the earlier
                // items have already been yielded.
                yield return new SkyVisitorDatabase
                {
                    DatabaseName = DatabaseElement.Element("Name").Value,
                    ConnectionString = DatabaseElement.Element("ConnectionString").Value,
                    IsProvisioned = bool.Parse(DatabaseElement.Element("IsProvisioned").Value),
                    DatabaseVersion = Version.Parse(DatabaseElement.Element("Version").Value)
                };
            }
        }
    }
}
