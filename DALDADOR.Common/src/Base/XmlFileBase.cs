/*
 * Gives XML-backed classes a settable Xml root and static lookups. Child elements can be picked by
 * an integer id held either in an "id" attribute or in an "id" child element, and named child
 * collections can be created on demand.
 */
using System.Linq;
using System.Xml.Linq;

namespace DALDADOR.Common.Base
{
	public abstract class XmlFileBase
	{
		public virtual XElement Xml { get; protected set; }

		public XmlFileBase(XElement xml)
		{
			Xml = xml;
		}

		internal XmlFileBase()
		{
		}

		protected static XElement GetElement(XElement root, string name, int id)
		{
			// Elements without an id attribute are skipped, but int.Parse throws if any attribute
			// present is not numeric.
			return root.Elements(name).Where(la => la.Attribute("id") != null && int.Parse(la.Attribute("id").Value) == id).FirstOrDefault();
		}

		protected static XElement GetElement(XElement root, int id, string name)
		{
			return root.Elements(name).Where(la => la.Element("id") != null && int.Parse(la.Element("id").Value) == id).FirstOrDefault();
		}

		protected static XElement GetCollection(XElement root, string name)
		{
			return GetCollection(root, name, false);
		}

		protected static XElement GetCollection(XElement root, string name, bool createIfAny)
		{
			XElement collection = root.Element(name);

			// A missing collection is created only when asked, and it is attached to root so
			// callers can fill it in place.
			if (createIfAny && collection == null)
			{
				collection = new XElement(name);

				root.Add(collection);
			}

			return collection;
		}
	}
}
