/*
 * Builds the top-level XML element for the whole HTML body and starts processing of its children.
 * Only for NORDARIA2010 does it create the root element with its metadata attributes and store it
 * in Data.Document, which XmlGenerator later returns and post-processes.
 */
using System.Xml.Linq;
using Solmeren.Common.LegalActXml;
using System;
using System.Text;

namespace VELVENEX.Project.Xml.DocumentElements.BlockLevelElements
{
    using System.Reflection;
    using Solmeren.CommonClasses;
    using VELVENEX.Project.Xml;

    internal class RootDocumentElement : DocumentElement
    {
        public RootDocumentElement(EditData data) : base(data.Body, data)
        {
            // Underscores become hyphens, so a body element name such as a_b yields the XML name
            // a-b.
            ElementName = ElementName.Replace("_", "-");
        }

        public override DocumentElement Execute()
        {
            // The root element with document metadata is created only for NORDARIA2010. Otherwise
            // Data.Document is not set here.
            if (Data.SchemaVersion == SchemaVersion.NORDARIA2010)
            {
                // The id is a random 25-character lower-case string; uchylony and widoczny are
                // fixed at false and true, zablokowany follows IsFrozen, and the ds prefix is
                // declared for XML signatures.
                Element = new XElement(N(ElementName),
                                   new XAttribute("id", string.Empty.GetRandomString(25, StringCase.Lower, true, null, 5)),
                                   new XAttribute("uchylony", AttributeValues.ToBooleanValueDescription(false)),
                                   new XAttribute("status", Data.Status.GetDescription()),
                                   new XAttribute("zablokowany", AttributeValues.ToBooleanValueDescription(Data.IsFrozen)),
                                   new XAttribute("widoczny", AttributeValues.ToBooleanValueDescription(true)),
                                   new XAttribute(XNamespace.Xmlns + "ds", @"http://www.w3.org/2000/09/xmldsig#"),
                                   new XComment("ProgId: VELVENEX " + AssemblyInformation.GetAssemblyVersion(Assembly.GetExecutingAssembly())));

                Data.Document = Element;
            }
            // Children are processed for both schema versions, even when no root element was
            // created here.
            ExecuteElements();
            return this;
        }
    }
}
