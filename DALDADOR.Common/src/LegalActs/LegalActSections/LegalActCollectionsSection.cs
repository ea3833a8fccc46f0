/*
 * Keeps the collections section of a legal act as XML plus a parsed read-only list of id/name
 * pairs. Add and Remove edit the section XML and then reload the list so it matches. The
 * change-reporting overrides turn the original and edited XML into added, removed and renamed
 * collection entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using DALDADOR.Common.LegalActs.Model;
using Solmeren.Common;
using Solmeren.Common.Enumerations.LegalAct;

namespace DALDADOR.Common.LegalActs.LegalActSections
{
	public class LegalActCollectionsSection : LegalActSectionBase<LegalActCollectionsSection>, ILegalActCollectionsSection
	{
		public ReadOnlyCollection<LegalActSectionCollection> Collections { get; private set; }

		internal LegalActCollectionsSection(LegalActMark legalActMark)
			: base(legalActMark, LegalActSection.Collections)
		{
		}

		/// <summary>
		/// If the section is missing or the id is unknown, nothing changes, but Load still runs and
		/// rebuilds Collections.
		/// </summary>
		public void Remove(int collectionId)
		{
			if (Xml != null)
			{
				XElement xml = GetElement(Xml, "collection", collectionId);
				if (xml != null)
				{
					xml.Remove();
				}
			}

			this.Load();
		}

		public void Add(int id, string name)
		{
			// Creating the element on first use makes a section that was absent originally report
			// as new.
			if (Xml == null)
			{
				Xml = new XElement(LegalActSection.Collections.GetElementName());
			}

			// A duplicate id returns early and keeps the old name, so Add cannot rename. int.Parse
			// throws if an existing id attribute is not numeric.
			XElement collection = Xml.Elements("collection").Where(x => x.Attribute("id") != null && int.Parse(x.Attribute("id").Value) == id).FirstOrDefault();
			if (collection != null)
			{
				return;
			}

			collection = new XElement("collection", name);
			collection.Add(new XAttribute("id", id));

			Xml.Add(collection);

			this.Load();
		}

		protected override void Parse()
		{
			Collections = GetCollections(Xml).ToList().AsReadOnly();
		}

		protected override void SetDefault()
		{
			Collections = new List<LegalActSectionCollection>().AsReadOnly();
		}

		protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
		{
			List<LegalActSectionCollection> current = GetCollections(currentXml).ToList();

			List<LegalActSectionCollection> changer = GetCollections(changerXml).ToList();

			List<LegalActMarkModification> modifications = new List<LegalActMarkModification>();

			//Проверем совмещения
			for (int i = 0; current.Count > i;)
			{
				if (changer.Contains(current[i]))
				{
					LegalActSectionCollection homonim = changer.Where(c => c.Id == current[i].Id).FirstOrDefault();

					// A pair with different names becomes one rename; for example, id 3 named A
					// before and B after gives (A, B).
					if (current[i].Name != homonim.Name)
					{
						LegalActMarkModification modification = new LegalActMarkModification(Section, "collection", current[i].Name, homonim.Name);
						modifications.Add(modification);
					}

					//Удаляем совпавшие
					changer.Remove(homonim);
					current.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}

			//те что остались в текущей коллекции - удалены
			foreach (LegalActSectionCollection item in current)
			{
				LegalActMarkModification modification = new LegalActMarkModification(Section, "collection", item.Name, string.Empty);
				modifications.Add(modification);
			}
			//новые
			foreach (LegalActSectionCollection item in changer)
			{
				LegalActMarkModification modification = new LegalActMarkModification(Section, "collection", string.Empty, item.Name);
				modifications.Add(modification);
			}

			return modifications;
		}

		protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
		{
			foreach (LegalActSectionCollection item in GetCollections(xml))
			{
				yield return new LegalActMarkModification(Section, "collection", item.Name, string.Empty);
			}
		}

		protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
		{
			foreach (LegalActSectionCollection item in GetCollections(xml))
			{
				yield return new LegalActMarkModification(Section, "collection", string.Empty, item.Name);
			}
		}

		private IEnumerable<LegalActSectionCollection> GetCollections(XElement xml)
		{
			foreach (XElement element in xml.Elements("collection"))
			{
				// Elements with no id attribute, or whose id ToInt turns into null, are left out.
				int? id = element.Attribute("id") == null ? null as int? : element.Attribute("id").Value.ToInt();
				if (id != null)
				{
					yield return new LegalActSectionCollection((int)id, element.Value);
				}
			}
		}
	}
}
