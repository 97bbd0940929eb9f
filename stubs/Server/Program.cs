// Stand-in for the document server: an HttpListener on 127.0.0.1 that answers the client's SOAP 1.1
// document/literal calls (namespace http://site.ru/) with the Client.AS classes, and serves the plain
// files of data/www over GET (version.txt for the update check, the OnlineURL and SupportURL pages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Server
{
    static class Program
    {
        const string NS = "http://site.ru/", SoapNS = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly Dictionary<string, XmlSerializer> serializers = new Dictionary<string, XmlSerializer>();
        static Service service;
        static string www;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono Server.exe PORT [DATA_FOLDER]");
                return 2;
            }
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            service = new Service(Store.Load(Path.Combine(data, "server.xml")));
            www = Path.Combine(data, "www");
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Prefixes.Add("http://localhost:" + port + "/"); // the same loopback socket, by name
            listener.Start();
            Console.WriteLine("Document server stand-in on http://127.0.0.1:{0}/service1.asmx, data {1}", port, data);
            while (true)
            {
                // One request at a time: the service keeps its sessions without locks.
                HttpListenerContext ctx = listener.GetContext();
                try { Handle(ctx.Request, ctx.Response); }
                catch (Exception e) { Console.Error.WriteLine(e); }
                finally { ctx.Response.Close(); }
            }
        }

        static void Handle(HttpListenerRequest req, HttpListenerResponse res)
        {
            byte[] body;
            if (req.HttpMethod == "GET")
            {
                string name = Uri.UnescapeDataString(req.Url.AbsolutePath).TrimStart('/');
                string path = Path.Combine(www, name);
                if (name == "" || name.Contains("..") || !File.Exists(path)) { res.StatusCode = (int)HttpStatusCode.NotFound; return; }
                body = File.ReadAllBytes(path);
                res.ContentType = name.EndsWith(".html") ? "text/html; charset=utf-8"
                    : name.EndsWith(".txt") ? "text/plain; charset=utf-8" : "application/octet-stream";
            }
            else
            {
                try { body = Call(req); }
                catch (Exception e)
                {
                    if (e is TargetInvocationException) e = e.InnerException;
                    Console.Error.WriteLine(e.Message);
                    res.StatusCode = (int)HttpStatusCode.InternalServerError;
                    body = Envelope(w =>
                    {
                        w.WriteStartElement("soap", "Fault", SoapNS);
                        w.WriteElementString("faultcode", "soap:Server");
                        w.WriteElementString("faultstring", e.Message);
                        w.WriteElementString("detail", ""); // without it the client raises SoapHeaderException
                        w.WriteEndElement();
                    });
                }
                res.ContentType = "text/xml; charset=utf-8";
            }
            res.ContentLength64 = body.Length;
            res.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>Finds the Service method named by the Body's element, reads each parameter from
        /// the child element of the same name and wraps the result as MResponse/MResult.</summary>
        static byte[] Call(HttpListenerRequest req)
        {
            var doc = new XmlDocument();
            doc.Load(req.InputStream);
            var nsm = new XmlNamespaceManager(doc.NameTable);
            nsm.AddNamespace("s", SoapNS);
            var call = doc.SelectSingleNode("/s:Envelope/s:Body/*", nsm) as XmlElement;
            if (call == null || call.NamespaceURI != NS)
                throw new ArgumentException("Not a SOAP 1.1 call in namespace " + NS);
            string action = (req.Headers["SOAPAction"] ?? "").Trim('"');
            if (action != NS + call.LocalName)
                throw new ArgumentException("SOAPAction '" + action + "' does not match " + call.LocalName);
            MethodInfo m = typeof(Service).GetMethod(call.LocalName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m == null) throw new ArgumentException("Unknown method " + call.LocalName);
            object[] args = m.GetParameters().Select(p =>
                call[p.Name, NS] != null ? Serializer(p.ParameterType, p.Name).Deserialize(new XmlNodeReader(call[p.Name, NS]))
                : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            service.BaseUrl = "http://" + req.Url.Authority;
            object result = m.Invoke(service, args);
            return Envelope(w =>
            {
                w.WriteStartElement(call.LocalName + "Response", NS);
                if (m.ReturnType != typeof(void))
                    Serializer(m.ReturnType, call.LocalName + "Result").Serialize(w, result);
                w.WriteEndElement();
            });
        }

        static XmlSerializer Serializer(Type type, string root)
        {
            XmlSerializer s;
            string key = type.FullName + " " + root;
            if (!serializers.TryGetValue(key, out s))
                serializers[key] = s = new XmlSerializer(type, new XmlRootAttribute(root) { Namespace = NS });
            return s;
        }

        static byte[] Envelope(Action<XmlWriter> body)
        {
            var ms = new MemoryStream();
            using (XmlWriter w = XmlWriter.Create(ms, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                w.WriteStartElement("soap", "Envelope", SoapNS);
                w.WriteStartElement("soap", "Body", SoapNS);
                body(w);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return ms.ToArray();
        }
    }
}
