/*
 * Replaces one spreadsheet island with another by overwriting the file's contents in place.
 * Validate accepts the pair only when both elements are EXCEL islands. Execute takes over the
 * amendment's "tytul" element when it has one and adds a footnote. It then saves the amendment
 * island's data under the source island's existing file name, so neither the source "wyspa"
 * element nor its "nazwa" changes.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared;
using CommonShared.Extensions;
using VELVENEX.Editor.ZALNOLIO.Documents.Unified;
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Extensions;

namespace VELVENEX.Editor.ZALNOLIO.Documents.Unified
{
    public class ReplaceSpreadsheetWithSpreadsheetController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            var isSourceIsland = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.EXCEL);
            var isAmendmentIsland = IsIsland(amendmentDocumentAttachmentXml, IslandTypeValues.EXCEL);
            
            return isSourceIsland && isAmendmentIsland;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml, IZipxFileController sourceDocument, IZipxFileController amendmentDocument, AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {
            var originIsland = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            var amendmentIsland = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();

            var oldName = originIsland.Attribute("nazwa").Value();
            var newName = amendmentIsland.Attribute("nazwa").Value();
                        
            var amendmentTitle = amendmentDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();

            // With no "tytul" in the amendment, the source title and its attribute are left
            // untouched.
            if (amendmentTitle.IsNotNull())
            {
                sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "tytul").Remove();
                // The amendment's element already has a parent, so LINQ to XML adds a copy and the
                // amendment document keeps its own title.
                sourceDocumentAttachmentXml.Add(amendmentTitle);
                sourceDocumentAttachmentXml.AddOrUpdateAttribute("tytul", BooleanValues.False.GetDescription());
            }

            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);
            
            var data = amendmentDocument.GetFileData(newName);
            // Writing under the old name replaces the content while the island's "nazwa" still
            // matches the stored file, so no file is deleted and no relation is updated here.
            sourceDocument.Save(oldName, data);

            return sourceDocumentAttachmentXml;
        }
    }
}
