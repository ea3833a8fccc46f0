// Stand-in for the blog web service (SOAP, namespace http://tempuri.org/) that VELVENEX.BlogEngine's BlogImporter
// calls, written for this project: a local HTTP server answering GetPosts, GetLatestPosts,
// GetTemplatesList and GetTemplateData from a data folder:
//   posts.xml      <posts><post id="" category="" modified="2024-01-31T10:00:00"><title/><content/></post></posts>
//   templates.xml  <templates><template name="" category="" file="" description=""/></templates>
//   the template files named in templates.xml.
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace BlogService
{
    public class BlogServer : IDisposable
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Service = "http://tempuri.org/";
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataDirectory;

        /// <param name="prefix">e.g. http://127.0.0.1:8733/</param>
        public BlogServer(string prefix, string dataDirectory)
        {
            this.dataDirectory = dataDirectory;
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "BlogServer" }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string body;
            int status = 200;
            try
            {
                XElement request;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    request = XElement.Parse(reader.ReadToEnd()).Element(XName.Get("Body", Soap)).Elements().First();
                }

                string operation = request.Name.LocalName;
                Func<string, string> parameter = name => (string)request.Element(XName.Get(name, Service));
                object result;
                switch (operation)
                {
                    case "GetPosts":
                        result = Posts(parameter("categoryID"), int.MaxValue);
                        break;
                    case "GetLatestPosts":
                        result = Posts(null, int.Parse(parameter("count")));
                        break;
                    case "GetTemplatesList":
                        result = Templates();
                        break;
                    case "GetTemplateData":
                        string file = Path.Combine(dataDirectory, Path.GetFileName(parameter("filename") ?? string.Empty));
                        result = File.Exists(file) ? File.ReadAllText(file) : string.Empty;
                        break;
                    default:
                        throw new InvalidOperationException("Unknown operation " + operation);
                }

                body = Envelope(operation, result);
            }
            catch (Exception e)
            {
                status = 500;
                body = "<soap:Envelope xmlns:soap=\"" + Soap + "\"><soap:Body><soap:Fault><faultcode>soap:Server</faultcode><faultstring>"
                    + System.Security.SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// Posts of the category (all with null), newest first, at most count of them.
        /// </summary>
        private DataSet Posts(string category, int count)
        {
            var table = new DataTable("Posts");
            table.Columns.Add("ID", typeof(string));
            table.Columns.Add("Title", typeof(string));
            table.Columns.Add("Content", typeof(string));
            table.Columns.Add("DateModified", typeof(DateTime));
            var posts = Load("posts.xml").Elements("post")
                .Where(p => category == null || string.Equals((string)p.Attribute("category"), category, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(p => (DateTime)p.Attribute("modified"))
                .Take(count);
            foreach (XElement post in posts)
            {
                table.Rows.Add((string)post.Attribute("id"), (string)post.Element("title"), (string)post.Element("content"), (DateTime)post.Attribute("modified"));
            }

            return InSet(table);
        }

        private DataSet Templates()
        {
            var table = new DataTable("Templates");
            foreach (string column in new[] { "Name", "Category", "FileName", "Description" })
            {
                table.Columns.Add(column, typeof(string));
            }

            foreach (XElement template in Load("templates.xml").Elements("template"))
            {
                table.Rows.Add((string)template.Attribute("name"), (string)template.Attribute("category"), (string)template.Attribute("file"), (string)template.Attribute("description"));
            }

            return InSet(table);
        }

        private XElement Load(string name)
        {
            string path = Path.Combine(dataDirectory, name);
            return File.Exists(path) ? XElement.Load(path) : new XElement("none");
        }

        private static DataSet InSet(DataTable table)
        {
            var set = new DataSet("BlogData");
            set.Tables.Add(table);
            return set;
        }

        /// <summary>
        /// The document/literal answer; a DataSet goes in as its schema followed by its diffgram.
        /// </summary>
        private static string Envelope(string operation, object result)
        {
            var text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", Soap);
                writer.WriteStartElement("soap", "Body", Soap);
                writer.WriteStartElement(operation + "Response", Service);
                writer.WriteStartElement(operation + "Result", Service);
                var set = result as DataSet;
                if (set != null)
                {
                    set.WriteXmlSchema(writer);
                    set.WriteXml(writer, XmlWriteMode.DiffGram);
                }
                else
                {
                    writer.WriteString((string)result);
                }

                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            return text.ToString();
        }
    }
}
