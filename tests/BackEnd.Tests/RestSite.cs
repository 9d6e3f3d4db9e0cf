using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BackEnd.Tests
{
    /// <summary>
    /// A web site on this machine (JSON unless told otherwise): each request ("GET /api/v1/users")
    /// is answered by the reply function and kept, with its bearer token and body.
    /// </summary>
    public sealed class RestSite : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();

        public string BaseUrl { get; }
        public List<Tuple<string, string, string>> Requests { get; } = new List<Tuple<string, string, string>>();

        public RestSite(Func<string, string, string> reply, string contentType = "application/json")
        {
            BaseUrl = "http://127.0.0.1:" + FreePort();
            _Listener.Prefixes.Add(BaseUrl + "/");
            _Listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = _Listener.GetContext();
                        string request = context.Request.HttpMethod + " " + Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                        string body;
                        using (StreamReader reader = new StreamReader(context.Request.InputStream))
                            body = reader.ReadToEnd();
                        lock (Requests)
                            Requests.Add(Tuple.Create(request, context.Request.Headers["Authorization"], body));
                        string json = reply(request, body);
                        context.Response.StatusCode = json == null ? 404 : 200;
                        byte[] bytes = Encoding.UTF8.GetBytes(json ?? "");
                        context.Response.ContentType = contentType;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            _Listener.Close();
        }
    }
}
