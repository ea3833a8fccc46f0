using System.Linq;
using System.Xml.Linq;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	/// <summary>
	/// An attachment read from its element of the act XML: zalacznik (internal) or zalacznik-bin
	/// (binary, whose nazwa is the file name inside the package).
	/// </summary>
	public partial class LegalActXmlAttachment
	{
		internal LegalActXmlAttachment(XElement xml, LegalActMark mark) : this()
		{
			IsBinary = xml.Name.LocalName == "zalacznik-bin" || xml.Name.LocalName == "zalacznik_bin";
			IsIsland = xml.Descendants().Any(e => e.Name.LocalName == "wyspa");
			Id = Attr(xml, "id") ?? string.Empty;
			Number = Attr(xml, "nr") ?? string.Empty;
			FileName = Attr(xml, "nazwa");

			var title = xml.Elements().FirstOrDefault(e => e.Name.LocalName == "tytul");
			Title = title != null ? title.Value.Trim() : (Attr(xml, "tytul") ?? string.Empty);
			Text = IsBinary ? string.Empty : xml.Value.Trim();

			// The nearest enclosing attachment is the parent; a top-level one keeps the empty id.
			var parent = xml.Ancestors().FirstOrDefault(e => e.Name.LocalName == "zalacznik");
			if (parent != null)
				ParentId = Attr(parent, "id") ?? string.Empty;
		}

		private static string Attr(XElement e, string name)
		{
			var a = e.Attribute(name);
			return a == null ? null : a.Value;
		}
	}
}
