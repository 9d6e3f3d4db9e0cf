namespace FenraFen
{
    /// <summary>
    /// Makes the clients of the web site's SOAP services. A service lives at
    /// {web site}/{website alias}/WebServices/{service}.asmx; with no alias the alias part is left out.
    /// </summary>
    public static class WebServices
    {
        public static string ServiceUrl(string WebServerBaseUrl, string WebsiteAlias, string ServiceName)
        {
            string url = (WebServerBaseUrl ?? string.Empty).TrimEnd('/');
            if (!string.IsNullOrEmpty(WebsiteAlias))
                url += "/" + WebsiteAlias.Trim('/');
            return url + "/WebServices/" + ServiceName + ".asmx";
        }

        /// <summary>
        /// A client with no address yet; SendFailover sets it for each web site it tries.
        /// </summary>
        public static EmailService.EmailService EmailService()
        {
            return new EmailService.EmailService();
        }

        public static EmailService.EmailService EmailService(string WebServerBaseUrl, string WebsiteAlias)
        {
            return new EmailService.EmailService { Url = ServiceUrl(WebServerBaseUrl, WebsiteAlias, "EmailService") };
        }

        public static PaxtonService.PaxtonService PaxtonService(string WebServerBaseUrl, string WebsiteAlias)
        {
            return new PaxtonService.PaxtonService { Url = ServiceUrl(WebServerBaseUrl, WebsiteAlias, "PaxtonService") };
        }

        public static SingleSignOnService.SingleSignOnService SingleSignOnService(string WebServerBaseUrl, string WebsiteAlias)
        {
            return new SingleSignOnService.SingleSignOnService { Url = ServiceUrl(WebServerBaseUrl, WebsiteAlias, "SingleSignOn") };
        }

        public static DomainService.DomainService DomainService(string WebServerBaseUrl)
        {
            return new DomainService.DomainService { Url = ServiceUrl(WebServerBaseUrl, string.Empty, "DomainService") };
        }
    }
}
