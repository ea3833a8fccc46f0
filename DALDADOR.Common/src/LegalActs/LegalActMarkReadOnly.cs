/*
 * Presents a legal act mark through read-only section interfaces by forwarding every property to
 * the LegalActMark member, with no fields of its own. The internal constructor hands the mark to
 * LegalActMarkBase, so instances can be created only inside this assembly. Xml overrides the base
 * property and returns BaseXml from that same mark.
 */
using System.Xml.Linq;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
    internal class LegalActMarkReadOnly : LegalActMarkBase, ILegalActMarkReadOnly
    {
        public LegalActAccessibility Accessibility { get { return LegalActMark.Accessibility; } }

        public ILegalActAttachmentsReadOnlySection Attachments { get { return LegalActMark.Attachments; } }

        public ILegalActBindingReadOnlySection Binding { get { return LegalActMark.Binding; } }

        public ILegalActCollectionsReadOnlySection Collections { get { return LegalActMark.Collections; } }

        public ILegalActJournalReadOnlySection Journal { get { return LegalActMark.Journal; } }

        public ILegalActKeywordsReadOnlySection Keywords { get { return LegalActMark.Keywords; } }

        public ILegalActMarkReadOnlySection Mark { get { return LegalActMark.Mark; } }

        public ILegalActRelationsReadOnlySection Relations { get { return LegalActMark.Relations; } }

        public ILegalActSessionReadOnlySection Session { get { return LegalActMark.Session; } }

        public override XElement Xml { get { return LegalActMark.BaseXml; } }

        internal LegalActMarkReadOnly(LegalActMark legalActMark)
            : base(legalActMark)
        {
        }
    }
}
