using System.Linq;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.Common;

namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
	/// <summary>
	/// Filling a LegalActXmlFile from its XML: the document itself, a copy in the NORDARIA
	/// namespace with its schema location, and the mark read from the "metryka" element.
	/// </summary>
	internal partial class LegalActXmlFile
	{
		private const string XSI_NAMESPACE = "http://www.w3.org/2001/XMLSchema-instance";
		private const string SCHEMA_LOCATION = NamespaceHelper.NORDARIA_NAMESPACE + " http://crd.gov.pl/xml/schematy/nordaria/2010/01/02/schemat.xsd";

		private void SetValues(XElement xml)
		{
			XmlDocument = xml;

			// Elements without a namespace are moved into the current NORDARIA namespace.
			var withNamespace = new XElement(xml);
			foreach (var e in withNamespace.DescendantsAndSelf().Where(x => x.Name.Namespace == XNamespace.None))
				e.Name = NamespaceHelper.N(e.Name.LocalName);
			if (withNamespace.Attribute(XNamespace.Xmlns + "xsi") == null)
				withNamespace.Add(new XAttribute(XNamespace.Xmlns + "xsi", XSI_NAMESPACE));
			withNamespace.SetAttributeValue(XName.Get("schemaLocation", XSI_NAMESPACE), SCHEMA_LOCATION);
			XmlDocumentWithNamespace = withNamespace;

			var metric = xml.Descendants().FirstOrDefault(x => x.Name.LocalName == "metryka" || x.Name.LocalName == "metryczka");
			Mark = LegalActController.CreateLegalActMark(metric);
			binaryAttachments = null;
			internalAttachments = null;
		}
	}
}
