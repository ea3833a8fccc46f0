/*
 * Runs a loopback HTTP server for tests. The constructor picks a free port, starts the listener
 * and starts a background thread that serves requests one at a time. For each request it records
 * the method, path, content type and body, then replies with the status and JSON text the supplied
 * function returns. Dispose stops the listener, which ends that loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Tests.EditorServices
{
    /// <summary>
    /// HttpListener on 127.0.0.1 that answers each request with what the test hands it and keeps
    /// every request (method, path, body) for the asserts.
    /// </summary>
    public sealed class LocalHttpServer : IDisposable
    {
        public class Request
        {
            public string Method;
            public string Path;
            public string ContentType;
            public byte[] Body;
            public string Text { get { return Encoding.UTF8.GetString(Body); } }
        }

        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Maps each recorded request to a status code and a response text; a null text is sent as
        /// an empty body.
        /// </summary>
        private readonly Func<Request, Tuple<int, string>> answer;
        public readonly List<Request> Requests = new List<Request>();
        public string Address { get; private set; }

        public LocalHttpServer(Func<Request, Tuple<int, string>> answer)
        {
            this.answer = answer;
            // Port 0 makes the OS assign a free port; it is read and released so that HttpListener
            // can bind the same number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Address = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Address + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once the listener is stopped or closed, and that is how
                // Dispose ends this thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                var ms = new MemoryStream();
                // The whole body is read before answering, so the answer function and the asserts
                // see the complete payload.
                context.Request.InputStream.CopyTo(ms);
                var request = new Request { Method = context.Request.HttpMethod, Path = context.Request.Url.AbsolutePath,
                    ContentType = context.Request.ContentType, Body = ms.ToArray() };
                lock (Requests)
                    Requests.Add(request);
                // The request is recorded before the answer is computed, so the request list also
                // holds requests whose answer throws.
                var result = answer(request);
                var bytes = Encoding.UTF8.GetBytes(result.Item2 ?? string.Empty);
                context.Response.StatusCode = result.Item1;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
