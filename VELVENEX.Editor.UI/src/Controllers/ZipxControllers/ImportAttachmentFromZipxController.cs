/*
 * Copies attachments that the user picks from another .zipx package into a saved destination
 * package. ImportAttachmentFromZipx asks for the source file, reads its relation list, leaves out
 * scans and inline attachments, and lets the user choose from the rest in a dialog. For each
 * chosen item, a relation is added to the destination and its file is copied. Word-type content is
 * first loaded into a rich-edit server, so footnotes and inline attachments referenced by its
 * hyperlinks come along and those links are renamed. The source package stays open for the whole
 * import, and the destination is opened once.
 */
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using DevExpress.XtraRichEdit;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.UI.Forms;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX.Editor.UI.Controllers.ZipxControllers
{
    internal partial class ImportAttachmentFromZipxController : IDisposable
    {
        public void Dispose()
        {
        }

        /// <summary>
        /// fileName is the destination package path; it must already exist on disk, or an exception
        /// is thrown before any dialog appears.
        /// </summary>
        public bool ImportAttachmentFromZipx(string fileName)
        {
            if (fileName.FileExists())
            {
                string sourceZipxFilePath = null;
                using (GetOpenDialogZipxFilePathController controller = new GetOpenDialogZipxFilePathController())
                {
                    sourceZipxFilePath = controller.GetOpenDialogZipxFilePath("Importuj załączniki ze wskazanego pliku ZIPX");
                }
                // When no existing source file was chosen, nothing is imported and the method
                // returns false.
                if (sourceZipxFilePath.FileExists())
                {
                    using (IZipxFileController sourceZipxFileController = ZipxFileController.Open(sourceZipxFilePath))
                    {
                        InternalRelations sourceRelations = sourceZipxFileController.GetConfigFile<InternalRelations>();
                        if (sourceRelations.IsNotNull())
                        {
                            // Inline attachments are left out of the list because they are copied
                            // together with the content that links to them; scans are not offered
                            // at all.
                            var validRelations = sourceRelations.Where(x => x.RelationType != InternalRelationType.Scan && x.RelationType != InternalRelationType.InlineAttachment);
                            if (validRelations.Count() == 0)
                            {
                                throw new Exception($"Nie znaleziono żadnych załączników w tym dokumencie!");
                            }

                            var selectedRelations = GetSelectedRelations(validRelations);
                            // A cancelled selection dialog gives null, which
                            // ImportSelectedRelations treats as nothing to import, returning
                            // false.
                            return ImportSelectedRelations(selectedRelations, sourceZipxFileController, fileName);
                        }
                        else
                        {
                            throw new Exception("Nie znaleziono pliku z metadanymi załączników!");
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Załączniki można zaimportować tylko do zapisanego pliku ZIPX! Zapisz zmiany i spróbuj ponownie.");
            }

            return false;
        }

        private bool ImportSelectedRelations(IList<InternalRelation> selectedRelations, IZipxFileController sourceZipx, string destZipxFilePath)
        {
            if (selectedRelations.IsNotNull() && selectedRelations.Count > 0)
            {
                using (IZipxFileController zipx = ZipxFileController.Open(destZipxFilePath))
                {
                    foreach (var sourceRelation in selectedRelations)
                    {
                        // The copy is stored under the file name of the relation just added to the
                        // destination, not under the source relation's name.
                        var newRelation = AddInternalRelationToDestinationZipx(zipx, sourceRelation);

                        AddFileToDestinationZipx(zipx, sourceZipx, sourceRelation, newRelation);
                    }
                }

                return true;
            }

            return false;
        }

        private void AddFileToDestinationZipx(IZipxFileController destZipx, IZipxFileController sourceZipx, InternalRelation sourceRelation, InternalRelation newRelation)
        {
            // XML documents sit at the package root; the four content types below live under
            // Content/. A relation of any other type is still registered in the destination, but
            // no file is copied for it.
            if (sourceRelation.RelationType == InternalRelationType.XmlDocument)
            {
                destZipx.Save(newRelation.FileName, sourceZipx.GetFileData(sourceRelation.FileName));
            }
            else if (sourceRelation.RelationType == InternalRelationType.Master || sourceRelation.RelationType == InternalRelationType.Attachment || sourceRelation.RelationType == InternalRelationType.MasterAttachment || sourceRelation.RelationType == InternalRelationType.PlannedXmlDocument)
            {
                // The rich-edit path writes the content itself only when the document has inline
                // attachments; otherwise the raw bytes are copied unchanged, although referenced
                // footnotes may already have been copied.
                if (!AnalizeAttachmentContentWithInlineAttachments(destZipx, sourceZipx, sourceRelation, newRelation))
                {
                    destZipx.Save("Content/" + newRelation.FileName, sourceZipx.GetFileData("Content/" + sourceRelation.FileName));
                }
            }
        }

        private bool AnalizeAttachmentContentWithInlineAttachments(IZipxFileController destZipx, IZipxFileController sourceZipx, InternalRelation sourceRelation, InternalRelation newRelation)
        {
            bool result = false;

            var config = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
            // The source content is extracted to a file inside the configured temp directory,
            // since the rich-edit server loads the document from this path.
            var tempFileName = GetPathInsideDirectory(config.TempDirectory, sourceRelation.FileName);
            sourceZipx.SaveAs("Content/" + sourceRelation.FileName, tempFileName);

            using (RichEditDocumentServer richEdit = new RichEditDocumentServer())
            {
                richEdit.LoadDocument(tempFileName, DocumentFormat.OpenXml);

                CopyFootnotesBetweenZipxFiles(destZipx, sourceZipx, richEdit);
                result = CopyInlineAttachmentsBetweenZipxFiles(destZipx, sourceZipx, newRelation, result, tempFileName, richEdit);
            }

            // Runs only after the server is disposed; if links were rewritten, the destination
            // already holds the saved document.
            tempFileName.FileDelete();
            return result;
        }

        /// <summary>
        /// Resolves fileName against baseDirectory, or the current directory when that is empty,
        /// and throws unless the result lies inside it. With base C:\Temp, "a.docx" gives
        /// C:\Temp\a.docx, while "..\a.docx" resolves to C:\a.docx and fails the prefix check. The
        /// added separator keeps C:\Temp2\a.docx from counting as inside C:\Temp, and the
        /// comparison ignores case.
        /// </summary>
        private static string GetPathInsideDirectory(string baseDirectory, string fileName)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("Nieprawidłowa nazwa pliku załącznika: " + fileName);
            }

            return fullPath;
        }

        private void CopyFootnotesBetweenZipxFiles(IZipxFileController destZipx, IZipxFileController sourceZipx, RichEditDocumentServer richEdit)
        {
            // Footnote links are recognised by the prefix at the start of their URI; what remains
            // after Remove strips that prefix is the id looked up in the source footnotes.
            var footnoteReferences = richEdit.Document.Hyperlinks.Where(x => x.NavigateUri.StartsWith(HyperlinkType.Footnote.GetDescription()));
            if (footnoteReferences.IsNotNull() && footnoteReferences.Count() > 0)
            {
                var sourceFootnotes = sourceZipx.GetConfigFile<Solmeren.Zipx.Package.Properties.FootnotesElements.Footnotes>();
                var destFootnotes = destZipx.GetConfigFile<Solmeren.Zipx.Package.Properties.FootnotesElements.Footnotes>();
                bool changedDestFootnotes = false;
                foreach (var reference in footnoteReferences)
                {
                    var id = reference.NavigateUri.Remove(HyperlinkType.Footnote.GetDescription());
                    var footnoteReference = sourceFootnotes.Where(x => x.Id == id).FirstOrDefault();
                    if (footnoteReference.IsNotNull())
                    {
                        // Footnotes are added to the destination with their ids unchanged, so the
                        // document's links still point at them; ids not found in the source are
                        // skipped.
                        destFootnotes.Add(footnoteReference);
                        if (!changedDestFootnotes)
                        {
                            changedDestFootnotes = true;
                        }
                    }
                }

                // The destination footnote file is saved only when at least one footnote was
                // added.
                if (changedDestFootnotes)
                {
                    destZipx.SaveConfig(destFootnotes);
                }
            }
        }

        /// <summary>
        /// Each inline attachment is copied under a new name numbered after the destination's
        /// existing inline attachments, skipping names already registered, and the hyperlink is
        /// pointed at it. With 2 present, two links become Wyspa3 and Wyspa4 with their original
        /// extensions; each copy is registered as an inline attachment relation.
        /// </summary>
        private bool CopyInlineAttachmentsBetweenZipxFiles(IZipxFileController destZipx, IZipxFileController sourceZipx, InternalRelation newRelation, bool result, string tempFileName, RichEditDocumentServer richEdit)
        {
            var inlineAttachmentsReferences = richEdit.Document.Hyperlinks.Where(x => x.NavigateUri.StartsWith(HyperlinkType.InlineAttachment.GetDescription()));
            if (inlineAttachmentsReferences.IsNotNull() && inlineAttachmentsReferences.Count() > 0)
            {
                int nextNumber = GetNextNumber(destZipx, InternalRelationType.InlineAttachment);
                InternalRelations destRelations = destZipx.GetConfigFile<InternalRelations>();
                foreach (var reference in inlineAttachmentsReferences)
                {
                    string fileName = reference.NavigateUri.Remove(HyperlinkType.InlineAttachment.GetDescription());
                    // GetNextNumber counts relations instead of reading the highest number, so a
                    // counted number can already be in use; this loop moves forward to a free
                    // name.
                    while (destRelations.ExistsByFileName($"Wyspa{nextNumber}.{fileName.FileGetExt(true)}"))
                    {
                        nextNumber++;
                    }
                    string attacmentName = $"Wyspa{nextNumber}.{fileName.FileGetExt(true)}";
                    destZipx.Save(attacmentName, sourceZipx.GetFileData(fileName));
                    // The new relation gets a freshly generated id and the number as text, and the
                    // hyperlink below is then pointed at the new file name.
                    destRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, InternalRelationType.InlineAttachment, string.Empty.GenerateId(), attacmentName, nextNumber.ToString(), string.Empty, string.Empty, string.Empty);
                    reference.NavigateUri = HyperlinkType.InlineAttachment.GetDescription() + attacmentName;
                    nextNumber++;
                }
                // Relations are saved once, after every link has been handled. The rewritten
                // document then replaces the destination content, which is why result becomes true
                // and the caller skips its raw copy.
                destZipx.SaveConfig(destRelations);

                richEdit.SaveDocument(tempFileName, DocumentFormat.OpenXml);
                destZipx.Save("Content/" + newRelation.FileName, tempFileName);
                result = true;
            }

            return result;
        }

        private IList<InternalRelation> GetSelectedRelations(IEnumerable<InternalRelation> internalRelationList)
        {
            IList<InternalRelation> result = null;

            using (ZipxAttachmentsDialogForm form = new ZipxAttachmentsDialogForm(internalRelationList))
            {
                // Any result other than OK leaves the selection null.
                if (form.ShowDialog(form.MainForm()) == System.Windows.Forms.DialogResult.OK)
                {
                    result = form.SelectedRelations;
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the relations whose type is one of the given types and adds one; relations of
        /// other types do not change the number.
        /// </summary>
        private int GetNextNumber(IZipxFileController zipx, params InternalRelationType[] types)
        {
            InternalRelations internalRelations = zipx.GetConfigFile<InternalRelations>();
            return internalRelations.Where(x => types.Contains(x.RelationType)).Count() + 1;
        }
    }
}
