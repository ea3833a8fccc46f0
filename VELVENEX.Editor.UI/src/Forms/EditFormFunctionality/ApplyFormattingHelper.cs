/*
 * Rebuilds the layout of an editor's document by a round trip: its content is read as XML,
 * optionally renumbered, given footnotes, rendered by ControllerLegislator into a temporary WordML
 * file and loaded back into the same editor. The main editor and attachment editors take separate
 * branches at each step, with different XML extraction, footnote numbering, export call and
 * IsFormatted flag. While it runs, the form is held in TotalBlocked mode behind a wait form. The
 * finally block restores the cursor, sets Default mode and hides the wait form on every exit,
 * including the early return for a locked mark.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;

using System.IO;

using DevExpress.XtraTab;

using Solmeren.CommonClasses;
using Solmeren.Zipx.Package.Properties.RelationsElements;

using VELVENEX.Export;
using VELVENEX.Editor.Core.Controls;
using LegislProject.Classes.Enumerators;
using DevExpress.XtraRichEdit.API.Native;
using System.Xml.Linq;
using Solmeren.WindowsForms.Splash;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    public class ApplyFormattingHelper : EditFormHelper
    {
        public ApplyFormattingHelper(EditorForm form) : base(form)
        { }

        #region "Stosowanie formatowania"
        /// <summary>
        /// sortUnits adds a renumbering pass over the XML before export. needupdateMark lets a
        /// caller skip refreshing the mark, and it has an effect only when the main editor is the
        /// target.
        /// </summary>
        public void ApplyFormattingForDocument(EditorControl editorControl, bool sortUnits = false, bool needupdateMark = true)
        {
            try
            {
                // The lock is checked on the mark even when an attachment editor is the target, so
                // a locked mark also blocks formatting of attachments.
                if (this.Form.ZipxConf.Mark.IsLocked)
                {
                    return;
                }

                if (needupdateMark)
                {
                    if (editorControl == this.Form.MainEditor)
                    {
                        this.Form.UpdateMark();
                    }
                }

                WaitForm.Show("Stosowanie formatowania", "Wykonywanie operacji proszę czekać...");
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                this.Form.SetEditorMode(EditorMode.TotalBlocked);
                DevExpress.XtraRichEdit.API.Native.DocumentPosition dp = editorControl.Document.CaretPosition;
                WaitForm.Show("Stosowanie formatowania", "Generowanie pliku XML...");

                // This placeholder stays in use when an attachment editor is formatted while there
                // is no current attachment, so the later steps then work on this element.
                XElement doc = new XElement("empty");
                if (editorControl == this.Form.MainEditor)
                {
                    doc = editorControl.GetXml(true);
                }
                else
                {
                    XtraTabPage page = editorControl.GetParentControl<XtraTabPage>();
                    // The editor's tab is brought to the front, and DoEvents lets the switch be
                    // processed before Form.CurrentAttachment is read below.
                    if (page.IsNotNull() && (this.Form.EditorTabs.SelectedTabPage != page))
                    {
                        this.Form.EditorTabs.SelectedTabPage = page;
                        Application.DoEvents();
                    }

                    if (this.Form.CurrentAttachment.IsNotNull())
                    {
                        if (this.Form.CurrentAttachment.RelationType == InternalRelationType.AttachmentDescriptive)
                        {
                            throw new Exception("Do załączników opisowych nie można zastosować formatowania!");
                        }

                        doc = editorControl.GetXml(true, this.Form.CurrentAttachment, null);
                    }
                }

                if (sortUnits)
                {
                    WaitForm.Show("Stosowanie formatowania", "Sortowanie jednostek redakcyjnych...");
                    editorControl.Renumbering(doc);
                }

                WaitForm.Show("Stosowanie formatowania", "Dodawanie przypisów...");
                if (editorControl == this.Form.MainEditor)
                {
                    // Main-document footnotes are numbered after those of the mark:
                    // AppendMarkFootnotes returns the last index used and the content footnotes
                    // continue from it, while attachments start from 0.
                    int lastIndex = this.Form.XmlTabHelper.AppendMarkFootnotes(doc);
                    this.Form.XmlTabHelper.AppendFootnotesContent(doc, lastIndex);
                }
                else
                {
                    this.Form.XmlTabHelper.AppendFootnotesContent(doc, 0);
                }

                // This is the temporary WordML target, whose extension follows the editor's
                // DefaultExtension. It is deleted once it has been loaded.
                string wordml = Path.Combine(this.Form.ZipxTemporaryDirectory, "aktWordMl" + editorControl.DefaultExtension);

                WaitForm.Show("Stosowanie formatowania", "Zastosowanie formatowania. Proszę czekać...");
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                using (ControllerLegislator t = new ControllerLegislator(true))
                {
                    if (editorControl == this.Form.MainEditor)
                    {
                        t.ExportToWordML(editorControl.DefaultSaveFormat, doc, this.Form.ZipxTemporaryDirectory, this.Form.ZipxConf, wordml, this.Form.ZipxConf.Mark.FullTitle.Visible, null);
                    }
                    else
                    {
                        t.ExportAttachment(editorControl.DefaultSaveFormat, doc, this.Form.ZipxTemporaryDirectory, this.Form.ZipxConf, wordml, true, true, Solmeren.ProjectsCommon.Sute.SuteViewType.AttachmentEdit, this.Form.ZipxConf.Mark.GetEmptyLegalAct(), null, null, null);
                    }
                }

                WaitForm.Show("Stosowanie formatowania", "Wstawienie nowej zawartości...");
                // If the export produced no file, the editor's content is left as it was, but the
                // IsFormatted flags below are still set.
                if (File.Exists(wordml))
                {
                    editorControl.RepairWordmlTables(wordml);

                    // The caret's character offset is kept for after the reload. For example,
                    // offset 1200 is restored as it is if the new document ends beyond it, but it
                    // becomes the end if the new document ends at 900.
                    int docLength = editorControl.Document.CaretPosition.ToInt();
                    if (editorControl.ReadOnly)
                    {
                        editorControl.ReadOnly = false;
                    }

                    editorControl.Document.CaretPosition = editorControl.Document.CreatePosition(0);
                    editorControl.LoadDocument(wordml);
                    // Failures while restoring the caret are ignored, so they cannot abort a
                    // reload that has already happened.
                    try
                    {
                        if (docLength < editorControl.Document.Range.End.ToInt())
                        {
                            editorControl.Document.CaretPosition = editorControl.Document.CreatePosition(docLength);
                        }
                        else
                        {
                            editorControl.Document.CaretPosition = editorControl.Document.Range.End;
                        }
                    }
                    catch
                    { }

                    WaitForm.Show("Stosowanie formatowania", "Kończenie...");
                    try
                    {
                        // Deleting the temporary file is best effort: if it fails, the file is
                        // left in the temporary directory and no error is reported.
                        File.Delete(wordml);
                    }
                    catch
                    {
                    }

                    this.Form.IsModified = true;
                }

                if (editorControl == this.Form.MainEditor)
                {
                    this.Form.ZipxConf.Settings.IsFormatted = true;
                }
                else
                {
                    this.Form.CurrentAttachment.IsFormatted = true;
                }

                WaitForm.Show("Struktura dokumentu", "Odświeżanie struktury dokumentu...");
                // The same XML that was exported, with any renumbering and footnotes, is handed to
                // XmlTabHelper.OnXmlChanged after the editor has been reloaded.
                this.Form.XmlTabHelper.OnXmlChanged(doc, false);
            }
            catch (Exception ex)
            {
                // The wait form is hidden before the error is shown, so the message box does not
                // appear while it is up; finally hides it again.
                WaitForm.Hide();
                MessageBoxController.ShowException(ex);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
                this.Form.SetEditorMode(EditorMode.Default);
                WaitForm.Hide();
            }
        }
        #endregion
    }
}
