/*
 * Lets the user change the date and number of a locked package that is not fully signed. After the
 * dialog, the mark is updated in memory first. Then the package's XML is rewritten, the title in
 * the main edit document and the headers of eligible attachment documents are regenerated, the XML
 * is saved back, a PDF is re-exported from that saved XML, and the configuration is written before
 * SaveAll commits everything. A wait form shows progress and is hidden on every exit. Errors
 * surface as exceptions with user-facing messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Solmeren.Zipx;
using Solmeren.Zipx.Common;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Export;
using System.IO;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands;
using VELVENEX.Editor.Core.Commands.Units.Other;
using System.Xml.Linq;
using Solmeren.WindowsForms.Splash;
using RelationsElements = Solmeren.Zipx.Package.Properties.RelationsElements;

namespace VELVENEX.ZipxSigner
{
    public class ChangeDateAndNumberController : IDisposable
    {
        /// <summary>
        /// Returns true only when the whole update ran. It returns false if the file is missing,
        /// the mark is unlocked or the dialog is cancelled. Refusals and failures are thrown to the
        /// caller, because there is no catch.
        /// </summary>
        public bool Execute(IZipxConfiguration zipxConf, string fileName)
        {
            try
            {
                if (fileName.FileExists() && zipxConf.Mark.IsLocked)
                {
                    // A partial signature still allows the change; only a complete signature
                    // blocks it.
                    if (zipxConf.Mark.IsSigned && !zipxConf.Mark.IsSignedPartial)
                        throw new Exception("Dokument został już całościowo podpisany. Nie można zmienić daty ani numeru!");

                    if (zipxConf.UnitTrackingChanges.TrackingChangesMode)
                        throw new Exception("Dokument ma włączony tryb śledzenia zmian. Nie można zmienić daty ani numeru!");

                    var ret = Solmeren.WindowsForms.ControlLibrary.BeforeSignigDialog.GetBeforeSignigData(zipxConf.Mark.FullTitle.Date, zipxConf.Mark.FullTitle.Numbers.Default.Number, null, true, false);
                    // BeforeSignigData.Empty means the user cancelled, so nothing is touched.
                    if (ret != Solmeren.WindowsForms.ControlLibrary.BeforeSignigData.Empty)
                    {
                        WaitForm.Show("Aktualizacja daty i numeru dokumentu...");

                        zipxConf.Mark.FullTitle.Date = ret.Date;
                        zipxConf.Mark.FullTitle.Numbers.Default.Number = ret.Number;

                        using (IZipxFileController zipx = ZipxFileController.Open(fileName))
                        {
                            string xmlFilePath = zipx.GetFilePath(ZipxFiles.XML);
                            // A second guard checks the XML text itself: an enveloped-signature
                            // transform in the file blocks the change even if the mark claims
                            // otherwise.
                            if (File.ReadAllText(xmlFilePath).Contains("http://www.w3.org/2000/09/xmldsig#enveloped-signature"))
                            {
                                throw new Exception("Dokument został już całościowo podpisany. Nie można zmienić daty ani numeru!");
                            }

                            SigningController.ChangeDateAndNumber(xmlFilePath, ret.Number, new Solmeren.Common.LegalActXml.XmlDateTime(ret.Date).Value);

                            // This must follow ChangeDateAndNumber, because attachment updates
                            // call ChangeDateAndNumberInAttachments on the same XML path.
                            UpdateEditorFiles(zipxConf, zipx);

                            // The XML is saved back before ExportToPdf, which loads the XML from
                            // the package path to build the PDF.
                            zipx.Save(ZipxFiles.XML, xmlFilePath);

                            ExportToPdf(zipxConf, zipx);

                            // The configuration carrying the new mark is written only after all
                            // content files, so SaveAll commits them together.
                            zipxConf.AddToZipx(zipx, false);

                            zipx.SaveAll();

                            return true;
                        }
                    }
                }
            }
            finally
            {
                // This runs even when the wait form was never shown, for example on early return
                // or exception.
                WaitForm.Hide();
            }

            return false;
        }


        /// <summary>
        /// Regenerates document text that embeds the mark. In the main edit file the title is
        /// regenerated only when it is visible. In each attachment, the header is regenerated only
        /// if the relation allows header replacement.
        /// </summary>
        private void UpdateEditorFiles(IZipxConfiguration zipxConf, IZipxFileController zipx)
        {
            //Tytuł aktu
            if (zipxConf.Mark.FullTitle.Visible)
            {
                using (EditorControl editorControl = new EditorControl(zipxConf, RelationsElements.InternalRelationType.FillForm))
                {
                    string editFilePath = zipx.GetFilePath(ZipxFiles.MAIN_EDIT);
                    editorControl.LoadDocument(editFilePath);

                    int index = editorControl.GetDocumentStartIndex();
                    // -1 means the document start was not found, so the title cannot be located
                    // and the method throws.
                    if (index == -1)
                    {
                        throw new Exception("Nie można zmienić tytułu aktu ponieważ nie znaleziono elementu 'Podstawa prawna'");
                    }

                    using (VELVENEX.Export.ControllerLegislator cl = new ControllerLegislator(true))
                    {
                        editorControl.ForceExecuteCommand(EditorCommandId.InsertMarkEditorCommandId,
                            new EditorCommandParameter[] { new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, cl) });
                    }

                    // The start index is read again because inserting the new mark shifted the
                    // text. The old title text between the caret and one character before that
                    // start is then deleted. For example, with the caret at 10 and the start at
                    // 50, the length is 39.
                    index = editorControl.GetDocumentStartIndex();
                    var retDocRange = editorControl.Document.CreateRange(editorControl.Document.CaretPosition, (index - editorControl.Document.CaretPosition.ToInt()) - 1);
                    editorControl.Document.Delete(retDocRange);

                    // The caret steps back one character, clamped to 0, and then blank paragraphs
                    // at the caret are deleted until a paragraph with text remains.
                    int selStartIndex = editorControl.Document.CaretPosition.ToInt() - 1;
                    if (selStartIndex < 0)
                    {
                        selStartIndex = 0;
                    }
                    editorControl.Document.CaretPosition = editorControl.Document.CreatePosition(selStartIndex);

                    while (editorControl.Document.GetText(editorControl.Document.Paragraphs.Get(editorControl.Document.CaretPosition).Range).Trim().IsNullOrEmpty())
                    {
                        var curParagraph = editorControl.Document.Paragraphs.Get(editorControl.Document.CaretPosition);
                        editorControl.Document.Delete(curParagraph.Range);
                    }

                    editorControl.SaveDocument();

                    zipx.Save(ZipxFiles.MAIN_EDIT, editFilePath);
                }
            }


            //Aktualizacja pliku edytora w nawiązaniach do innej pozycji w dzienniku (za pośrednictwem załączników)
            foreach (var internalRelation in zipxConf.InternalRelations)
            {
                if (internalRelation.RelationType == RelationsElements.InternalRelationType.Attachment && internalRelation.AllowReplaceHeaderWhenMarkChanged)
                {
                    using (EditorControl editorControl = new EditorControl(zipxConf, RelationsElements.InternalRelationType.FillForm))
                    {
                        byte[] data = zipx.GetFileData(ZipxFiles.GetContentFilePath(internalRelation.FileName));
                        // Attachments with no stored data are skipped without error.
                        if (data != null)
                        {
                            editorControl.LoadDocument(data);

                            var hr = editorControl.GetAttachmentHeaderRange();

                            // The old header is removed first, so the command below appends a
                            // single new one.
                            if (hr != null && hr.Length > 0)
                                editorControl.Document.Delete(hr);

                            XElement doaktuNodeToUpdate = null;
                            using (ControllerLegislator cl = new ControllerLegislator(true))
                            {
                                var exCmd = editorControl.ForceExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId,
                                   new EditorCommandParameter[] 
                                   { 
                                       new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, internalRelation),
                                       new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, false),
                                       new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, cl) 
                                   });

                                // Only the first do-aktu child of the generated unit's XML is used
                                // to update the signed XML; other results leave it null.
                                if (exCmd is AppendAttachmentUnit)
                                {
                                    XElement xml = (exCmd as AppendAttachmentUnit).Xml;
                                    if (xml.HasElements)
                                    {
                                        var doaktuNodes = xml.Elements().Where(xe => xe.Name.LocalName == "do-aktu");
                                        if (doaktuNodes.Count() > 0)
                                            doaktuNodeToUpdate = doaktuNodes.First();
                                    }
                                }
                            }

                            // The document is saved to a temporary file named after the relation's
                            // file, then its bytes replace the package entry.
                            string fn = System.IO.Path.Combine(zipxConf.Settings.TemporaryDirectory, internalRelation.FileName);
                            editorControl.SaveDocument(fn, editorControl.DefaultFormat); 
                            
                            zipx.Save(ZipxFiles.GetContentFilePath(internalRelation.FileName), File.ReadAllBytes(fn));

                            if (doaktuNodeToUpdate != null)
                            {
                                string xmlFilePath = zipx.GetFilePath(ZipxFiles.XML);
                                SigningController.ChangeDateAndNumberInAttachments(xmlFilePath, internalRelation.Id, doaktuNodeToUpdate);
                            }
                        }


                    }
                }
            }
        }

        private void ExportToPdf(IZipxConfiguration zipxConf, IZipxFileController zipx)
        {
            string pdfFormXmlFile = zipx.GetFilePath(ZipxFiles.XML);
            // A generated id gives each export its own temporary file name.
            string pdfTempFile = Path.Combine(zipxConf.Settings.TemporaryDirectory, string.Empty.GenerateId() + ".pdf");

            using (ControllerLegislator cl = new ControllerLegislator(false))
            {
                List<IXmlInfo> xmlInfoList = null;

                using (var g = new GetXmlInfoListBasedXmlFileController())
                {
                    xmlInfoList = g.GetXmlInfoListBasedXmlFile(XElement.Load(pdfFormXmlFile));
                }

                // ExportToPdf returns the path it actually wrote. The PDF entry is replaced only
                // if that file exists, so a failed export keeps the old PDF.
                pdfTempFile = cl.ExportToPdf(xmlInfoList, pdfTempFile, zipx, null, showcontrollerLegislatorProgressMethods);
                if (pdfTempFile.FileExists())
                {
                    zipx.Save(ZipxFiles.PDF, pdfTempFile);
                }
            }
        }

        /// <summary>
        /// Progress callback that shows each text on the wait form; its return value is always 0.
        /// </summary>
        private int showcontrollerLegislatorProgressMethods(string text)
        {
            Solmeren.WindowsForms.Splash.WaitForm.Show(text); return 0;
        }

        #region IDisposable Members
        /// <summary>
        /// Holds no resources, so there is nothing to release; it only supports the using pattern.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
