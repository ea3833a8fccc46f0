// Stand-in for the office-mailbox SOAP service, written for this project: the operations on local
// data. The data folder holds mailbox.xml (institutions with their addresses, contacts and legislative
// bodies; users with the MD5 of their password) and issues/<id>/ for each issue: issue.xml, the sent
// package (package.zip) and the attachment list read from the request inside it (attachments.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace OfficeMailboxServer
{
    /// <summary>
    /// Carries out each operation on files under the data folder, with one lock around every call
    /// so calls run one at a time. Sessions and transfers live only in memory: they are lost when
    /// the process ends, and sessions never expire, since only EndSession removes them. Every other
    /// call must name a live session. mailbox.xml is reloaded on each call, and each issue is read
    /// from and written to its own issue.xml. An upload is kept as numbered part files until
    /// ConfirmTransfer joins them into package.zip.
    /// </summary>
    public class MailboxStore
    {
        public const int PageSize = 20;

        /// <summary>
        /// The service's flag values of IssueStatus.
        /// </summary>
        private static readonly Dictionary<string, int> Statuses = new Dictionary<string, int>
        {
            { "Completed", 1 }, { "ReadyToSign", 2 }, { "Working", 4 }, { "InProgress", 8 },
            { "Received", 16 }, { "Sent", 32 }, { "Broken", 64 }, { "None", 128 }
        };

        /// <summary>
        /// The service's LegalActType names; an act kind outside them is not reported.
        /// </summary>
        private static readonly HashSet<string> ActTypes = new HashSet<string>(("ustawa rozporzadzenie uchwala zarzadzenie informacja komunikat decyzja " +
            "oswiadczenie postanowienie wyrok porozumienie ogloszenie obwieszczenie aneks statut sprawozdanie protokol umowa porozumienie_miedzygminne " +
            "licencja uchwala_budzetowa_2010 rozstrzygniecie_nadzorcze zarzadzenie_wewnetrzne porozumienie_komunalne zestawienie instrukcja wytyczne rozkaz " +
            "regulamin komentarz interpretacja opinia_prawna apel deklaracja dekret dokument zawiadomienie karta konwencja lista okolnik orzeczenie " +
            "pismo_okolne plan raport rezolucja skarga sprostowanie stanowisko traktat uklad umowa_miedzynarodowa wyjasnienie wykaz zalecenie " +
            "rozporzadzenie_porzadkowe zarzadzenie_porzadkowe").Split(' '));

        private static readonly HashSet<string> AttachmentTypes = new HashSet<string> { "LAPX", "ZIP", "NonXmlMain", "NonXmlAttachment", "Other", "ZIPX" };

        private class Session
        {
            public int UserId;
            public int InstitutionId;
        }

        private class Transfer
        {
            public Guid SessionId;
            public int IssueId;
            public int PackageSize;
            public int PartSize;
            public int PartsCount;
            public string Mode;
        }

        private readonly object sync = new object();
        private readonly string dataDirectory;
        private readonly Dictionary<Guid, Session> sessions = new Dictionary<Guid, Session>();
        private readonly Dictionary<Guid, Transfer> transfers = new Dictionary<Guid, Transfer>();

        public MailboxStore(string dataDirectory)
        {
            this.dataDirectory = dataDirectory;
        }

        private string MailboxPath { get { return Path.Combine(dataDirectory, "mailbox.xml"); } }

        private string IssueDirectory(int id)
        {
            return Path.Combine(dataDirectory, "issues", id.ToString());
        }

        public static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)).Select(b => b.ToString("x2")));
            }
        }

        public object Invoke(string operation, Call call)
        {
            lock (sync)
            {
                if (operation == "StartNewSession")
                {
                    return StartNewSession(call.Text("databaseName"), call.Text("login"), call.Text("password"));
                }

                XElement handle = call.Element("sessionHandle") ?? call.Element("session");
                // A call with no handle reads as Guid.Empty, which no session holds, so it fails
                // with the ended-session error.
                Guid id = handle != null ? Guid.Parse(Call.ChildText(handle, "Id")) : Guid.Empty;
                Session session;
                if (!sessions.TryGetValue(id, out session))
                {
                    throw new InvalidOperationException("Sesja nie istnieje lub została zakończona.");
                }

                XElement mailbox = XElement.Load(MailboxPath);
                switch (operation)
                {
                    case "EndSession":
                        sessions.Remove(id);
                        return null;
                    case "GetUserById":
                        return UserContract(Find(mailbox, "user", call.Int("userId")));
                    case "GetInstitutionById":
                        return InstitutionContract(Find(mailbox, "institution", call.Int("institutionId")));
                    case "GetDefaultReceiver":
                        return InstitutionContract(Find(mailbox, "institution", (int)Find(mailbox, "institution", session.InstitutionId).Attribute("receiver")));
                    case "GetTruncatedInstitutions":
                        return Institutions(mailbox, session).Select(InstitutionContract).ToList();
                    case "FindInstitutionsByName":
                        string name = call.Text("name") ?? string.Empty;
                        return Institutions(mailbox, session).Where(i => ((string)i.Attribute("name")).IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0)
                            .Select(InstitutionContract).ToList();
                    case "GetInstitutionBodies":
                        return Find(mailbox, "institution", call.Int("institutionId")).Elements("body").Select(BodyContract).ToList();
                    case "AddBody":
                        return AddBody(mailbox, session, call.Element("body"), call.Int("institutionId"));
                    case "UpdateInstitutionData":
                        return UpdateInstitutionData(mailbox, session, call.Element("institution"));
                    case "CreateEmptyIssue":
                        return CreateEmptyIssue(mailbox, session);
                    case "DeleteEmptyIssue":
                        return DeleteEmptyIssue(session, call.Int("issueId"));
                    case "GetIssueById":
                        return IssueContract(LoadIssue(session, call.Int("issueId")));
                    case "SetupPackageTransfer":
                        return SetupPackageTransfer(id, session, call.Int("issueId"), call.Int("packageSize"), call.Int("partSize"), call.Text("transferMode"));
                    case "SendPackagePart":
                        return SendPackagePart(id, call.Element("info"), call.Int("partId"), Convert.FromBase64String(call.Text("content") ?? string.Empty));
                    case "GetPackagePart":
                        return GetPackagePart(id, call.Element("info"), call.Int("partId"));
                    case "ConfirmTransfer":
                        return ConfirmTransfer(id, call.Element("package"));
                    case "GetEntityOutgoingIssuesPages":
                        int count = Outgoing(session).Count();
                        // Pages are numbered from 1 and rounded up: 45 outgoing issues give (45 +
                        // 19) / 20 = 3 pages, and none give an empty list.
                        return Enumerable.Range(1, (count + PageSize - 1) / PageSize).ToList();
                    case "GetEntityOutgoingIssues":
                        return Outgoing(session).Skip((call.Int("pageID") - 1) * PageSize).Take(PageSize).Select(IssueContract).ToList();
                    case "GetIssueAttachments":
                        return GetIssueAttachments(session, call.Int("issueID"));
                    case "GetInstitutionIncomingIssues":
                        int mask = StatusValue(call.Text("statusMask"));
                        return AllIssues().Where(i => (int)i.Attribute("receiver") == session.InstitutionId && (StatusValue((string)i.Attribute("status")) & mask) != 0)
                            .Select(IssueContract).ToList();
                    case "SetIssueStatus":
                        return SetIssueStatus(session, call.Int("issueId"), call.Text("newStatus"), call.Text("statusDate"), call.Text("description"));
                    case "SendPublishedJournalInfo":
                        return SendPublishedJournalInfo(session, call.Text("email"));
                }

                throw new NotSupportedException("Operacja " + operation + " nie jest obsługiwana przez serwer zastępczy.");
            }
        }

        private Contract StartNewSession(string databaseName, string login, string password)
        {
            XElement mailbox = XElement.Load(MailboxPath);
            // A password matches only as the lowercase hex MD5 of its UTF-8 text, with no salt.
            // The database name is compared ignoring case. A wrong login, password or database all
            // give the same error.
            XElement user = mailbox.Elements("user").FirstOrDefault(u => (string)u.Attribute("login") == login && (string)u.Attribute("password") == Md5(password));
            XElement institution = user != null ? Find(mailbox, "institution", (int)user.Attribute("institution")) : null;
            if (institution == null || !string.Equals((string)institution.Attribute("database"), databaseName, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException("Nieprawidłowa nazwa użytkownika lub hasło.");
            }

            var id = Guid.NewGuid();
            sessions.Add(id, new Session { UserId = (int)user.Attribute("id"), InstitutionId = (int)institution.Attribute("id") });
            return new Contract("SPSession").Set("Id", id).Set("UserId", (int)user.Attribute("id")).Set("InstitutionId", (int)institution.Attribute("id"));
        }

        private static XElement Find(XElement mailbox, string kind, int id)
        {
            XElement found = mailbox.Elements(kind).FirstOrDefault(e => (int)e.Attribute("id") == id);
            if (found == null)
            {
                throw new KeyNotFoundException("Nie znaleziono obiektu " + kind + " o identyfikatorze " + id + ".");
            }

            return found;
        }

        /// <summary>
        /// The institutions of the session's database.
        /// </summary>
        private static IEnumerable<XElement> Institutions(XElement mailbox, Session session)
        {
            string database = (string)Find(mailbox, "institution", session.InstitutionId).Attribute("database");
            return mailbox.Elements("institution").Where(i => string.Equals((string)i.Attribute("database"), database, StringComparison.OrdinalIgnoreCase));
        }

        private static Contract InstitutionContract(XElement i)
        {
            return new Contract("Institution")
                .Set("Id", (int)i.Attribute("id"))
                .Set("Name", (string)i.Attribute("name"))
                .Set("NIP", (string)i.Attribute("nip"))
                .Set("REGON", (string)i.Attribute("regon"))
                .Set("InstitutionTypeId", (int?)i.Attribute("type") ?? 0)
                .Set("BIPUrl", (string)i.Attribute("bip"))
                .Set("InternalWebUrl", (string)i.Attribute("www"))
                .Set("Addresses", i.Elements("address").Select(a => new Contract("Address")
                    .Set("AddressType", "General")
                    .Set("StreetSymbol", (string)a.Attribute("symbol") ?? "ul")
                    .Set("StreetName", (string)a.Attribute("street"))
                    .Set("BuildingNo", (string)a.Attribute("building"))
                    .Set("FlatNo", (string)a.Attribute("flat"))
                    .Set("PostCode", (string)a.Attribute("postcode"))
                    .Set("Post", (string)a.Attribute("post"))
                    .Set("City", (string)a.Attribute("city"))
                    .Set("District", (string)a.Attribute("district"))
                    .Set("County", (string)a.Attribute("county"))
                    .Set("Voivodeship", (string)a.Attribute("voivodeship"))
                    .Set("CountryCode", (string)a.Attribute("country"))).ToList())
                .Set("Contacts", i.Elements("contact").Select(ContactContract).ToList())
                .Set("Bodies", i.Elements("body").Select(BodyContract).ToList());
        }

        private static Contract ContactContract(XElement c)
        {
            return new Contract("Contact").Set("ContactType", (string)c.Attribute("type")).Set("ContactData", (string)c.Attribute("value"));
        }

        private static Contract BodyContract(XElement b)
        {
            return new Contract("Body").Set("Id", (int)b.Attribute("id")).Set("NameForm1", (string)b.Attribute("nominative")).Set("NameForm2", (string)b.Attribute("genitive"));
        }

        private static Contract UserContract(XElement u)
        {
            var contacts = new List<Contract>();
            if (!string.IsNullOrEmpty((string)u.Attribute("email")))
            {
                contacts.Add(new Contract("Contact").Set("ContactType", "Email").Set("ContactData", (string)u.Attribute("email")));
            }

            var roles = new List<Contract>();
            if (!string.IsNullOrEmpty((string)u.Attribute("role")))
            {
                roles.Add(new Contract("Role").Set("RoleName", (string)u.Attribute("role")));
            }

            return new Contract("User")
                .Set("Id", (int)u.Attribute("id"))
                .Set("Login", (string)u.Attribute("login"))
                .Set("FirstName", (string)u.Attribute("first"))
                .Set("LastName", (string)u.Attribute("last"))
                .Set("InstitutionId", (int)u.Attribute("institution"))
                .Set("Contacts", contacts)
                .Set("Roles", roles);
        }

        private object AddBody(XElement mailbox, Session session, XElement body, int institutionId)
        {
            if (institutionId != session.InstitutionId)
            {
                throw new UnauthorizedAccessException("Organy można dodawać tylko własnej instytucji.");
            }

            // The new id is one above the largest body id in the whole file, not just in this
            // institution: with bodies 3 and 7 anywhere, the next is 8.
            int id = mailbox.Descendants("body").Select(b => (int)b.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
            Find(mailbox, "institution", institutionId).Add(new XElement("body", new XAttribute("id", id),
                new XAttribute("nominative", Call.ChildText(body, "NameForm1") ?? string.Empty),
                new XAttribute("genitive", Call.ChildText(body, "NameForm2") ?? string.Empty)));
            mailbox.Save(MailboxPath);
            return null;
        }

        /// <summary>
        /// The session's own institution takes the name, tax numbers and addresses of web pages sent.
        /// </summary>
        private object UpdateInstitutionData(XElement mailbox, Session session, XElement institution)
        {
            XElement own = Find(mailbox, "institution", session.InstitutionId);
            foreach (var pair in new[] { new[] { "Name", "name" }, new[] { "NIP", "nip" }, new[] { "REGON", "regon" }, new[] { "BIPUrl", "bip" }, new[] { "InternalWebUrl", "www" } })
            {
                string value = Call.ChildText(institution, pair[0]);
                if (value != null)
                {
                    own.SetAttributeValue(pair[1], value);
                }
            }

            mailbox.Save(MailboxPath);
            return null;
        }

        private IEnumerable<XElement> AllIssues()
        {
            string issues = Path.Combine(dataDirectory, "issues");
            if (!Directory.Exists(issues))
            {
                return new XElement[0];
            }

            return Directory.GetDirectories(issues).Select(d => Path.Combine(d, "issue.xml")).Where(File.Exists).Select(p => XElement.Load(p)).ToList();
        }

        /// <summary>
        /// The issues the institution has sent, newest first.
        /// </summary>
        private IEnumerable<XElement> Outgoing(Session session)
        {
            // Only issues that already have package.zip count as sent, so empty issues are neither
            // listed nor paged.
            return AllIssues().Where(i => (int)i.Attribute("sender") == session.InstitutionId && File.Exists(Path.Combine(IssueDirectory((int)i.Attribute("id")), "package.zip")))
                .OrderByDescending(i => (int)i.Attribute("id"));
        }

        /// <summary>
        /// An issue its sender or receiver may see.
        /// </summary>
        private XElement LoadIssue(Session session, int id)
        {
            string path = Path.Combine(IssueDirectory(id), "issue.xml");
            XElement issue = File.Exists(path) ? XElement.Load(path) : null;
            // An issue of another institution reads as not found, the same as a missing one.
            if (issue == null || ((int)issue.Attribute("sender") != session.InstitutionId && (int)issue.Attribute("receiver") != session.InstitutionId))
            {
                throw new KeyNotFoundException("Nie znaleziono sprawy o identyfikatorze " + id + ".");
            }

            return issue;
        }

        private void SaveIssue(XElement issue)
        {
            issue.Save(Path.Combine(IssueDirectory((int)issue.Attribute("id")), "issue.xml"));
        }

        private static Contract IssueContract(XElement i)
        {
            string date = (string)i.Attribute("date");
            return new Contract("Issue")
                .Set("Id", (int)i.Attribute("id"))
                .Set("IssueNumber", (string)i.Attribute("number"))
                .Set("IssueDate", string.IsNullOrEmpty(date) ? (object)null : DateTime.Parse(date))
                .Set("Status", (string)i.Attribute("status"))
                .Set("SenderId", (int)i.Attribute("sender"))
                .Set("ReceiverId", (int)i.Attribute("receiver"));
        }

        /// <summary>
        /// Sums the flags of space-separated names: "Sent Received" gives 32 + 16 = 48. A null or
        /// empty mask gives 0, so incoming queries then return nothing. An unknown name throws from
        /// the dictionary.
        /// </summary>
        private static int StatusValue(string names)
        {
            return (names ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Sum(n => Statuses[n]);
        }

        /// <summary>
        /// A new issue of the session's institution, addressed to its default receiver, waiting for
        /// its package.
        /// </summary>
        private int CreateEmptyIssue(XElement mailbox, Session session)
        {
            // Ids follow the highest issue folder: folders 1, 2 and 5 give 6. Deleting the highest
            // issue lets its id be used again.
            int id = AllIssues().Select(i => (int)i.Attribute("id")).DefaultIfEmpty(0).Max() + 1;
            Directory.CreateDirectory(IssueDirectory(id));
            SaveIssue(new XElement("issue", new XAttribute("id", id), new XAttribute("sender", session.InstitutionId),
                new XAttribute("receiver", (int)Find(mailbox, "institution", session.InstitutionId).Attribute("receiver")),
                new XAttribute("status", "Working"), new XAttribute("date", DateTime.Now.ToString("s"))));
            return id;
        }

        private object DeleteEmptyIssue(Session session, int id)
        {
            XElement issue = LoadIssue(session, id);
            if ((int)issue.Attribute("sender") != session.InstitutionId || File.Exists(Path.Combine(IssueDirectory(id), "package.zip")))
            {
                throw new InvalidOperationException("Sprawy " + id + " nie można usunąć.");
            }

            Directory.Delete(IssueDirectory(id), true);
            return null;
        }

        /// <summary>
        /// Upload: the sender's issue with no package yet. Download: the sent package of an issue of
        /// the sender or receiver. Parts are numbered from 0.
        /// </summary>
        private Contract SetupPackageTransfer(Guid sessionId, Session session, int issueId, int packageSize, int partSize, string mode)
        {
            XElement issue = LoadIssue(session, issueId);
            string package = Path.Combine(IssueDirectory(issueId), "package.zip");
            if (partSize <= 0)
            {
                throw new ArgumentException("Nieprawidłowy rozmiar części paczki.");
            }

            if (mode == "Upload")
            {
                if ((int)issue.Attribute("sender") != session.InstitutionId || File.Exists(package))
                {
                    throw new InvalidOperationException("Do sprawy " + issueId + " nie można wysłać paczki.");
                }

                if (packageSize <= 0)
                {
                    throw new ArgumentException("Paczka jest pusta.");
                }

                string parts = Path.Combine(IssueDirectory(issueId), "parts");
                if (Directory.Exists(parts))
                {
                    Directory.Delete(parts, true);
                }

                Directory.CreateDirectory(parts);
            }
            else
            {
                if (!File.Exists(package))
                {
                    throw new InvalidOperationException("Sprawa " + issueId + " nie ma paczki.");
                }

                packageSize = (int)new FileInfo(package).Length;
            }

            var id = Guid.NewGuid();
            // The part count rounds up: 1000 bytes in parts of 300 give 4 parts, the last holding
            // 100. For a download, the size comes from package.zip, not from the call.
            var transfer = new Transfer { SessionId = sessionId, IssueId = issueId, PackageSize = packageSize, PartSize = partSize, PartsCount = (packageSize + partSize - 1) / partSize, Mode = mode };
            transfers.Add(id, transfer);
            return new Contract("PackageInfo").Set("Id", id).Set("IssueId", issueId).Set("PackageSize", packageSize).Set("PartSize", partSize)
                .Set("PartsCount", transfer.PartsCount).Set("TransferMode", mode);
        }

        private Transfer FindTransfer(Guid sessionId, XElement info, string mode, out Guid id)
        {
            Transfer transfer;
            if (info == null || !Guid.TryParse(Call.ChildText(info, "Id"), out id) || !transfers.TryGetValue(id, out transfer) || transfer.SessionId != sessionId || transfer.Mode != mode)
            {
                throw new InvalidOperationException("Nie przygotowano takiego przesyłania paczki.");
            }

            return transfer;
        }

        private object SendPackagePart(Guid sessionId, XElement info, int partId, byte[] content)
        {
            Guid id;
            Transfer transfer = FindTransfer(sessionId, info, "Upload", out id);
            // Only the last part may be short: with 1000 bytes in parts of 300, part 3 must hold
            // 1000 − 900 = 100 bytes and every other part 300.
            int expected = partId == transfer.PartsCount - 1 ? transfer.PackageSize - partId * transfer.PartSize : transfer.PartSize;
            if (partId < 0 || partId >= transfer.PartsCount || content.Length != expected)
            {
                throw new ArgumentException("Nieprawidłowa część " + partId + " paczki.");
            }

            File.WriteAllBytes(Path.Combine(IssueDirectory(transfer.IssueId), "parts", partId + ".part"), content);
            return null;
        }

        private byte[] GetPackagePart(Guid sessionId, XElement info, int partId)
        {
            Guid id;
            Transfer transfer = FindTransfer(sessionId, info, "Download", out id);
            if (partId < 0 || partId >= transfer.PartsCount)
            {
                throw new ArgumentException("Nieprawidłowa część " + partId + " paczki.");
            }

            byte[] package = File.ReadAllBytes(Path.Combine(IssueDirectory(transfer.IssueId), "package.zip"));
            int offset = partId * transfer.PartSize;
            return package.Skip(offset).Take(Math.Min(transfer.PartSize, package.Length - offset)).ToArray();
        }

        /// <summary>
        /// Upload: joins the parts, checks the package holds a request (a file named Wniosek.xml),
        /// stores it with the request's attachment list and marks the issue sent. Download by the
        /// receiver: marks the issue received.
        /// </summary>
        private object ConfirmTransfer(Guid sessionId, XElement info)
        {
            Guid id;
            string mode = Call.ChildText(info, "TransferMode");
            // The mode comes from the package info the client sends back and must match the mode
            // the transfer was set up with.
            Transfer transfer = FindTransfer(sessionId, info, mode, out id);
            string directory = IssueDirectory(transfer.IssueId);
            XElement issue = XElement.Load(Path.Combine(directory, "issue.xml"));
            if (mode == "Upload")
            {
                string parts = Path.Combine(directory, "parts");
                var package = new MemoryStream();
                for (int part = 0; part < transfer.PartsCount; part++)
                {
                    string path = Path.Combine(parts, part + ".part");
                    if (!File.Exists(path))
                    {
                        throw new InvalidOperationException("Brak części " + part + " paczki.");
                    }

                    byte[] content = File.ReadAllBytes(path);
                    package.Write(content, 0, content.Length);
                }

                // The request is read before package.zip is written. A package without Wniosek.xml
                // therefore leaves the parts, the transfer and the issue's status as they were.
                XElement request = ReadRequest(package.ToArray());
                File.WriteAllBytes(Path.Combine(directory, "package.zip"), package.ToArray());
                Directory.Delete(parts, true);
                new XElement("attachments", request.Descendants().Where(e => e.Name.LocalName == "Zalacznik").Select(AttachmentOf)).Save(Path.Combine(directory, "attachments.xml"));
                issue.SetAttributeValue("status", "Sent");
                issue.SetAttributeValue("date", DateTime.Now.ToString("s"));
                // The number is built from the current year and the issue id, for issue 12
                // UPE/<year>/12.
                issue.SetAttributeValue("number", string.Format("UPE/{0}/{1}", DateTime.Now.Year, transfer.IssueId));
            }
            else if ((int)issue.Attribute("receiver") == sessions[sessionId].InstitutionId)
            {
                issue.SetAttributeValue("status", "Received");
            }

            SaveIssue(issue);
            transfers.Remove(id);
            return null;
        }

        private static XElement ReadRequest(byte[] package)
        {
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(package), ZipArchiveMode.Read))
                {
                    ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.Name == "Wniosek.xml");
                    if (entry != null)
                    {
                        using (Stream stream = entry.Open())
                        {
                            return XElement.Load(stream);
                        }
                    }
                }
            }
            catch (InvalidDataException)
            {
            }

            // Both a file that is not a zip and a zip without Wniosek.xml end here with the same
            // error.
            throw new InvalidDataException("Paczka nie zawiera wniosku (Wniosek.xml).");
        }

        /// <summary>
        /// One Zalacznik of the request: its attributes and the "key|value;" pairs of its description.
        /// </summary>
        private static XElement AttachmentOf(XElement zalacznik)
        {
            var description = new Dictionary<string, string>();
            XElement opis = zalacznik.Elements().FirstOrDefault(e => e.Name.LocalName == "OpisZalacznika");
            // A description "Tytul|Uchwala;Numer|12/2;" gives Tytul = Uchwala and Numer = 12/2. A
            // pair without "|" is skipped, and a repeated key keeps its last value.
            foreach (string pair in (opis != null ? opis.Value : string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('|');
                if (parts.Length > 1)
                {
                    description[parts[0].Trim()] = parts[1].Trim();
                }
            }

            Func<string, string> d = key => description.ContainsKey(key) ? description[key] : null;
            return new XElement("attachment",
                new XAttribute("id", d("Id") ?? string.Empty), new XAttribute("type", (string)zalacznik.Attribute("format") ?? "Other"),
                new XAttribute("kind", (string)zalacznik.Attribute("rodzaj") ?? string.Empty), new XAttribute("file", (string)zalacznik.Attribute("nazwaPliku") ?? string.Empty),
                new XAttribute("title", d("Tytul") ?? string.Empty), new XAttribute("number", d("Numer") ?? string.Empty), new XAttribute("date", d("Data") ?? string.Empty),
                new XAttribute("nominative", d("Organ") ?? string.Empty), new XAttribute("genitive", d("OrganDopelniacz") ?? string.Empty));
        }

        private List<Contract> GetIssueAttachments(Session session, int issueId)
        {
            LoadIssue(session, issueId);
            string path = Path.Combine(IssueDirectory(issueId), "attachments.xml");
            if (!File.Exists(path))
            {
                return new List<Contract>();
            }

            return XElement.Load(path).Elements("attachment").Select(a => new Contract("RequestAttachment")
                .Set("ID", (string)a.Attribute("id"))
                .Set("IssueID", issueId)
                .Set("Type", AttachmentTypes.Contains((string)a.Attribute("type")) ? (string)a.Attribute("type") : "Other")
                .Set("Kind", ActTypes.Contains((string)a.Attribute("kind")) ? (string)a.Attribute("kind") : null)
                .Set("FileName", (string)a.Attribute("file"))
                .Set("Title", (string)a.Attribute("title"))
                .Set("ActNumber", (string)a.Attribute("number"))
                .Set("ActDate", (string)a.Attribute("date"))
                .Set("LegislativeBodyNominative", (string)a.Attribute("nominative"))
                .Set("LegislativeBodyGenetive", (string)a.Attribute("genitive"))).ToList();
        }

        /// <summary>
        /// Only the receiver of an issue sets its status.
        /// </summary>
        private object SetIssueStatus(Session session, int issueId, string status, string date, string description)
        {
            XElement issue = LoadIssue(session, issueId);
            if ((int)issue.Attribute("receiver") != session.InstitutionId)
            {
                throw new UnauthorizedAccessException("Stan sprawy ustala jej odbiorca.");
            }

            // Called only to reject an unknown status name before anything is saved.
            StatusValue(status);
            issue.SetAttributeValue("status", status);
            issue.SetAttributeValue("statusDate", date);
            issue.SetAttributeValue("description", description);
            SaveIssue(issue);
            return null;
        }

        private object SendPublishedJournalInfo(Session session, string email)
        {
            string path = Path.Combine(dataDirectory, "published.xml");
            XElement published = File.Exists(path) ? XElement.Load(path) : new XElement("published");
            published.Add(new XElement("info", new XAttribute("institution", session.InstitutionId), new XAttribute("email", email ?? string.Empty),
                new XAttribute("date", DateTime.Now.ToString("s"))));
            published.Save(path);
            return null;
        }
    }
}
