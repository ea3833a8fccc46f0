/*
 * When the first section in the supplied collection is landscape, makes sure the document XML
 * opens its "tytul" element with a "podzial-strony" element whose "orientacja" attribute holds the
 * landscape value. The section collection is given at construction, and only its first entry is
 * read. GetRepairedXml edits the passed element in place and returns that same instance. When
 * there is no direct "tytul" child, a new "tytul" wrapping the page break is created. It is placed
 * after a leading "do-aktu" element, or otherwise as the first child.
 */
using System;
using System.Xml.Linq;
using Solmeren.Zipx.Package.RootElements.Common;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common.LegalActXml;
using CommonShared;
using CommonShared.Enumerations;

namespace VELVENEX.Editor.Core.DocumentModel.XmlRepairControllers
{
    /// <summary>
    /// Reperuje XML pod kątem brakującego podziału strony dla tytułu załącznika.
    /// </summary>
    internal class AddAttachmentLandscapePageBreakController : BaseXmlRepairController
    {
        #region Properties
        public SectionCollection Sections { get; private set; }
        #endregion Properties

        #region Constructors
        public AddAttachmentLandscapePageBreakController(Action<string, object[]> onXmlGenerateProgressChanged,
            SectionCollection sections)
            : base(onXmlGenerateProgressChanged)
        {
            Sections = sections;
        }
        #endregion Constructors

        #region Implementations of BaseXmlRepairController
        /// <summary>
        /// Dodaje do xml-a dokumentu podział strony jeżeli dotyczy.
        /// </summary>
        /// <param name="xml"></param>
        /// <param name="progressText"></param>
        /// <returns></returns>
        public override XElement GetRepairedXml(XElement xml, string progressText = null)
        {
            SetProgressText("Ustawianie podziałów sekcji", progressText);
            // Nothing changes for a null or empty collection or for a portrait first section; only
            // section 0 decides, whatever later sections hold.
            if (Sections != null && Sections.Count > 0 && Sections[0].Page.Landscape)
            {
                var attachmentTitleElement = xml.Element(N("tytul"));
                if (attachmentTitleElement != null)
                {
                    // An existing page break is left untouched, so running the repair twice does
                    // not add a second one.
                    if (attachmentTitleElement.Element(N("podzial-strony")) == null)
                    {
                        attachmentTitleElement.AddFirst(new XElement(N("podzial-strony"),
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("orientacja", OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape))));
                    }
                }
                else
                {
                    // FirstNode may be text or a comment, in which case the cast yields null and
                    // the new title is added as the first child.
                    var legalActStartElement = xml.FirstNode as XElement;
                    bool isMagnaCarta = legalActStartElement != null && legalActStartElement.Name.LocalName == "do-aktu";
                    var attachmentPageBreak = new XElement(
                        N("tytul"),
                        new XAttribute("id", string.Empty.GenerateId()),
                        new XElement(
                            N("podzial-strony"),
                            new XAttribute("id", string.Empty.GenerateId()),
                            new XAttribute("orientacja", OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape))));
                    if (isMagnaCarta)
                    {
                        legalActStartElement.AddAfterSelf(attachmentPageBreak);
                    }
                    else
                    {
                        xml.AddFirst(attachmentPageBreak);
                    }
                }
            }

            return xml;
        }
        #endregion Implementations of BaseXmlRepairController
    }
}
