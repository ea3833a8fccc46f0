/*
 * Wraps one legal-act XML document. Header attributes are read straight from the raw element, and
 * nine sections are each created lazily on first access with a back reference to this mark.
 * Reading Xml writes every section created so far, plus history, back into the raw element before
 * returning it, while BaseXml returns the raw element without that step. Static Load and Create
 * methods build a mark and hand it out behind a read-only or editable wrapper. GetStatus derives
 * the act's status from the is-project flag and the mark, binding, relations and journal sections.
 */
namespace DALDADOR.Common.LegalActs
{
    using Solmeren.Common;
    using Solmeren.Common.Enumerations.LegalAct;
	using DALDADOR.Common.Base;
	using DALDADOR.Common.LegalActs.LegalActSections;
	using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;

    public class LegalActMark : XmlFileBase
    {
        /// <summary>
        /// Name used whenever no user name is given, both by the constructor and by UserName.
        /// </summary>
        public const string SYSTEM_USER_NAME = "System";

        /// <summary>
        /// Section caches; each stays null until its property is first read, and a null one is left
        /// out when Xml rebuilds the document.
        /// </summary>
        private LegalActMarkSection markSection;
        private LegalActSessionSection sessionSection;
        private LegalActBindingSection bindingSection;
        private LegalActJournalSection journalSection;
        private LegalActRelationsSection relationsSection;
        private LegalActCollectionsSection collectionsSection;
        private LegalActAttachmentsSection attachmentsSection;
        private LegalActKeywordsSection keyworsSection;
        private LegalActHistorySection historySection;

        private string userName;
        public string UserName { get { return String.IsNullOrEmpty(userName) ? SYSTEM_USER_NAME : userName; } }

        public int InstitutionId
        {
            get
            {
                try
                {
                    // A missing attribute or a non-integer value is swallowed and reported as -1,
                    // which getValidTo compares against relation institution ids.
                    return Int32.Parse(BaseXml.Attribute("institution-id").Value);
                }
                catch
                {
                }

                return -1;
            }
        }

        public string Id
        {
            get
            {
                try
                {
                    // A missing attribute gives null instead of an exception.
                    return BaseXml.Attribute("id").Value;
                }
                catch
                {
                }

                return null;
            }
        }

        public string XmlId
        {
            get
            {
                try
                {
                    return BaseXml.Attribute("xml-id").Value;
                }
                catch
                {
                }

                return null;
            }
        }

        public LegalActDocumentType DocumentType
        {
            get
            {
                try
                {
                    // Only the exact text "Projekt" maps to Projekt and any other present value
                    // becomes Akt_prawny; a missing attribute or an error falls through to
                    // Projekt.
                    if ((BaseXml.Attribute("document-type") != null) && (BaseXml.Attribute("document-type").Value != null))
                    {
                        return BaseXml.Attribute("document-type").Value == LegalActDocumentType.Projekt.ToString() ? LegalActDocumentType.Projekt : LegalActDocumentType.Akt_prawny;
                    }
                }
                catch
                {
                }

                return LegalActDocumentType.Projekt;
            }
        }

        public LegalActAccessibility Accessibility
        {
            get
            {
                try
                {
                    if (BaseXml.HasAttribute("accessibility"))
                    {
                        // Parsing ignores case; a missing or unparsable value yields Public.
                        return (LegalActAccessibility)Enum.Parse(typeof(LegalActAccessibility), BaseXml.Attribute("accessibility").Value(), true);
                    }

                    return LegalActAccessibility.Public;
                }
                catch
                {
                }

                return LegalActAccessibility.Public;
            }
            set
            {
                // The old attribute is removed first because XElement.Add throws when an attribute
                // with the same name already exists.
                BaseXml.RemoveAttribute("accessibility");
                BaseXml.Add(new XAttribute("accessibility", value.ToString()));
            }
        }

        public LegalActSessionSection Session
        {
            get
            {
                if (sessionSection == null)
                {
                    // One instance is cached per mark, so changes made through it last until Xml
                    // writes it back.
                    sessionSection = new LegalActSessionSection(this);
                }

                return sessionSection;
            }
        }

        public LegalActMarkSection Mark
        {
            get
            {
                if (markSection == null)
                {
                    markSection = new LegalActMarkSection(this);
                }

                return markSection;
            }
        }

        public LegalActBindingSection Binding
        {
            get
            {
                if (bindingSection == null)
                {
                    bindingSection = new LegalActBindingSection(this);
                }

                return bindingSection;
            }
        }

        public LegalActJournalSection Journal
        {
            get
            {
                if (journalSection == null)
                {
                    journalSection = new LegalActJournalSection(this);
                }

                return journalSection;
            }
        }

        public LegalActRelationsSection Relations
        {
            get
            {
                if (relationsSection == null)
                {
                    relationsSection = new LegalActRelationsSection(this);
                }

                return relationsSection;
            }
        }

