// Stand-in for the kiosk API (the REST server of KioskApiUrls; the real server is not part of
// this project), in the terminal server stand-in's process: an HttpListener at
// http://127.0.0.1:<the terminal server's port + 1>/KioskApi/ answering GETs and POSTs from the
// data folder:
//   data/api/<route>.json   the answer to GET or POST <route> (e.g. data/api/v1.0/Kiosk/Update/PaymentMethods/Types.json
//                           for /KioskApi/v1.0/Kiosk/Update/PaymentMethods/Types); no file: 404.
//   received/               each request, as JSON {Method, Route, Query, Body} (Body: the request's
//                           body as text), named ...-KioskApi.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace TerminalServer
{
    public class KioskApi
    {
        public const string Prefix = "KioskApi/";

        private readonly DataFolder _folder;
        private readonly HttpListener _listener = new HttpListener();

        public KioskApi(DataFolder folder)
        {
            _folder = folder;
        }

        /// <summary>
        /// Listens at http://127.0.0.1:port/KioskApi/ on a thread of its own.
        /// </summary>
        public string Start(int port)
        {
            var address = $"http://127.0.0.1:{port}/{Prefix}";
            _listener.Prefixes.Add(address);
            _listener.Start();
            new Thread(Serve) { IsBackground = true, Name = "KioskApi" }.Start();
            return address;
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                var context = _listener.GetContext();
                try
                {
                    Answer(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Answer(HttpListenerContext context)
        {
            var route = context.Request.Url.AbsolutePath.Substring(("/" + Prefix).Length).Trim('/');
            var query = context.Request.QueryString;
            _folder.Record("KioskApi", new Dictionary<string, object>
            {
                ["Method"] = context.Request.HttpMethod,
                ["Route"] = "/" + route,
                ["Query"] = query.AllKeys.ToDictionary(key => key, key => query[key]),
                ["Body"] = new StreamReader(context.Request.InputStream, context.Request.ContentEncoding).ReadToEnd()
            });

            var file = Path.Combine(_folder.Root, "data", "api", route.Replace('/', Path.DirectorySeparatorChar) + ".json");
            if ((context.Request.HttpMethod != "GET" && context.Request.HttpMethod != "POST") || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            var body = File.ReadAllBytes(file);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
