/*
 * Exposes the identity, document type, history and status of a wrapped LegalActMark by forwarding
 * each member to it. Derived wrappers supply Xml and choose what else to expose.
 */
using System.Xml.Linq;
using Solmeren.Common.Enumerations.LegalAct;
using DALDADOR.Common.LegalActs.LegalActSections;

namespace DALDADOR.Common.LegalActs
{
	internal abstract class LegalActMarkBase : ILegalActMarkBase
	{
		public abstract XElement Xml
		{
			get;
		}

		public LegalActDocumentType DocumentType
		{
			get { return LegalActMark.DocumentType; }
		}
		public ILegalActHistorySection History
		{
			get { return LegalActMark.History; }
		}
		public string Id
		{
			get { return LegalActMark.Id; }
		}
		public int InstitutionId
		{
			get { return LegalActMark.InstitutionId; }
		}
		public string XmlId
		{
			get { return LegalActMark.XmlId; }
		}
		/// <summary>
		/// Set once by the constructor, and every forwarding member reads from it.
		/// </summary>
		protected LegalActMark LegalActMark { get; private set; }

		internal LegalActMarkBase(LegalActMark legalActMark)
		{
			LegalActMark = legalActMark;
		}

		public LegalActStatus GetStatus()
		{
			return LegalActMark.GetStatus();
		}
	}
}
