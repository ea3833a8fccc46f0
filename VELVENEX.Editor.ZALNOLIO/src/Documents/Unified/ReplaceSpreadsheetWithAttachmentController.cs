/*
 * Handles a replacement in which a spreadsheet island in the source act is replaced by an ordinary
 * attachment from the amendment. Validate accepts the pair only when the source element is an
 * EXCEL island and the amendment element passes IsAttachment. Execute first deletes the island's
 * file from the source package and keeps the island's "nr" on the attachment element. It then
 * swaps every child except "do-aktu" for the amendment's children, adds a footnote and repoints
 * any source relation at the new file name.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using VELVENEX.Editor.ZALNOLIO.Documents.Unified;
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceSpreadsheetWithAttachmentController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            var isSourceIsland = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.EXCEL);
            var isAmendmentAttachment = IsAttachment(amendmentDocumentAttachmentXml);
            
            return isSourceIsland && isAmendmentAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml, IZipxFileController sourceDocument, IZipxFileController amendmentDocument, AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            // Attributes of this child are read without a null check, so a source element with no
            // "wyspa" child makes the next line throw NullReferenceException.
            var sourceIsland = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            sourceDocument.FileDelete(sourceIsland.Attribute("nazwa").Value(), true);

            var islandNumber = sourceIsland.Attribute("nr").Value();

            // The number is copied only when the island has one and it differs. For example,
            // island nr "3" on an attachment with nr "2" leaves the attachment with nr "3", while
            // an empty island number keeps the existing attribute.
            if (islandNumber.IsNotNullOrEmpty() && sourceDocumentAttachmentXml.Attribute("nr").Value() != islandNumber)
            {
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("nr", islandNumber);
            }

            //Remove all elements from source document attachment
            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");
            //Add all elements from amendment attachment
            sourceDocumentAttachmentXml.Add(amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName != "do-aktu"));

            // Runs after the children were replaced, so whatever it adds to the element is not
            // wiped by the RemoveWithout step.
            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);
            var newFile = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml, unifiedZipxConf, amendmentZipxConf);

            if (newFile.SourceRelation.IsNotNull())
            {
                newFile.SourceRelation.FileName = newFile.FileName;
                newFile.SourceRelation.RelationType = newFile.RelationType;
            }

            return sourceDocumentAttachmentXml;

        }
    }
}
