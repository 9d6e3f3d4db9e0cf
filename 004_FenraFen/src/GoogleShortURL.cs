using System;

namespace FenraFen
{
    /// <summary>
    /// Builds the links that messages carry to the web site (a pass for the phone's wallet, or
    /// access to the web site), with the domain and ids encrypted, and shortens them.
    /// Shortening used an outside URL shortener that can no longer be reached: ShortURL answers
    /// false and hands the long link back.
    /// </summary>
    public class GoogleShortURL
    {
        public string CreatePKPassLink(string WebServerURL, string Domain, string Key1, string Value1, string Key2, string Value2)
        {
            return Link(WebServerURL, "PKPass.aspx", Domain, Key1, Value1, Key2, Value2);
        }

        public string CreateExternalLink(string WebServerURL, string Domain, string Key, string Value, string Expiry)
        {
            return Link(WebServerURL, "External.aspx", Domain, Key, Value, "e", Expiry);
        }

        public bool ShortURL(string LongURL, out string ShortURL)
        {
            ShortURL = LongURL;
            return false;
        }

        private static string Link(string WebServerURL, string Page, string Domain, string Key1, string Value1, string Key2, string Value2)
        {
            SimpleAES aes = new SimpleAES();
            string link = (WebServerURL ?? string.Empty).TrimEnd('/') + "/" + Page + "?d=" + Uri.EscapeDataString(aes.EncryptToString(Domain));
            if (!string.IsNullOrEmpty(Key1))
                link += "&" + Key1 + "=" + Uri.EscapeDataString(aes.EncryptToString(Value1));
            if (!string.IsNullOrEmpty(Key2) && !string.IsNullOrEmpty(Value2))
                link += "&" + Key2 + "=" + Uri.EscapeDataString(aes.EncryptToString(Value2));
            return link;
        }
    }
}
