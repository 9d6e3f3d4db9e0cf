using System;
using System.Text.RegularExpressions;

namespace BackEnd.Tests
{
    /// <summary>
    /// A web site on this machine that answers SOAP calls with the reply it is given, and keeps
    /// the path and body of the last request.
    /// </summary>
    public sealed class SoapSite : IDisposable
    {
        private readonly RestSite _Site;

        public string BaseUrl { get { return _Site.BaseUrl; } }
        public string RequestPath { get; private set; }
        public string RequestBody { get; private set; }

        public SoapSite(Func<string, string> reply)
        {
            _Site = new RestSite((request, body) =>
            {
                RequestPath = request.Substring(request.IndexOf(' ') + 1);
                RequestBody = body;
                string method = Regex.Match(body, @"<(\w+) xmlns=""http://tempuri.org/""").Groups[1].Value;
                return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                    + "<" + method + "Response xmlns=\"http://tempuri.org/\"><" + method + "Result>" + reply(body) + "</" + method + "Result></" + method + "Response></soap:Body></soap:Envelope>";
            }, "text/xml; charset=utf-8");
        }

        /// <summary>
        /// The text of the first element of that name in the request.
        /// </summary>
        public string Argument(string name)
        {
            return Regex.Match(RequestBody ?? "", "<" + name + ">([^<]*)</" + name + ">").Groups[1].Value;
        }

        public void Dispose()
        {
            _Site.Dispose();
        }
    }
}