        public LegalActAttachmentsSection Attachments
        {
            get
            {
                if (attachmentsSection == null)
                {
                    attachmentsSection = new LegalActAttachmentsSection(this);
                }

                return attachmentsSection;
            }
        }

        public LegalActCollectionsSection Collections
        {
            get
            {
                if (collectionsSection == null)
                {
                    collectionsSection = new LegalActCollectionsSection(this);
                }

                return collectionsSection;
            }
        }

        public LegalActKeywordsSection Keywords
        {
            get
            {
                if (keyworsSection == null)
                {
                    keyworsSection = new LegalActKeywordsSection(this);
                }

                return keyworsSection;
            }
        }

        public LegalActHistorySection History
        {
            get
            {
                if (historySection == null)
                {
                    historySection = new LegalActHistorySection(this);
                }

                return historySection;
            }
        }

        public override XElement Xml
        {
			get
			{
				// Every read rewrites the created sections and history into base.Xml in place, so
				// the returned element is the same object that BaseXml exposes.
				return GetXml(base.Xml);
			}
			protected set
            {
				base.Xml = value;
            }
        }

        /// <summary>
        /// Raw element without the section rewrite; the header getters use it so that reading them
        /// does not trigger GetXml.
        /// </summary>
        internal XElement BaseXml
        {
            get
            {
                return base.Xml;
            }
        }

        #region Konstruktory

        /// <summary>
        /// Shared by the other constructors; a null or empty user name becomes System.
        /// </summary>
        private LegalActMark(string userName)
        {
            if (String.IsNullOrEmpty(userName))
            {
                this.userName = SYSTEM_USER_NAME;
            }
            else
            {
                this.userName = userName;
            }
        }

        private LegalActMark(XElement xml, string userName)
            : this(userName)
        {
            Xml = xml;
        }

        public LegalActMark(string id, int institutionId, string xmlId, LegalActDocumentType documentType, bool isProject, LegalActAccessibility accessibility, string userName)
            : this(userName)
        {
            generateXml(id, institutionId, xmlId, documentType, isProject, accessibility);
        }

        #endregion

        #region Metody statyczne

        public static ILegalActMarkReadOnly Load(string path)
        {
            // create returns null for a missing file or a failing constructor, and that null is
            // passed on to the wrapper as it is.
            var mark = create(path, null);
            return new LegalActMarkReadOnly(mark);
        }

        public static ILegalActMarkEditable Load(string path, string userName)
        {
            var mark = create(path, userName);
            return new LegalActMarkEditable(mark);
        }

        public static ILegalActMarkReadOnly Load(XElement xml)
        {
            var mark = create(xml, null);
            return new LegalActMarkReadOnly(mark);
        }

        public static ILegalActMarkEditable Load(XElement xml, string userName)
        {
            var mark = create(xml, userName);
            return new LegalActMarkEditable(mark);
        }

        public static ILegalActMarkEditable Create(string id, int institutionId, string xmlId, LegalActDocumentType documentType, bool isProject, LegalActAccessibility accessibility, string userName)
        {
            var mark = new LegalActMark(id, institutionId, xmlId, documentType, isProject, accessibility, userName);
            return new LegalActMarkEditable(mark);
        }

        public static ILegalActMarkEditable Create(int institutionId, string xmlId, LegalActDocumentType documentType, bool isProject, LegalActAccessibility accessibility, string userName)
        {
            // A new random GUID string becomes the mark id.
            var id = Guid.NewGuid().ToString();
            return Create(id, institutionId, xmlId, documentType, isProject, accessibility, userName);
        }

        public static ILegalActMarkEditable Create(int institutionId, LegalActDocumentType documentType, bool isProject, LegalActAccessibility accessibility, string userName)
        {
            var id = Guid.NewGuid().ToString();
            // This overload writes an empty xml-id.
            return Create(id, institutionId, String.Empty, documentType, isProject, accessibility, userName);
        }

        private static LegalActMark create(string path, string userName)
        {
            if (!File.Exists(path))
            {
                return null;
            }

            // XElement.Load runs outside the try block of the XElement overload, so malformed XML
            // throws to the caller instead of being logged.
            var xml = XElement.Load(path);
            return create(xml, userName);
        }

        private static LegalActMark create(XElement xml, string userName)
        {
            try
            {
                return new LegalActMark(xml, userName);
            }
            catch (Exception e)
            {
                // Constructor failures are logged at Error level and turned into a null result.
                SolmerenLogger.Log(ErrorLevels.Error, e);
            }

            return null;
        }

        #endregion

        //  Metody

