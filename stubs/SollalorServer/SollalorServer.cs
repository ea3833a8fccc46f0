// Stand-in for the Sollalor REST services, written for this project: a local HTTP server on local data.
// Routes (those VELVENEX.Editor.Services' clients call):
//   POST api/FileUpload/Upload/{institutionId}      multipart part (flowFilename, flowIdentifier, flowChunkNumber + bytes)
//   POST api/FileUpload/UploadComplete              merges the parts of FileIdentifier into one file
//   POST api/FileUpload/GetTitleFromDocument        reads number, date, type and title from the merged act (.zipx/.xml)
//   POST api/Documents/DocumentAlreadyExists/{id}   true when the institution holds an act of that type, number and date
//   POST api/Documents/SaveNewDocument              stores the act with its uploaded files, answers its DocumentId
//   GET  Api/LegislatorFileTransfer/GetZipxInfo|GetUnifiedZipxInfo/{token}/{legalActId}
//   GET  Api/LegislatorFileTransfer/GetZipxAsStream/{token}/{attachmentId}
//   GET  Api/LegislatorFileTransfer/GetFileChank/{token}/{attachmentId}/{offset}
//   GET  Api/LegislatorConfiguration/IsActiveDirectoryUsed   false: accounts are the server's own (users.json)
//   POST Api/LegislatorLogin/Login                  LoginData -> session Guid and bearer token (sent back as a cookie)
//   POST Api/LegislatorLogin/LoginAnonymous         anonymous session in an institution that has accounts
//   GET  api/LegislatorLogin/LoginRedirect/{token}/{docId}/{page}  the browser's entry: a page with the session's acts
//   GET  Api/LegislatorUsers/GetSollalorUser/{token} the signed-in user (Role: InstitutionAdmin for the admin role)
//   GET  Api/LegislatorUsers/Insititution/{token}    the session's institution (institutions.json)
//   GET  Api/LegislatorLegislativeBody/GetAll/{token} its legislative bodies (legislativebodies.json)
//   GET  Api/LegislatorBags/GetAll/{token}           its act collections (collections.json)
//   POST Api/LegislatorLegalActs/Search/{token}      the acts of the session's institution that match the search filter
//   GET  Api/LegislatorLegalActs/GetMark/{id}/{token} the act's metadata as legal-act XML
//   GET  api/institutionUserAccount/UserRoles       the roles of the user whose bearer cookie comes along
//   POST <any path>/MigrationService.asmx            SOAP GetLegalActMetric: the act at a journal position (journal.json)
// A file-transfer token that is no GUID or the empty GUID is refused with 401.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace SollalorServer
{
    public class SollalorServer : IDisposable
    {
        public const int ChunkSize = 64 * 1024;
        public const string BearerCookie = "BearerTokenCookieName";
        private readonly HttpListener listener = new HttpListener();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private Thread thread;

        public DocumentStore Store { get; private set; }
        public UserStore Users { get; private set; }
        public Catalog Catalog { get; private set; }

        public SollalorServer(string prefix, string dataDirectory)
        {
            Store = new DocumentStore(dataDirectory);
            Users = new UserStore(dataDirectory);
            Catalog = new Catalog(dataDirectory);
            listener.Prefixes.Add(prefix);
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Loop) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        private void Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            try
            {
                byte[] body;
                using (var ms = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(ms);
                    body = ms.ToArray();
                }
                var segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                var bearer = context.Request.Cookies[BearerCookie];
                var answer = segments.Last().Equals("MigrationService.asmx", StringComparison.OrdinalIgnoreCase)
                    ? Soap(context.Request.Headers["SOAPAction"], body)
                    : Route(context.Request.HttpMethod, segments, context.Request.ContentType, body, bearer == null ? null : bearer.Value);
                Send(response, answer.Item1, answer.Item2, answer.Item3);
            }
            catch (ObjectDisposedException)
            {
                // The listener has answered this request itself (411 for a POST without a length).
            }
            catch (Exception ex)
            {
                Send(response, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, byte[] bytes)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        private Tuple<int, string, byte[]> Json(object value)
        {
            return Tuple.Create(200, "application/json", Encoding.UTF8.GetBytes(json.Serialize(value)));
        }

        /// <summary>
        /// The client writes dates as "\/Date(ms-0000)\/"; the offset is dropped before reading, as the
        /// serializer here takes only "\/Date(ms)\/".
        /// </summary>
        private Dictionary<string, object> Parse(byte[] body)
        {
            var text = Regex.Replace(Encoding.UTF8.GetString(body), @"\\/Date\((-?\d+)[+-]\d{4}\)\\/", @"\/Date($1)\/");
            return json.Deserialize<Dictionary<string, object>>(text);
        }

        private static Tuple<int, string, byte[]> Status(int status, string message)
        {
            return Tuple.Create(status, "text/plain", Encoding.UTF8.GetBytes(message));
        }

        private Tuple<int, string, byte[]> Route(string method, string[] s, string contentType, byte[] body, string bearer)
        {
            var path = string.Join("/", s.Take(3)).ToLowerInvariant();
            if (method == "GET" && path == "api/legislatorconfiguration/isactivedirectoryused")
                return Json(false);
            if (method == "POST" && path == "api/legislatorlogin/login")
            {
                var login = Parse(body);
                var session = Users.LogIn(login["Login"] as string, login["Password"] as string, Convert.ToInt32(login["InstitutionId"]));
                return session == null ? Status(401, "wrong login or password")
                    : Json(new { BarrelToken = session.Bearer, InstitutionId = session.InstitutionId, Value = session.Token });
            }
            if (method == "POST" && path == "api/legislatorlogin/loginanonymous")
            {
                var session = Users.LogInAnonymous(Convert.ToInt32(Parse(body)["InstitutionId"]));
                return session == null ? Json(new { Success = false, Message = "Nieznana instytucja" })
                    : Json(new { Success = true, Value = session.Token });
            }
            if (method == "GET" && s.Length == 6 && path == "api/legislatorlogin/loginredirect")
            {
                Guid token;
                var session = Guid.TryParse(s[3], out token) ? Users.ByToken(token) : null;
                if (session == null)
                    return Status(401, "no session");
                Func<Dictionary<string, object>, string, string> text = (d, key) => d.ContainsKey(key) ? WebUtility.HtmlEncode(Convert.ToString(d[key])) : string.Empty;
                var html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>Baza Aktów Własnych</title></head><body>");
                html.AppendFormat("<h1>{0}</h1><p>{1}, instytucja {2}, dokument {3}</p><table>", WebUtility.HtmlEncode(s[5]),
                    WebUtility.HtmlEncode(session.Account == null ? UserStore.Anonymous : session.Account.Login), session.InstitutionId, WebUtility.HtmlEncode(s[4]));
                foreach (var act in Store.Acts(session.InstitutionId))
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td></tr>", text(act, "Id"), text(act, "Number"), text(act, "Date"), text(act, "Title"));
                return Tuple.Create(200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html.Append("</table></body></html>").ToString()));
            }
            if (method == "GET" && s.Length == 4 && path == "api/legislatorusers/getsollaloruser")
            {
                Guid token;
                var session = Guid.TryParse(s[3], out token) ? Users.ByToken(token) : null;
                if (session == null)
                    return Status(401, "no session");
                var account = session.Account;
                return account == null ? Json(new { Login = UserStore.Anonymous, InstitutionId = session.InstitutionId })
                    : Json(new { Login = account.Login, InstitutionId = account.InstitutionId, ForceChangePassword = account.ForceChangePassword,
                        Role = account.Roles.Any(r => r.Equals("admin", StringComparison.OrdinalIgnoreCase)) ? "InstitutionAdmin" : "InternalUser" });
            }
            if (method == "GET" && s.Length == 4 && (path == "api/legislatorusers/insititution" || path == "api/legislatorlegislativebody/getall" || path == "api/legislatorbags/getall"))
            {
                Guid token;
                var session = Guid.TryParse(s[3], out token) ? Users.ByToken(token) : null;
                if (session == null)
                    return Status(401, "no session");
                if (path == "api/legislatorlegislativebody/getall")
                    return Json(Catalog.LegislativeBodies(session.InstitutionId));
                if (path == "api/legislatorbags/getall")
                    return Json(Catalog.Collections(session.InstitutionId));
                var institution = Catalog.Institution(session.InstitutionId);
                return institution == null ? Status(404, "no such institution") : Json(institution);
            }
            if (method == "GET" && path == "api/institutionuseraccount/userroles")
            {
                if (string.IsNullOrEmpty(bearer))
                    return Json(new object[0]);
                var session = Users.ByBearer(bearer);
                return session == null ? Status(401, "no session")
                    : Json(session.Account.Roles.Select(r => new { Name = r, DisplayName = r, isChecked = true }));
            }
            if (method == "POST" && s.Length == 4 && path == "api/fileupload/upload")
            {
                int institutionId;
                if (!int.TryParse(s[3], out institutionId))
                    return Status(400, "institution id");
                var form = Multipart.Parse(contentType, body);
                string name, identifier, number;
                byte[] content;
                if (!form.TryGetValue("flowFilename", out name) || !form.TryGetValue("flowIdentifier", out identifier)
                    || !form.TryGetValue("flowChunkNumber", out number) || (content = Multipart.FileOf(contentType, body)) == null)
                    return Status(400, "flowFilename, flowIdentifier, flowChunkNumber and the part's bytes are required");
                Store.SavePart(identifier, int.Parse(number), content);
                return Json(new { IsSucces = true, Message = string.Format("part {0} of {1} saved", number, name) });
            }
            if (method == "POST" && path == "api/fileupload/uploadcomplete")
            {
                var model = Parse(body);
                var merged = Store.Merge(model["FileIdentifier"] as string, model["FileName"] as string);
                return merged ? Json(new { IsSucces = true }) : Status(404, "no parts under this identifier");
            }
            if (method == "POST" && path == "api/fileupload/gettitlefromdocument")
            {
                var model = Parse(body);
                var title = Store.ReadTitle(model["FileIdentifier"] as string, model["FileName"] as string);
                if (title == null)
                    return Status(422, "no act metadata in the file");
                // The issuing body named in the act gets the id of the institution's legislative body of that name.
                object bodies;
                var issuing = title.TryGetValue("LegislativeBodies", out bodies) ? ((System.Collections.IList)bodies)[0] as Dictionary<string, object> : null;
                var legislativeBody = issuing == null ? null : Catalog.LegislativeBodyNamed(Convert.ToInt32(model["InstitutionId"]), issuing["Name"] as string);
                if (legislativeBody != null)
                    issuing["Id"] = legislativeBody["Id"];
                return Json(title);
            }
            if (method == "POST" && s.Length == 4 && path == "api/documents/documentalreadyexists")
            {
                var metric = Parse(body);
                return Json(Store.Exists(int.Parse(s[3]), metric));
            }
            if (method == "POST" && path == "api/documents/savenewdocument")
            {
                var document = Parse(body);
                var id = Store.SaveDocument(document);
                return id > 0 ? Json(new { DocumentId = id }) : Status(400, "the document names no uploaded file");
            }
            if (s.Length >= 4 && string.Join("/", s.Take(2)).ToLowerInvariant() == "api/legislatorlegalacts")
            {
                var action = s[2].ToLowerInvariant();
                Guid token;
                var session = Guid.TryParse(s[s.Length - 1], out token) ? Users.ByToken(token) : null;
                if (session == null)
                    return Status(401, "no session");
                if (method == "POST" && action == "search")
                    return Json(Store.Search(session.InstitutionId, body.Length == 0 ? new Dictionary<string, object>() : Parse(body),
                        bodyId => Catalog.CollectionsOf(session.InstitutionId, bodyId)));
                if (method == "GET" && action == "getmark" && s.Length == 5)
                {
                    var mark = Store.Mark(int.Parse(s[3]));
                    return mark == null ? Status(404, "no such act") : Tuple.Create(200, "application/xml", Encoding.UTF8.GetBytes(mark.ToString()));
                }
            }
            if (method == "GET" && s.Length >= 5 && string.Join("/", s.Take(2)).ToLowerInvariant() == "api/legislatorfiletransfer")
            {
                Guid token;
                if (!Guid.TryParse(s[3], out token) || token == Guid.Empty)
                    return Status(401, "no session");
                var action = s[2].ToLowerInvariant();
                var id = int.Parse(s[4]);
                if (action == "getzipxinfo" || action == "getunifiedzipxinfo")
                {
                    var info = Store.ZipxInfo(id);
                    return info == null ? Status(404, "no such act") : Json(info);
                }
                var file = Store.AttachmentPath(id);
                if (file == null)
                    return Status(404, "no such attachment");
                if (action == "getzipxasstream")
                    return Tuple.Create(200, "application/octet-stream", File.ReadAllBytes(file));
                if (action == "getfilechank" && s.Length == 6)
                {
                    var all = File.ReadAllBytes(file);
                    var offset = int.Parse(s[5]);
                    if (offset < 0 || offset > all.Length)
                        return Status(416, "offset outside the file");
                    return Tuple.Create(200, "application/octet-stream", all.Skip(offset).Take(ChunkSize).ToArray());
                }
            }
            return Status(404, "unknown route");
        }

        /// <summary>
        /// The journal-migration service's GetLegalActMetric (document/literal SOAP 1.1): the act at the journal's
        /// position as a LegalActMark, or an empty result when the journal has none there.
        /// </summary>
        private Tuple<int, string, byte[]> Soap(string action, byte[] body)
        {
            const string service = "http://solmeren-galdavia.com/ejournal/Galdavel/";
            const string mark = "http://publisher.example/ejournal/journal/";
            if (action == null || action.Trim('"') != service + "GetLegalActMetric")
                return Status(404, "unknown operation");
            var request = System.Xml.Linq.XDocument.Load(new MemoryStream(body)).Descendants().First(e => e.Name.LocalName == "GetLegalActMetric");
            Func<string, string> arg = name => request.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
            var position = Catalog.JournalPosition(arg("symbol"), int.Parse(arg("year")), int.Parse(arg("journalNumber")), int.Parse(arg("position")));
            System.Xml.Linq.XNamespace ns = service, ms = mark;
            var result = new System.Xml.Linq.XElement(ns + "GetLegalActMetricResult");
            if (position != null)
                foreach (var key in new[] { "Title", "PublicationDate", "ActPublicationAddress", "LegalActType" })
                    if (position.ContainsKey(key))
                        result.Add(new System.Xml.Linq.XElement(ms + key, key == "PublicationDate" ? DateTime.Parse(Convert.ToString(position[key])).ToString("yyyy-MM-ddTHH:mm:ss") : Convert.ToString(position[key])));
            System.Xml.Linq.XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var envelope = new System.Xml.Linq.XElement(soap + "Envelope", new System.Xml.Linq.XElement(soap + "Body",
                new System.Xml.Linq.XElement(ns + "GetLegalActMetricResponse", position == null ? null : result)));
            return Tuple.Create(200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(envelope.ToString(System.Xml.Linq.SaveOptions.DisableFormatting)));
        }
    }
}
