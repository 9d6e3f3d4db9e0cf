using System;
using System.Collections.Specialized;
using System.Xml.Linq;

namespace FenraFen
{
    /// <summary>
    /// A customer domain as the web site knows it: where its web site and database are, and
    /// which versions it runs. The web sites given are asked in turn (from a random one when
    /// load balancing) until one answers; when none knows the domain, DomainExists is false.
    /// </summary>
    public class DomainDetails
    {
        public string Name { get; private set; }
        public string Url { get; private set; } = string.Empty;
        public string WebsiteAlias { get; private set; } = string.Empty;
        public string ConnectionString { get; private set; } = string.Empty;
        public bool DomainExists { get; private set; }
        public bool IsProvisioned { get; private set; }
        public Version ProvisionVersion { get; private set; } = new Version(0, 0, 0, 0);
        public Version DatabaseVersion { get; private set; } = new Version(0, 0, 0, 0);
        public int LocalSyncVersion { get; private set; }

        public DomainDetails(string Name, StringCollection Urls, bool LoadBalance = false, bool testDomain = false)
        {
            this.Name = Name;
            int count = Urls == null ? 0 : Urls.Count;
            int start = LoadBalance && count > 0 ? new Random().Next(count) : 0;
            SimpleAES aes = new SimpleAES();
            for (int i = 0; i < count && !DomainExists; i++)
            {
                string url = Urls[(start + i) % count];
                try
                {
                    string reply = WebServices.DomainService(url).GetDomainDetails(aes.EncryptToString(Name), testDomain);
                    Read(XDocument.Parse(aes.DecryptString(reply)), url);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("DomainDetails {0}: {1}", url, ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads the reply: a Domain element with Exists, WebsiteAlias, ConnectionString,
        /// IsProvisioned, the provision and database versions and the local sync version.
        /// </summary>
        private void Read(XDocument reply, string url)
        {
            XElement domain = reply.Element("Domain");
            if (domain == null || !ConvertEx.ToBool((string)domain.Element("Exists")))
                return;
            Url = url;
            WebsiteAlias = (string)domain.Element("WebsiteAlias") ?? string.Empty;
            ConnectionString = (string)domain.Element("ConnectionString") ?? string.Empty;
            IsProvisioned = ConvertEx.ToBool((string)domain.Element("IsProvisioned"));
            ProvisionVersion = ReadVersion(domain, "ProvisionVersion");
            DatabaseVersion = ReadVersion(domain, "DatabaseVersion");
            LocalSyncVersion = ConvertEx.ToInt((string)domain.Element("LocalSyncVersion"));
            DomainExists = true;
        }

        private static Version ReadVersion(XElement domain, string name)
        {
            Version version;
            return Version.TryParse((string)domain.Element(name), out version) ? version : new Version(0, 0, 0, 0);
        }
    }
}
