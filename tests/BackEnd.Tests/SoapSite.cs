using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// A web site on this machine that answers SOAP calls with the reply it is given, and keeps
    /// the path and body of the last request.
    /// </summary>
    public sealed class SoapSite : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        private readonly Thread _Thread;

        public string BaseUrl { get; }
        public string RequestPath { get; private set; }
        public string RequestBody { get; private set; }

        public SoapSite(Func<string, string> reply)
        {
            BaseUrl = "http://127.0.0.1:" + FreePort();
            _Listener.Prefixes.Add(BaseUrl + "/");
            _Listener.Start();
            _Thread = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = _Listener.GetContext();
                        RequestPath = context.Request.Url.AbsolutePath;
                        using (StreamReader reader = new StreamReader(context.Request.InputStream))
                            RequestBody = reader.ReadToEnd();
                        string method = Regex.Match(RequestBody, @"<(\w+) xmlns=""http://tempuri.org/""").Groups[1].Value;
                        string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                            + "<" + method + "Response xmlns=\"http://tempuri.org/\"><" + method + "Result>" + reply(RequestBody) + "</" + method + "Result></" + method + "Response></soap:Body></soap:Envelope>";
                        byte[] bytes = Encoding.UTF8.GetBytes(envelope);
                        context.Response.ContentType = "text/xml; charset=utf-8";
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            _Thread.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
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
            _Listener.Close();
        }
    }
}
