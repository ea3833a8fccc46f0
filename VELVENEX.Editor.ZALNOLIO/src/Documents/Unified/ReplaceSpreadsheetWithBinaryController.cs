/*
 * Turns a spreadsheet island in the source act into a binary attachment taken from the amendment.
 * Validate accepts the pair only for an EXCEL island source and an amendment element that passes
 * IsBinary. Execute deletes the island's file and copies the amendment's file into the source
 * package under the name from GetNewAttachmentFullName. It then empties the element except for
 * "do-aktu", renames it to "zalacznik_bin" and sets its "nr" and "nazwa" attributes, before adding
 * a footnote and repointing any source relation.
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
    public class ReplaceSpreadsheetWithBinaryController : ReplaceAttachmentBaseController
    {
        public override bool Validate(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml)
        {
            var isSourceIsland = IsIsland(sourceDocumentAttachmentXml, IslandTypeValues.EXCEL);
            var isAmendmentAttachment = IsBinary(amendmentDocumentAttachmentXml); //załącznik binarny
            
            return isSourceIsland && isAmendmentAttachment;
        }

        public override XElement Execute(XElement sourceDocumentAttachmentXml, XElement amendmentDocumentAttachmentXml, IZipxFileController sourceDocument, IZipxFileController amendmentDocument, AmendmentUnitText amendmentUnit = null, IZipxConfiguration unifiedZipxConf = null, IZipxConfiguration amendmentZipxConf = null)
        {            
            var originIsland = sourceDocumentAttachmentXml.Elements().Where(x => x.Name.LocalName == "wyspa").FirstOrDefault();
            var originIslandName = originIsland.Attribute("nazwa").Value();
            sourceDocument.FileDelete(originIslandName, true);

            // Name and number are read here because the "wyspa" child is among the children
            // removed below, after which they could no longer be found.
            var originIslandNr = originIsland.Attribute("nr").Value();
           
            var newIslandName = amendmentDocumentAttachmentXml.Attribute("nazwa").Value();
            var newFile = GetNewAttachmentFullName(sourceDocumentAttachmentXml, amendmentDocumentAttachmentXml, unifiedZipxConf, amendmentZipxConf);

            // A binary amendment carries "nazwa" on the element itself rather than on a "wyspa"
            // child, and its file is read by that bare name, without the GetContentFilePath
            // mapping used in the island controllers.
            var newData = amendmentDocument.GetFileData(newIslandName);

            sourceDocument.Save(newFile.FileName, newData);

            // Remove all elements from source document attachment
            sourceDocumentAttachmentXml.RemoveWithout("do-aktu");

            // Zmieniam wyspę na reprezentację binarną
            sourceDocumentAttachmentXml.Name = NamespaceHelper.N("zalacznik_bin");

            // Do nowej reprezentacji binarnej dodaję nazwę wyspy i nr
            sourceDocumentAttachmentXml.AddOrUpdateAttribute("nr", originIslandNr);
            // The attribute takes the name the data was saved under, not the amendment's own name,
            // so the element and the stored file stay in step.
            sourceDocumentAttachmentXml.AddOrUpdateAttribute("nazwa", newFile.FileName);

            AddFootnote(sourceDocumentAttachmentXml, amendmentZipxConf, amendmentUnit, unifiedZipxConf);

            if (newFile.SourceRelation.IsNotNull())
            {
                newFile.SourceRelation.FileName = newFile.FileName;
                newFile.SourceRelation.RelationType = newFile.RelationType;
            }

            return sourceDocumentAttachmentXml;

        }
    }
}
