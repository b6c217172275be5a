// Stands in for the ID registry server that IDCheckerInternalDordevel.Request calls: a local HTTP server on
// 127.0.0.1 serving the documents of a JSON data file (an array) for ?bundle= and storing what it is sent.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace IDRegistry
{
    public class IDRegistryServer : IDisposable
    {
        private readonly string dataFile;
        private readonly HttpListener listener = new HttpListener();

        // The address to give Request.Host.
        public string Url { get; private set; }

        public IDRegistryServer(string dataFile)
        {
            this.dataFile = dataFile;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return; // stopped
                }
                Answer(context);
            }
        }

        /// <summary>
        /// ?bundle= answers the document that has a platform of that bundle (404 if none); a document sent
        /// as ?json= or as a POST body replaces the one with its _id, or is added, and is answered back.
        /// </summary>
        private void Answer(HttpListenerContext context)
        {
            var documents = JArray.Parse(File.ReadAllText(dataFile));
            var bundle = context.Request.QueryString["bundle"];
            JToken reply;
            if (bundle != null)
            {
                reply = documents.FirstOrDefault(d => d["data"].Any(p => (string)p["bundle"] == bundle));
            }
            else
            {
                var json = context.Request.HttpMethod == "POST" ? new StreamReader(context.Request.InputStream).ReadToEnd() : context.Request.QueryString["json"];
                reply = JObject.Parse(json);
                foreach (var old in documents.Where(d => JToken.DeepEquals(d["_id"], reply["_id"])).ToList())
                {
                    old.Remove();
                }
                documents.Add(reply);
                File.WriteAllText(dataFile, documents.ToString());
            }
            context.Response.StatusCode = reply == null ? 404 : 200;
            var body = Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToString());
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
