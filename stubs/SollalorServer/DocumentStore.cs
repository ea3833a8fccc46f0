// Stand-in for the Sollalor REST services, written for this project: the operations on local data.
// The data folder holds uploads/<identifier>/<n>.part (the parts as sent), files/<identifier>/<name>
// (merged files) and documents.json (the saved acts with their metadata and attachments).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Web.Script.Serialization;
using System.Xml.Linq;

namespace SollalorServer
{
    public class DocumentStore
    {
        private readonly string root;
        private readonly object sync = new object();
        private readonly JavaScriptSerializer json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
        private readonly List<Dictionary<string, object>> documents;

        public DocumentStore(string dataDirectory)
        {
            root = dataDirectory;
            Directory.CreateDirectory(root);
            var index = Path.Combine(root, "documents.json");
            documents = File.Exists(index)
                ? json.Deserialize<List<Dictionary<string, object>>>(File.ReadAllText(index))
                : new List<Dictionary<string, object>>();
        }

        private string UploadFolder(string identifier) { return Path.Combine(root, "uploads", Path.GetFileName(identifier)); }

        private string MergedFile(string identifier, string fileName)
        {
            return Path.Combine(root, "files", Path.GetFileName(identifier), Path.GetFileName(fileName));
        }

        public void SavePart(string identifier, int number, byte[] content)
        {
            var folder = UploadFolder(identifier);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, number + ".part"), content);
        }

        /// <summary>Joins the parts 1..n in order; false when there are none or one is missing.</summary>
        public bool Merge(string identifier, string fileName)
        {
            var folder = UploadFolder(identifier ?? string.Empty);
            if (identifier == null || fileName == null || !Directory.Exists(folder))
                return false;
            var parts = Directory.GetFiles(folder, "*.part").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).OrderBy(n => n).ToList();
            if (parts.Count == 0 || parts.Last() != parts.Count)
                return false;
            var target = MergedFile(identifier, fileName);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var output = File.Create(target))
                foreach (var n in parts)
                {
                    var bytes = File.ReadAllBytes(Path.Combine(folder, n + ".part"));
                    output.Write(bytes, 0, bytes.Length);
                }
            Directory.Delete(folder, true);
            return true;
        }

        /// <summary>
        /// Number ("nr" or "numer"), date ("data"), type ("typ" or "nazwa") and title ("tytul", element or attribute) of the act
        /// XML (read on its "metryka" when it has one): the file itself or the first .xml in the package that has a title; null when none has one.
        /// </summary>
        public Dictionary<string, object> ReadTitle(string identifier, string fileName)
        {
            var path = MergedFile(identifier ?? string.Empty, fileName ?? string.Empty);
            if (!File.Exists(path))
                return null;
            foreach (var xml in Xmls(path))
            {
                var title = xml.DescendantsAndSelf().Select(e => (string)e.Attribute("tytul")).FirstOrDefault(t => t != null)
                    ?? xml.Descendants().Where(e => e.Name.LocalName == "tytul").Select(e => e.Value.Trim()).FirstOrDefault();
                if (string.IsNullOrEmpty(title))
                    continue;
                // The act's own XML keeps them on its "metryka" (numer, data, nazwa).
                var meta = xml.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "metryka") ?? xml;
                var result = new Dictionary<string, object> { { "Subject", title }, { "Number", (string)meta.Attribute("nr") ?? (string)meta.Attribute("numer") } };
                var date = DateOf((string)meta.Attribute("data"));
                if (date.HasValue)
                    result["Date"] = date.Value.ToString("yyyy-MM-dd");
                // The act's XML name of its type, as the service names the type (CommonShared's LegalActType).
                if ((meta.Attribute("typ") ?? meta.Attribute("nazwa")) != null)
                    result["Type"] = ((string)(meta.Attribute("typ") ?? meta.Attribute("nazwa"))).GetEnumByElementName<CommonShared.Enumerations.LegalActType>().ToString();
                if (xml.Attribute("id") != null)
                    result["XmlId"] = (string)xml.Attribute("id");
                // the issuing body: "organ-wydajacy" in the genitive, "organ-wydajacy-m" in the nominative
                if (meta.Attribute("organ-wydajacy") != null)
                    result["LegislativeBodies"] = new System.Collections.ArrayList { new Dictionary<string, object> {
                        { "Name", (string)meta.Attribute("organ-wydajacy-m") ?? (string)meta.Attribute("organ-wydajacy") }, { "NameInGenetive", (string)meta.Attribute("organ-wydajacy") } } };
                return result;
            }
            return null;
        }

        private static IEnumerable<XElement> Xmls(string path)
        {
            byte[] head = File.ReadAllBytes(path).Take(2).ToArray();
            if (head.Length == 2 && head[0] == 'P' && head[1] == 'K')
            {
                using (var zip = ZipFile.OpenRead(path))
                    foreach (var entry in zip.Entries.Where(e => e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        XElement element = null;
                        try { using (var s = entry.Open()) element = XElement.Load(s); } catch (System.Xml.XmlException) { }
                        if (element != null)
                            yield return element;
                    }
            }
            else
            {
                XElement element = null;
                try { element = XElement.Load(path); } catch (System.Xml.XmlException) { }
                if (element != null)
                    yield return element;
            }
        }

        /// <summary>Dates come as DateTime, "\/Date(ms[+-]zzzz)\/" or ISO text.</summary>
        private static DateTime? DateOf(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).Date;
            var text = value as string;
            if (string.IsNullOrEmpty(text))
                return null;
            if (text.StartsWith("/Date(") || text.StartsWith("\\/Date("))
            {
                var digits = new string(text.SkipWhile(c => c != '(').Skip(1).TakeWhile(c => char.IsDigit(c) || c == '-').ToArray());
                return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(long.Parse(digits)).Date;
            }
            DateTime parsed;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out parsed) ? parsed.Date : (DateTime?)null;
        }

        private static string Text(Dictionary<string, object> metric, string key)
        {
            object value;
            return metric != null && metric.TryGetValue(key, out value) && value != null ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        private static bool Same(Dictionary<string, object> a, Dictionary<string, object> b)
        {
            return string.Equals(Text(a, "Number"), Text(b, "Number"), StringComparison.OrdinalIgnoreCase)
                && DateOf(a.ContainsKey("Date") ? a["Date"] : null) == DateOf(b.ContainsKey("Date") ? b["Date"] : null)
                && string.Equals(Text(a, "Type"), Text(b, "Type"), StringComparison.OrdinalIgnoreCase);
        }

        public bool Exists(int institutionId, Dictionary<string, object> metric)
        {
            lock (sync)
                return documents.Any(d => Convert.ToInt32(d["InstitutionId"]) == institutionId
                    && Same((Dictionary<string, object>)d["DocumentMetric"], metric));
        }

        /// <summary>Keeps the act with each named uploaded file; 0 when a file was not uploaded.</summary>
        public int SaveDocument(Dictionary<string, object> document)
        {
            var files = (document.ContainsKey("FileModels") ? document["FileModels"] as System.Collections.ArrayList : null) ?? new System.Collections.ArrayList();
            lock (sync)
            {
                var attachments = new List<Dictionary<string, object>>();
                var nextAttachment = Attachments().Select(a => Convert.ToInt32(a["AttachmentId"])).DefaultIfEmpty(0).Max();
                foreach (Dictionary<string, object> file in files)
                {
                    var path = MergedFile(Text(file, "FileIdentiefier") ?? string.Empty, Text(file, "Name") ?? string.Empty);
                    if (!File.Exists(path))
                        return 0;
                    attachments.Add(new Dictionary<string, object> { { "AttachmentId", ++nextAttachment }, { "Name", Text(file, "Name") },
                        { "Path", path }, { "IsZipxAttachment", file.ContainsKey("IsZipxAttachment") && (bool)file["IsZipxAttachment"] } });
                }
                if (attachments.Count == 0)
                    return 0;
                // The act's type as its own file names it (the client may post the type by number).
                var metric = (Dictionary<string, object>)document["DocumentMetric"];
                var read = files.Cast<Dictionary<string, object>>().Where(f => f.ContainsKey("IsZipxAttachment") && (bool)f["IsZipxAttachment"])
                    .Select(f => ReadTitle(Text(f, "FileIdentiefier"), Text(f, "Name"))).FirstOrDefault(t => t != null && t.ContainsKey("Type"));
                if (read != null)
                    metric["Type"] = read["Type"];
                var id = documents.Select(d => Convert.ToInt32(d["DocumentId"])).DefaultIfEmpty(0).Max() + 1;
                documents.Add(new Dictionary<string, object> { { "DocumentId", id }, { "InstitutionId", document["InstitutionId"] },
                    { "DocumentMetric", document["DocumentMetric"] }, { "Attachments", attachments } });
                File.WriteAllText(Path.Combine(root, "documents.json"), json.Serialize(documents));
                return id;
            }
        }

        private IEnumerable<Dictionary<string, object>> Attachments()
        {
            return documents.SelectMany(d => ((System.Collections.IEnumerable)d["Attachments"]).Cast<Dictionary<string, object>>()
                .Select(a => new Dictionary<string, object>(a) { { "LegalActId", d["DocumentId"] } }));
        }

        /// <summary>The act's zipx attachment (else its first file).</summary>
        public object ZipxInfo(int legalActId)
        {
            lock (sync)
            {
                var attachment = Attachments().Where(a => Convert.ToInt32(a["LegalActId"]) == legalActId)
                    .OrderByDescending(a => (bool)a["IsZipxAttachment"]).FirstOrDefault();
                if (attachment == null)
                    return null;
                return new { AttachmentId = attachment["AttachmentId"], FileLength = new FileInfo((string)attachment["Path"]).Length,
                    Name = attachment["Name"], LegalActId = legalActId };
            }
        }

        /// <summary>The institution's acts as the legal-acts search lists them (LegalActPreview).</summary>
        public List<Dictionary<string, object>> Acts(int institutionId)
        {
            lock (sync)
                return documents.Where(d => Convert.ToInt32(d["InstitutionId"]) == institutionId).Select(Preview).ToList();
        }

        /// <summary>
        /// The institution's acts that match the search filter (LegalActSearchFilter): number and title contain the texts
        /// (case ignored), type and status are those named, the date lies between From and To (DateTime.MinValue stands for
        /// no date), the act comes from the legislative body and from a body whose acts the collection holds.
        /// </summary>
        public List<Dictionary<string, object>> Search(int institutionId, Dictionary<string, object> filter, Func<int, IEnumerable<int>> collectionsOfBody)
        {
            Func<string, string> text = key => Text(filter, key);
            Func<string, DateTime?> date = key => { var d = DateOf(filter.ContainsKey(key) ? filter[key] : null); return d == DateTime.MinValue.Date ? null : d; };
            var from = date("From");
            var to = date("To");
            return Acts(institutionId).Where(act =>
                (string.IsNullOrEmpty(text("Number")) || (Text(act, "Number") ?? string.Empty).IndexOf(text("Number"), StringComparison.CurrentCultureIgnoreCase) >= 0)
                && (string.IsNullOrEmpty(text("Title")) || (Text(act, "Title") ?? string.Empty).IndexOf(text("Title"), StringComparison.CurrentCultureIgnoreCase) >= 0)
                && (text("Type") == null || string.Equals(text("Type"), Text(act, "Type"), StringComparison.OrdinalIgnoreCase))
                && (text("Status") == null || string.Equals(text("Status"), Text(act, "Status"), StringComparison.OrdinalIgnoreCase))
                && (from == null || DateOf(act.ContainsKey("Date") ? act["Date"] : null) >= from)
                && (to == null || DateOf(act.ContainsKey("Date") ? act["Date"] : null) <= to)
                && (text("LegislativeBodyId") == null || text("LegislativeBodyId") == Text(act, "LegislativeBodyId"))
                && (text("LegalActCollectionId") == null || act.ContainsKey("LegislativeBodyId")
                    && collectionsOfBody(Convert.ToInt32(act["LegislativeBodyId"])).Contains(Convert.ToInt32(filter["LegalActCollectionId"])))).ToList();
        }

        private static Dictionary<string, object> Preview(Dictionary<string, object> document)
        {
            var metric = (Dictionary<string, object>)document["DocumentMetric"];
            var preview = new Dictionary<string, object> { { "Id", document["DocumentId"] }, { "InstitutionId", document["InstitutionId"] },
                { "Status", metric.ContainsKey("IsProject") && true.Equals(metric["IsProject"]) ? "Project" : "Valid" }, { "Accessibility", "Public" } };
            var date = DateOf(metric.ContainsKey("Date") ? metric["Date"] : null);
            if (date.HasValue)
                preview["Date"] = date.Value.ToString("yyyy-MM-dd");
            foreach (var key in new[] { "Type", "Number" })
                if (Text(metric, key) != null)
                    preview[key] = Text(metric, key);
            if (Text(metric, "XmlId") != null)
                preview["MarkId"] = Text(metric, "XmlId");
            if (Text(metric, "Subject") != null)
                preview["Title"] = preview["FullTitle"] = Text(metric, "Subject");
            object bodies;
            var body = metric.TryGetValue("LegislativeBodies", out bodies) ? (bodies as System.Collections.IEnumerable)?.OfType<Dictionary<string, object>>().FirstOrDefault() : null;
            if (body != null)
            {
                preview["LegislativeBodyName"] = Text(body, "Name");
                preview["LegislativeBodyGenetiveName"] = Text(body, "NameInGenetive");
                if (body.ContainsKey("Id"))
                    preview["LegislativeBodyId"] = body["Id"];
            }
            return preview;
        }

        /// <summary>The act's metadata (legal-act with its mark section); null when there is no such act.</summary>
        public XElement Mark(int legalActId)
        {
            lock (sync)
            {
                var document = documents.FirstOrDefault(d => Convert.ToInt32(d["DocumentId"]) == legalActId);
                if (document == null)
                    return null;
                var preview = Preview(document);
                var mark = new XElement("mark");
                foreach (var pair in new[] { "title:Title", "number:Number", "date:Date", "full-title:FullTitle" }.Select(x => x.Split(':')))
                    if (preview.ContainsKey(pair[1]))
                        mark.Add(new XElement(pair[0], preview[pair[1]]));
                return new XElement("legal-act", new XAttribute("id", legalActId), new XAttribute("institution-id", document["InstitutionId"]),
                    new XAttribute("document-type", "Akt_prawny"), mark);
            }
        }

        public string AttachmentPath(int attachmentId)
        {
            lock (sync)
                return Attachments().Where(a => Convert.ToInt32(a["AttachmentId"]) == attachmentId).Select(a => (string)a["Path"]).FirstOrDefault();
        }
    }
}