        public LegalActStatus GetStatus()
        {
            // Check order decides the result: an is-project flag of true, then a Project mark
            // status, wins before any dates are looked at. Reading Xml here also runs the section
            // rewrite.
            var isProject = Xml.Attribute("is-project").Value();
            if (!String.IsNullOrEmpty(isProject) && isProject.ToBool())
            {
                return LegalActStatus.Project;
            }

            if (!(Mark.IsEmpty) && (Mark.Status != null))
            {
                if (Mark.Status.Value == LegalActStatus.Project)
                {
                    return LegalActStatus.Project;
                }
            }

            // The end of validity comes from an invalidating relation when one exists, and
            // otherwise from the binding end date.
            var validTo = getValidTo();

            if (!(Binding.IsEmpty))
            {
                if (Binding.From != null && validTo != null)
                {
                    // Both bounds are strict: with From yesterday and validTo tomorrow the act is
                    // Valid, but once now reaches either bound it is NotValid.
                    if (Binding.From.Value < DateTime.Now && DateTime.Now < validTo)
                    {
                        return LegalActStatus.Valid;
                    }
                    return LegalActStatus.NotValid;
                }
                else if (Binding.From != null)
                {
                    // A binding that started in the past with no end date is Valid; a future start
                    // defers to the journal.
                    if (Binding.From.Value < DateTime.Now)
                    {
                        return LegalActStatus.Valid;
                    }
                    else if (!(Journal.IsEmpty))
                    {
                        // With a future start and a journal that is neither Pending nor Published,
                        // no branch returns and the method ends with None.
                        if (Journal.Status == OfficialJournalPublishStatus.Pending && Journal.Status != null)
                        {
                            return LegalActStatus.Awaiting;
                        }

                        if (Journal.Status == OfficialJournalPublishStatus.Published && Journal.Status != null)
                        {
                            return LegalActStatus.Published;
                        }
                    }
                    else
                    {
                        return LegalActStatus.NotValid;
                    }
                }
                else if (validTo != null && validTo.Value < DateTime.Now)
                {
                    return LegalActStatus.NotValid;
                }
                else
                {
                    return LegalActStatus.NotValid;
                }
            }
            else if (!(Journal.IsEmpty))
            {
                if (Journal.Status == OfficialJournalPublishStatus.Pending && Journal.Status != null)
                {
                    return LegalActStatus.Awaiting;
                }
            }
            else
            {
                return LegalActStatus.None;
            }

            return LegalActStatus.None;
        }

        //  Metody prywatne

        private XElement GetXml(XElement xml)
        {
			// Each created section replaces its own element, and replaced elements are appended at
			// the end, so section order in the output follows these calls.
			SetSectionXml(xml, markSection);
			SetSectionXml(xml, sessionSection);
			SetSectionXml(xml, bindingSection);
			SetSectionXml(xml, journalSection);
			SetSectionXml(xml, relationsSection);
			SetSectionXml(xml, collectionsSection);
			SetSectionXml(xml, attachmentsSection);
			SetSectionXml(xml, keyworsSection);
			// History is handled apart because reading History creates the section, so its element
			// is always rewritten even if it was never touched.
			GetHistory(xml);

			return xml;
		}

		private void GetHistory(XElement xml)
		{
			// Only the first element with the section's name is removed before the new one is
			// added.
			if (xml.Element(History.Section.GetElementName()) != null)
			{
				xml.Element(History.Section.GetElementName()).Remove();
			}
			xml.Add(History.GetXml());
		}

		private void SetSectionXml<T>(XElement xml, LegalActSectionBase<T> section) where T : LegalActSectionBase<T>
		{
			// A section never accessed is null, and its original element stays unchanged.
			if (section != null)
			{
				if (xml.Element(section.Section.GetElementName()) != null)
				{
					xml.Element(section.Section.GetElementName()).Remove();
				}
				xml.Add(section.Xml);
			}
		}

        private void generateXml(string id, int institutionId, string xmlId, LegalActDocumentType documentType, bool isProject, LegalActAccessibility accessibility)
        {

            // Starts a fresh root at version 1; is-project is written as the XML form of the bool,
            // true or false, which GetStatus reads back.
            Xml = new XElement("legal-act");
            Xml.Add(new XAttribute("version", 1));
            Xml.Add(new XAttribute("institution-id", institutionId));
            Xml.Add(new XAttribute("id", id));
            Xml.Add(new XAttribute("xml-id", xmlId));
            Xml.Add(new XAttribute("document-type", documentType.ToString()));
            Xml.Add(new XAttribute("is-project", isProject));
            Xml.Add(new XAttribute("accessibility", accessibility.ToString()));
        }

        private DateTime? getValidTo()
        {
            // The first slave relation that is invalidating and belongs to the same institution
            // wins, and relations with no institution id are skipped. Such a relation's ValidFrom
            // becomes the end of validity even when Binding.To is later.
            foreach (var rel in Relations.Slaves)
            {
                if (rel.Type.IsInvalidating())
                {
                    if (rel.LegalActInstitutionId != null && rel.LegalActInstitutionId == this.InstitutionId)
                    {
                        return rel.ValidFrom;
                    }
                }
            }

            return Binding.To;
        }
    }
}
