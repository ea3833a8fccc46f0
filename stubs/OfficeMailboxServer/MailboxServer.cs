// Stand-in for the office-mailbox SOAP service (ePocztaV4Service, namespace
// http://mailbox.example/ePocztaV4Service) that Solmeren.OfficeMailbox.Services' client calls, written for this
// project: a local HTTP server taking SOAP 1.1 document/literal calls and handing each operation to MailboxStore.
// Members of the answers go out in ordinal name order, the order the client's data contracts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace OfficeMailboxServer
{
    /// <summary>
    /// Serves the mailbox store over HTTP. Start opens the listener and a background thread that
    /// hands each request to the thread pool. Answer takes the operation from the local name of the
    /// first element in the SOAP Body, never reading the SOAPAction header, and wraps the store's
    /// result or a fault in a new envelope.
    /// </summary>
    public class MailboxServer : IDisposable
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        public static readonly XNamespace Service = "http://mailbox.example/ePocztaV4Service";
        internal static readonly XNamespace Instance = "http://www.w3.org/2001/XMLSchema-instance";

        private readonly HttpListener listener = new HttpListener();

        public MailboxStore Store { get; private set; }

        /// <param name="prefix">e.g. http://127.0.0.1:8740/</param>
        /// <param name="dataDirectory">folder holding mailbox.xml; issues are kept in its "issues" folder</param>
        public MailboxServer(string prefix, string dataDirectory)
        {
            Store = new MailboxStore(dataDirectory);
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "MailboxServer" }.Start();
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
                catch (InvalidOperationException)
                {
                    return;
                }

                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement answer;
            int status = 200;
            try
            {
                XElement call;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    call = XElement.Parse(reader.ReadToEnd()).Element(Soap + "Body").Elements().First();
                }

                string operation = call.Name.LocalName;
                var result = new XElement(Service + (operation + "Response"));
                object value = Store.Invoke(operation, new Call(call));
                if (value != null)
                {
                    result.Add(Value(operation + "Result", value));
                }

                answer = result;
            }
            catch (Exception e)
            {
                // Every failure, including a malformed envelope or an unknown operation, becomes a
                // 500 fault that carries only the exception message and has no detail element.
                status = 500;
                answer = new XElement(Soap + "Fault",
                    new XElement("faultcode", "soap:Server"),
                    new XElement("faultstring", "Server was unable to process request. ---> " + e.Message));
            }

            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
                new XElement(Soap + "Body", answer));
            byte[] bytes = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// An answer value as a service element: a Contract becomes its members sorted by name, a
        /// list its items, byte[] base64, a date ISO 8601, anything else its text.
        /// </summary>
        public static XElement Value(string name, object value)
        {
            var element = new XElement(Service + name);
            var contract = value as Contract;
            if (contract != null)
            {
                element.Add(contract.Members.Where(m => m.Value != null).OrderBy(m => m.Key, StringComparer.Ordinal).Select(m => Value(m.Key, m.Value)));
            }
            else if (value is byte[])
            {
                element.Add(Convert.ToBase64String((byte[])value));
            }
            else if (value is DateTime)
            {
                // Dates are written to the second with no zone mark, so fractions of a second and
                // the DateTimeKind are dropped.
                element.Add(((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss"));
            }
            else if (value is bool)
            {
                element.Add((bool)value ? "true" : "false");
            }
            else if (value is System.Collections.IEnumerable && !(value is string))
            {
                foreach (object item in (System.Collections.IEnumerable)value)
                {
                    var itemContract = item as Contract;
                    // Items that are not contracts are always named int, which fits only the
                    // integer page lists the store returns.
                    element.Add(Value(itemContract != null ? itemContract.Name : "int", item));
                }
            }
            else
            {
                element.Add(value.ToString());
            }

            return element;
        }
    }

    /// <summary>
    /// A data contract of the service: its name and its members (null members are left out).
    /// </summary>
    public class Contract
    {
        public string Name { get; private set; }
        public Dictionary<string, object> Members { get; private set; }

        public Contract(string name)
        {
            Name = name;
            Members = new Dictionary<string, object>();
        }

        public Contract Set(string member, object value)
        {
            Members[member] = value;
            return this;
        }
    }

    /// <summary>
    /// The parameters of one call, read by name; a missing or nil parameter reads as null.
    /// </summary>
    public class Call
    {
        private readonly XElement element;

        public Call(XElement element)
        {
            this.element = element;
        }

        public XElement Element(string name)
        {
            return Child(element, name);
        }

        public string Text(string name)
        {
            XElement e = Element(name);
            return e != null ? e.Value : null;
        }

        public int Int(string name)
        {
            return int.Parse(Text(name) ?? "0");
        }

        public static XElement Child(XElement parent, string name)
        {
            XElement e = parent == null ? null : parent.Elements().FirstOrDefault(x => x.Name.LocalName == name);
            return e == null || (string)e.Attribute(MailboxServer.Instance + "nil") == "true" ? null : e;
        }

        public static string ChildText(XElement parent, string name)
        {
            XElement e = Child(parent, name);
            return e != null ? e.Value : null;
        }
    }
}
