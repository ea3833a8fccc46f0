/*
 * Adds the editable surface of a LegalActMark to the base wrapper: a settable Accessibility and
 * every section object, each read straight from the wrapped mark. This class holds no state of its
 * own beyond that mark.
 */
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
	internal class LegalActMarkEditable : LegalActMarkBase, ILegalActMarkEditable
	{
		public LegalActAccessibility Accessibility
		{
			get { return base.LegalActMark.Accessibility; }
			// The setter writes through to the wrapped mark, so other wrappers over the same mark
			// see the new value.
			set { base.LegalActMark.Accessibility = value; }
		}
		public ILegalActAttachmentsSection Attachments
		{
			get { return base.LegalActMark.Attachments; }
		}
		public ILegalActBindingSection Binding
		{
			get { return base.LegalActMark.Binding; }
		}
		public ILegalActCollectionsSection Collections
		{
			get { return base.LegalActMark.Collections; }
		}
		public ILegalActJournalSection Journal
		{
			get { return base.LegalActMark.Journal; }
		}
		public ILegalActKeywordsSection Keywords
		{
			get { return base.LegalActMark.Keywords; }
		}
		public ILegalActMarkSection Mark
		{
			get { return base.LegalActMark.Mark; }
		}
		public ILegalActRelationsSection Relations
		{
			get { return base.LegalActMark.Relations; }
		}
		public ILegalActSessionSection Session
		{
			get { return base.LegalActMark.Session; }
		}
		public override System.Xml.Linq.XElement Xml
		{
			get { return base.LegalActMark.Xml; }
		}

		internal LegalActMarkEditable(LegalActMark legalActMark)
			: base(legalActMark)
		{
		}
	}
}
