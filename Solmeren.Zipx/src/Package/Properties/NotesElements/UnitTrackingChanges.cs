/*
 * Keeps a document's tracked changes together with its users, acceptances, author, version and
 * strategy, and turns them into XML and back. Add fills the private change list that enumeration,
 * GetReportData and GetXml read. LoadXml replaces that list and the UsersChanges and Acceptances
 * objects outright, so references taken before a load no longer show the loaded state.
 * GetReportData groups changes into versions, then tabs keyed by attachment id, then a tree of
 * units built from each change's parent chain. Only the mode is held outside the XML, on the
 * owner's Mark.
 */
namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// The tracking of changes in a package's document: whether it is on (kept in the mark), the document's author
    /// and version, who may accept changes, the users who made changes with their colours, the recorded changes
    /// by unit and the acceptances of the document. All but the mode are kept in the package part
    /// Properties\trackingchanges.xml (GetXml / LoadXml).
    /// </summary>
    public partial class UnitTrackingChanges : IEnumerable<UnitTrackingChange>
    {
        /// <summary>
        /// Built once and shared; each root name matches the child element name that GetXml writes
        /// and LoadXml looks up.
        /// </summary>
        private static readonly XmlSerializer UsersSerializer = new XmlSerializer(typeof(UsersTrackingChanges), new XmlRootAttribute("Users"));
        private static readonly XmlSerializer ChangesSerializer = new XmlSerializer(typeof(List<UnitTrackingChange>), new XmlRootAttribute("Changes"));
        private static readonly XmlSerializer AcceptancesSerializer = new XmlSerializer(typeof(List<DocumentAcceptance>), new XmlRootAttribute("Acceptances"));

        private readonly IZipxConfiguration owner;
        private List<UnitTrackingChange> changes = new List<UnitTrackingChange>();

        public UnitTrackingChanges(IZipxConfiguration owner)
        {
            this.owner = owner;
            UsersChanges = new UsersTrackingChanges();
            Acceptances = new List<DocumentAcceptance>();
        }

        public bool TrackingChangesMode
        {
            // With no Mark the mode reads as off, and the setter drops the value without an error.
            get { return owner.Mark != null && owner.Mark.TrackingChangesMode; }
            set
            {
                if (owner.Mark != null)
                {
                    owner.Mark.TrackingChangesMode = value;
                }
            }
        }

        public string Author { get; set; }

        public string VersionName { get; set; }

        public UnitTrackingChangesStrategy Strategy { get; set; }

        public UsersTrackingChanges UsersChanges { get; private set; }

        public List<DocumentAcceptance> Acceptances { get; private set; }

        public void Add(UnitTrackingChange change)
        {
            changes.Add(change);
        }

        public IEnumerator<UnitTrackingChange> GetEnumerator()
        {
            return changes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// The legend of the users' colours: one row for each user entry.
        /// </summary>
        public List<UserTrackingChangeColor> UserColors()
        {
            // One row for each entry UsersChanges enumerates, with nothing merged, and Author
            // takes the entry's ToString.
            return UsersChanges.Select(x => new UserTrackingChangeColor { Author = x.ToString(), ColorName = x.ChangeColorName }).ToList();
        }

        /// <summary>
        /// The recorded changes for the change-history report, by version, tab (main text first as recorded) and
        /// unit, the units nested as in the document. With a unit (and number) only the records in that unit are
        /// taken, from the main text or from the attachment attachmentId; with only attachmentId, that attachment's.
        /// </summary>
        public List<UnitTrackingChangeVersion> GetReportData(RedactionalUnit? unit = null, string unitNumber = null, string attachmentId = null)
        {
            var versions = new List<UnitTrackingChangeVersion>();
            // Changes with no Unit never reach the report.
            foreach (var change in changes.Where(x => x.Unit != null))
            {
                // Null and empty attachment ids both mean the main text. The filter applies only
                // when a unit or an attachment is asked for: unit set with attachmentId null keeps
                // only main-text changes, and no arguments keeps every change.
                if ((unit.HasValue || !string.IsNullOrEmpty(attachmentId)) && (change.AttachmentId ?? string.Empty) != (attachmentId ?? string.Empty))
                    continue;
                // A change matches when its own unit or any enclosing unit has the asked type and,
                // if unitNumber is given, that number, so asking for an article also returns
                // changes recorded in its points.
                if (unit.HasValue && !Chain(change.Unit).Any(x => x.Unit == unit.Value && (unitNumber == null || x.UnitNumber == unitNumber)))
                    continue;

                // Versions keep the order in which their first change is met. Acceptances are
                // copied once, when the version is created, so a version that has acceptances but
                // no changes does not appear.
                var version = versions.FirstOrDefault(x => x.VersionName == change.VersionName);
                if (version == null)
                {
                    version = new UnitTrackingChangeVersion(change.VersionName);
                    version.DocumentAcceptances.AddRange(Acceptances.Where(x => x.VersionName == change.VersionName));
                    versions.Add(version);
                }

                // Tabs, like versions, are ordered by first appearance.
                var tab = version.FirstOrDefault(x => (x.AttachmentId ?? string.Empty) == (change.AttachmentId ?? string.Empty));
                if (tab == null)
                {
                    tab = new UnitTrackingChangeTabInfo(change.AttachmentId);
                    version.Add(tab);
                }

                // Walks the chain outermost first, going one level deeper each step and reusing a
                // node with the same unit and number or creating it. For a chain of article 5 then
                // point 2, the change lands in point 2's node under article 5's node.
                List<UnitTrackingChangeUnitInfo> level = tab;
                UnitTrackingChangeUnitInfo info = null;
                foreach (var u in Chain(change.Unit))
                {
                    info = level.FirstOrDefault(x => x.Unit == u.Unit && x.UnitNumber == u.UnitNumber);
                    if (info == null)
                    {
                        info = new UnitTrackingChangeUnitInfo(u);
                        level.Add(info);
                    }
                    level = info;
                }
                // info is the innermost node here and is never null, because the chain holds at
                // least the change's own non-null unit.
                info.Changes.Add(change);
            }
            return versions;
        }

        /// <summary>
        /// The unit with the units it lies in, outermost first.
        /// </summary>
        private static List<UnitTrackingChangeRedactionalUnit> Chain(UnitTrackingChangeRedactionalUnit unit)
        {
            var chain = new List<UnitTrackingChangeRedactionalUnit>();
            for (var u = unit; u != null; u = u.Parent)
            {
                // Inserting at the front reverses the walk up Parent, which puts the outermost
                // unit first.
                chain.Insert(0, u);
            }
            return chain;
        }

        public XElement GetXml()
        {
            // Null Author or VersionName are written as empty strings, so after a load they come
            // back empty and not null.
            return new XElement("UnitTrackingChanges",
                new XAttribute("Author", Author ?? string.Empty),
                new XAttribute("VersionName", VersionName ?? string.Empty),
                new XAttribute("Strategy", Strategy),
                Serialize(UsersSerializer, UsersChanges),
                Serialize(ChangesSerializer, changes),
                Serialize(AcceptancesSerializer, Acceptances));
        }

        public void LoadXml(XElement xml)
        {
            Author = (string)xml.Attribute("Author");
            VersionName = (string)xml.Attribute("VersionName");
            UnitTrackingChangesStrategy strategy;
            // A missing or unrecognised Strategy falls back to AllUsers.
            Strategy = Enum.TryParse((string)xml.Attribute("Strategy"), out strategy) ? strategy : UnitTrackingChangesStrategy.AllUsers;
            // Missing elements give fresh empty collections, so these are never null after a load.
            UsersChanges = Deserialize<UsersTrackingChanges>(UsersSerializer, xml.Element("Users")) ?? new UsersTrackingChanges();
            changes = Deserialize<List<UnitTrackingChange>>(ChangesSerializer, xml.Element("Changes")) ?? new List<UnitTrackingChange>();
            Acceptances = Deserialize<List<DocumentAcceptance>>(AcceptancesSerializer, xml.Element("Acceptances")) ?? new List<DocumentAcceptance>();
        }

        private static XElement Serialize(XmlSerializer serializer, object value)
        {
            // The writer is disposed before Root is read, which flushes the serialized element
            // into the document.
            var document = new XDocument();
            using (var writer = document.CreateWriter())
            {
                serializer.Serialize(writer, value);
            }
            return document.Root;
        }

        private static T Deserialize<T>(XmlSerializer serializer, XElement xml) where T : class
        {
            // A missing element gives null, which lets LoadXml supply its own default with ??.
            if (xml == null)
                return null;
            using (var reader = xml.CreateReader())
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
