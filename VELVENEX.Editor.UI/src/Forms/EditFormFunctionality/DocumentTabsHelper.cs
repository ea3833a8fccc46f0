/*
 * Adds, numbers and tracks the editor form's attachment tabs: text and descriptive attachments,
 * justification and OSR documents, binary files and spreadsheets. The add methods build or fill in
 * an InternalRelation, letting InternalRelationUI.GetNewInfo complete it where they call it. They
 * then hand it to the core AddAttachmentTab(InternalRelation, ...) overload, which asks a
 * type-specific ITabbedDocumentEditor for the page and, for text types, hosts a new editor in it.
 * Binary variants first copy the file's bytes into the zipx package at Form.FileName and then fill
 * the page through AddBinaryAttachmentControls. The shared state is the tab pages' Tag values,
 * which numbering, counting and duplicate checks all scan, plus Form.ZipxConf.UnitTrackingChanges,
 * where tracked additions, deletions, acceptances and rejections are written.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.WindowsForms.Splash;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.NotesElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared.Extensions;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Common.Controls;
using VELVENEX.Editor.Core;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;
using VELVENEX.Editor.Core.Forms;
using VELVENEX.Editor.Excel.Controls;
using VELVENEX.Export;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTab;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Declares no fields and works on the owning EditorForm through the base class's Form, so
    /// every result depends on the form's current tabs and ZipxConf at the time of the call.
    /// </summary>
    public class DocumentTabsHelper : EditFormHelper
    {
        #region CONSTRUCTORS

        public DocumentTabsHelper(EditorForm form) : base(form)
        {
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Completes a caller-supplied text attachment: its number is derived from the open tabs
        /// and its type is forced to Attachment. GetNewInfo then completes it, and a tab with
        /// editor and header is added and selected. Returns the relation GetNewInfo produced, which
        /// may be null.
        /// </summary>
        public InternalRelation AddAttachmentTab(InternalRelation ai)
        {
            try
            {
                // A null AmendmentNumber becomes empty, so the relation always carries a string
                // into GetNewInfo.
                if (ai.AmendmentNumber.IsNull())
                {
                    ai.AmendmentNumber = string.Empty;
                }

                int number = 0;

                foreach (XtraTabPage page in Form.EditorTabs.TabPages)
                {
                    if (page.Tag.IsNotNull() && page.Tag is InternalRelation)
                    {
                        InternalRelation ir = page.Tag as InternalRelation;

                        // The loop keeps the number of the last tab, in tab order, whose number
                        // exceeds ai's current number, not necessarily the largest; 0 when none
                        // does. E.g. ai.Number "0" with tabs 1, 3, 2 ends with 2 and gives "3",
                        // while tabs 1, 2, 3 give "4".
                        if (ir.Number.ToInt() > ai.Number.ToInt())
                        {
                            number = ir.Number.ToInt();
                        }
                    }
                }

                ai.Number = string.Format("{0}", number + 1);
                // The type is set to Attachment whatever the caller passed, so
                // CreateTabbedDocumentEditor picks the attachment tab creator.
                ai.RelationType = InternalRelationType.Attachment;


                // The result replaces ai and is what the method returns; a null result skips tab
                // creation entirely.
                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                if (ai.IsNotNull())
                {
                    // The count is read before the new tab exists, so a value of 1 means exactly
                    // one InternalRelation tab of any type was open before this one.
                    int attachmentCount = GetAttachmentCount;
                    int attachmentNumber = ai.Number.ToInt();
                        
                    // createEditor and createHeader are true, so the page gets a panel, an editor
                    // and header text; selection is done right after instead of through
                    // selectNewTab.
                    XtraTabPage tab = AddAttachmentTab(ai, false, true, true);

                    if (tab.IsNotNull())
                    {
                        Form.EditorTabs.SelectedTabPage = tab;

                        // With spell checking on, OnDictionaryLoaded is called again once the new
                        // editor is on the page.
                        if (Form.ZipxConf.Settings.UseSpellChecker)
                        {
                            Form.SpellCheckerHelper.OnDictionaryLoaded();
                        }
                    }

                    // When the new tab is the second relation tab and has no Parent, the first
                    // top-level Attachment tab gets its header rebuilt, title included, through
                    // UpdateAttachmentFirstTabNumber.
                    if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                    {
                        UpdateAttachmentFirstTabNumber();
                    }
                }
            }
            finally
            {
                // Runs on every exit, including a null from GetNewInfo or an exception, so the
                // form is flagged modified in every case.
                Form.IsModified = true;
            }

            return ai;
        }

        /// <summary>
        /// Creates a new text attachment for the given amendment number and parent. The current
        /// highest tab number is passed to GetNewInfo, which returns the relation or null. The rest
        /// matches the other overload: tab with editor and header, selection, spell-check call and
        /// first-tab renumbering. The finally marks the form modified on every exit.
        /// </summary>
        public InternalRelation AddAttachmentTab(string amendmentNumber = null, string parentId = null)
        {
            try
            {
                if (amendmentNumber.IsNull())
                {
                    amendmentNumber = string.Empty;
                }

                var number = 0;

                foreach (XtraTabPage page in Form.EditorTabs.TabPages)
                {
                    if (page.Tag.IsNotNull() && page.Tag is InternalRelation)
                    {
                        InternalRelation ir = page.Tag as InternalRelation;

                        // Unlike the relation overload, this is a plain maximum over all relation
                        // tabs; e.g. tabs 1, 3, 2 give 3, and no relation tabs give 0.
                        if (ir.Number.ToInt() > number)
                        {
                            number = ir.Number.ToInt();
                        }
                    }
                }

                // GetNewInfo receives the maximum itself, not the maximum plus one.
                var ai = InternalRelationUI.GetNewInfo(number, false, Form.ZipxConf, amendmentNumber, false, null, parentId);

                if (ai.IsNotNull())
                {
                    int attachmentCount = GetAttachmentCount;
                    int attachmentNumber = ai.Number.ToInt();
                    XtraTabPage tab = AddAttachmentTab(ai, false, true, true);

                    if (tab.IsNotNull())
                    {
                        Form.EditorTabs.SelectedTabPage = tab;

                        if (Form.ZipxConf.Settings.UseSpellChecker)
                        {
                            Form.SpellCheckerHelper.OnDictionaryLoaded();
                        }
                    }

                    if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                    {
                        UpdateAttachmentFirstTabNumber();
                    }
                }

                return ai;
            }
            finally
            {
                Form.IsModified = true;
            }
        }

        /// <summary>
        /// Builds and adds the tab for one relation and returns it, or returns null for a null
        /// relation. The creator picked by relation type makes the page from
        /// ZipxConf.InternalRelations. The page is added to EditorTabs before any editor exists.
        /// With createEditor false the page stays empty, as the binary paths want, since they fill
        /// it afterwards. The addition is recorded for tracking last, with the editor or null.
        /// </summary>
        public XtraTabPage AddAttachmentTab(InternalRelation nai, bool selectNewTab = false, bool createEditor = false,
            bool createHeader = false)
        {
            if (nai.IsNotNull())
            {
                ITabbedDocumentEditor creator = CreateTabbedDocumentEditor(nai);
                XtraTabPage page = creator.AddTab(Form.ZipxConf.InternalRelations);
                PanelControl panel = null;

                // The fill-docked borderless panel exists only under createEditor, and the later
                // steps that use it run under the same flag.
                if (createEditor)
                {
                    panel = new PanelControl { BorderStyle = BorderStyles.NoBorder, Dock = DockStyle.Fill, Location = new Point(0, 0), Margin = new Padding(0) };
                    page.Controls.Add(panel);
                }

                Form.EditorTabs.TabPages.Add(page);

                if (selectNewTab)
                {
                    Form.EditorTabs.SelectedTabPage = page;
                }

                EditorControl editor = null;

                // The try/finally pairs BeforeMarkAs with AfterMarkAs for editors that track
                // changes, so AfterMarkAs runs even when header creation or the tracking record
                // throws.
                try
                {
                    if (createEditor)
                    {
                        panel.Refresh();
                        // The editor kind follows the relation type; only descriptive attachments
                        // show the ruler.
                        editor = Form.CreateEditorControl(nai.RelationType);

                        if (editor.TrackingChanges)
                        {
                            editor.BeforeMarkAs(null);
                        }

                        editor.SetRulerVisibility(nai.RelationType == InternalRelationType.AttachmentDescriptive);
                        editor.SetPageMargins(2.54f, 2.54f, 1.52f, 2.54f);

                        if (createHeader)
                        {
                            // The header number is the form's AttachmentCount, not the relation's
                            // own Number.
                            var attachmentNumber = Form.AttachmentCount;

                            creator.AddHeaderText(editor, attachmentNumber);
                        }

                        // A descriptive attachment added without createHeader still gets header
                        // text when its DrawBinaryHeader or DrawBinaryTitle flag is set.
                        if (nai.RelationType == InternalRelationType.AttachmentDescriptive && !createHeader)
                        {
                            if (nai.DrawBinaryHeader || nai.DrawBinaryTitle)
                            {
                                var attachmentNumber = Form.AttachmentCount;

                                creator.AddHeaderText(editor, attachmentNumber);
                            }
                        }

                        // The editor joins the panel only after its margins and header text are in
                        // place, then is shown and focused if it can take focus.
                        panel.Controls.Add(editor);

                        editor.Visible = true;

                        if (editor.CanFocus)
                        {
                            editor.Focus();
                        }
                    }

                    // Runs for pages with and without an editor; with a null editor the
                    // unit-change record is written with empty texts and nothing is marked as
                    // added.
                    AddAttachmentTrackingChangesInfo(nai, editor);
                }
                finally
                {
                    if (editor.IsNotNull() && editor.TrackingChanges)
                    {
                        editor.AfterMarkAs(null);
                    }
                }

                return page;
            }

            return null;
        }

        /// <summary>
        /// Adds the single justification text tab. HasJustification shows a warning and stops the
        /// method when a justification, text or binary, already exists. That early return still
        /// passes through the finally, so the form is marked modified either way. The relation is
        /// registered in ZipxConf.InternalRelations before its tab is built.
        /// </summary>
        public void AddJustificationTab()
        {
            try
            {
                if (HasJustification())
                {
                    return;
                }

                // The relations collection is created on demand with the mark's Id, so Add below
                // always has a target.
                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                // File name is JustificationData plus the main editor's default extension, with a
                // freshly generated id; Add returns the registered relation, which is passed
                // straight to the core tab builder.
                InternalRelation ai = Form.ZipxConf.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, InternalRelationType.Justification, string.Empty.GenerateId(), "JustificationData" + Form.MainEditor.DefaultExtension, "", "", "", "", Form.ZipxConf.Settings.GenerateSimpleXmlInAttachments, false, "", true, false, false, null);

                XtraTabPage page = AddAttachmentTab(ai, false, true, true);

                if (page.IsNotNull())
                {
                    Form.EditorTabs.SelectedTabPage = page;

                    if (Form.ZipxConf.Settings.UseSpellChecker)
                    {
                        Form.SpellCheckerHelper.OnDictionaryLoaded();
                    }
                }
            }
            finally
            {
                Form.IsModified = true;
            }
        }

        /// <summary>
        /// Same flow as AddJustificationTab for the OSR document. It is refused with a warning when
        /// an OsrDocument tab or an OSR binary attachment exists. Otherwise it is registered under
        /// ZipxFiles.OSR.FileName and opened in a new, selected editor tab. IsModified is set on
        /// every exit.
        /// </summary>
        public void AddOsrTab()
        {
            try
            {
                if (HasOsr())
                {
                    return;
                }

                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                InternalRelation ai = Form.ZipxConf.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, InternalRelationType.OsrDocument, string.Empty.GenerateId(), ZipxFiles.OSR.FileName, "", "", "", "", Form.ZipxConf.Settings.GenerateSimpleXmlInAttachments, false, "", true, false, false, null);

                XtraTabPage page = AddAttachmentTab(ai, false, true, true);

                if (page.IsNotNull())
                {
                    Form.EditorTabs.SelectedTabPage = page;

                    if (Form.ZipxConf.Settings.UseSpellChecker)
                    {
                        Form.SpellCheckerHelper.OnDictionaryLoaded();
                    }
                }

            }
            finally
            {
                Form.IsModified = true;
            }
        }

        /// <summary>
        /// Completes a caller-supplied descriptive attachment. Number becomes the highest tab
        /// number plus one; tabs 1 and 4 give "5". The type is forced to AttachmentDescriptive, and
        /// FileName is taken from ZipxFiles for that number before GetNewInfo sees the relation.
        /// Here the first-tab renumbering runs only when a page was actually created.
        /// </summary>
        public InternalRelation AddAttachmentDescriptiveTab(InternalRelation ai)
        {
            try
            {
                ai.Number = string.Format("{0}", this.getLastAttachmentNumber() + 1);

                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                ai.RelationType = InternalRelationType.AttachmentDescriptive;
                // FileName is derived from Number, so it must be set after the number assignment
                // above.
                ai.FileName = ZipxFiles.GetContentAttachmentDescFileName(ai.Number);

                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                // Counted before the new tab is added; 1 here means one relation tab existed
                // beforehand.
                int attachmentCount = GetAttachmentCount;
                XtraTabPage page = AddAttachmentTab(ai, false, true, true);

                if (page.IsNotNull())
                {
                    Form.EditorTabs.SelectedTabPage = page;
                    if (Form.ZipxConf.Settings.UseSpellChecker)
                    {
                        Form.SpellCheckerHelper.OnDictionaryLoaded();
                    }

                    if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                    {
                        UpdateAttachmentFirstTabNumber();
                    }
                }

                return ai;
            }
            finally
            {
                Form.IsModified = true;
            }
        }

        /// <summary>
        /// Builds a fresh descriptive relation numbered one past the highest tab number. It gets a
        /// generated id, a file name from ZipxFiles, the package's simple-XML setting,
        /// DrawBinaryHeader on, and the given amendment number and parent. GetNewInfo may replace
        /// it; a null result skips the tab and null is returned. The finally marks the form
        /// modified on every exit.
        /// </summary>
        public InternalRelation AddAttachmentDescriptiveTab(string amendmentNumber = "", string parentId = null)
        {
            try
            {
                // E.g. tabs numbered 2 and 5 give 6, used both for Number and for the content file
                // name.
                int nextNumber = this.getLastAttachmentNumber() + 1;

                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations
                    {
                        Id = Form.ZipxConf.Mark.Id
                    };
                }

                InternalRelation ai = new InternalRelation
                {
                    RelationType = InternalRelationType.AttachmentDescriptive,
                    Id = string.Empty.GenerateId(),
                    FileName = ZipxFiles.GetContentAttachmentDescFileName(nextNumber.ToString()),
                    Number = (nextNumber).ToString(),
                    GenerateSimpleXml = Form.ZipxConf.Settings.GenerateSimpleXmlInAttachments,
                    DrawBinaryHeader = true,
                    AmendmentNumber = amendmentNumber,
                    Parent = parentId
                };

                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                if (ai.IsNotNull())
                {
                    int attachmentCount = GetAttachmentCount;
                    XtraTabPage page = AddAttachmentTab(ai, false, true, true);

                    if (page.IsNotNull())
                    {
                        Form.EditorTabs.SelectedTabPage = page;

                        if (Form.ZipxConf.Settings.UseSpellChecker)
                        {
                            Form.SpellCheckerHelper.OnDictionaryLoaded();
                        }

                        if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                        {
                            UpdateAttachmentFirstTabNumber();
                        }
                    }
                }

                return ai;
            }
            finally
            {
                Form.IsModified = true;
            }
        }

        /// <summary>
        /// Lets the user pick several files and adds each one as a binary attachment. Binary
        /// content is written into the package at Form.FileName, so an unsaved document is refused
        /// with a warning. The finally shows a wait form, marks the form modified and rebinds the
        /// editor bar to the form's current rich edit control. It does so on every exit, including
        /// the refusal and a cancelled dialog.
        /// </summary>
        public void AddMultipleBinaryAttachmentTabs()
        {
            try
            {
                if (string.IsNullOrEmpty(Form.FileName))
                {
                    MessageBoxController.ShowWarning("Załączniki binarne można dodawać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać załącznik binarny.");
                    return;
                }

                var ofd = new OpenFileDialog();
                ofd.Multiselect = true;
                ofd.Filter = "Plik PDF (*.pdf)|*.pdf|Wszystkie pliki (*.*)|*.*";

                using (ofd)
                {
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        // The chosen paths go to the private overload, which numbers them and
                        // stores them into the package one by one.
                        this.AddMultipleBinaryAttachmentTabs(ofd.FileNames);
                    }
                }
            }
            finally
            {
                WaitForm.Show("Zapisywanie", "Kończenie...");
                Form.IsModified = true;
                Form.EditorBarController.RichEditControl = Form.getRichEditControl();

                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Completes a caller-supplied binary attachment whose FileName, after GetNewInfo, is a
        /// file path on disk. Number becomes the highest tab number plus one and the type is forced
        /// to AttachmentBinary. Unsaved documents are refused with a warning and null is returned.
        /// A null from GetNewInfo skips the rest, while the finally still shows and hides the wait
        /// form, marks the form modified and rebinds the editor bar.
        /// </summary>
        public InternalRelation AddBinaryAttachmentTab(InternalRelation ai)
        {
            try
            {
                if (string.IsNullOrEmpty(Form.FileName))
                {
                    MessageBoxController.ShowWarning("Załączniki binarne można dodawać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać załącznik binarny.");
                    return null;
                }

                ai.Number = string.Format("{0}", this.getLastAttachmentNumber() + 1);
                ai.RelationType = InternalRelationType.AttachmentBinary;

                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                if (ai.IsNotNull())
                {
                    WaitForm.Show("Zapisywanie", "Dodawanie nowego załącznika binarnego...");
                    // The package is opened only for this step and disposed at the end of the
                    // using, after the binary controls have read from it.
                    using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                    {
                        // fn keeps the source path. FileName is then replaced by the relation's
                        // name inside the package, from GetDefaultFileName over the existing
                        // relations, and the source bytes are stored under that name.
                        var fn = ai.FileName;

                        ai.FileName = ai.GetDefaultFileName(Form.ZipxConf.InternalRelations);

                        zipx.Save(ai.FileName, File.ReadAllBytes(fn));
                        int attachmentCount = GetAttachmentCount;

                        // No editor and no header: the empty page is filled by
                        // AddBinaryAttachmentControls, which needs the still-open package to read
                        // spreadsheet data.
                        XtraTabPage page = this.AddAttachmentTab(ai, false, false, false);

                        AddBinaryAttachmentControls(ai, page, zipx);

                        Form.EditorTabs.SelectedTabPage = page;

                        if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                        {
                            UpdateAttachmentFirstTabNumber();
                        }
                    }
                }
            }
            finally
            {
                WaitForm.Show("Zapisywanie", "Kończenie...");
                Form.IsModified = true;
                Form.EditorBarController.RichEditControl = Form.getRichEditControl();

                WaitForm.Hide();
            }

            return ai;
        }

        /// <summary>
        /// Creates a binary attachment through GetNewInfo, given the current highest tab number,
        /// the amendment number, addZipxTJ, an optional file path and a parent id. The rest matches
        /// the relation overload: unsaved documents are refused, the file is copied into the
        /// package under its default name, and an empty page is filled with binary controls,
        /// selected and followed by first-tab renumbering. Returns the relation or null; the
        /// finally handles the wait form, the modified flag and the editor-bar rebinding.
        /// </summary>
        public InternalRelation AddBinaryAttachmentTab(string amendmentNumber = "", bool addZipxTJ = false, string attachmentFilePath = null, string parentId = null)
        {
            try
            {
                if (string.IsNullOrEmpty(Form.FileName))
                {
                    MessageBoxController.ShowWarning("Załączniki binarne można dodawać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać załącznik binarny.");
                    return null;
                }

                var nr = this.getLastAttachmentNumber();
                var ai = InternalRelationUI.GetNewInfo(nr, true, Form.ZipxConf, amendmentNumber, addZipxTJ, attachmentFilePath,
                    parentId);

                if (ai.IsNotNull())
                {
                    WaitForm.Show("Zapisywanie", "Dodawanie nowego załącznika binarnego...");
                    using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                    {
                        var fn = ai.FileName;
                        ai.FileName = ai.GetDefaultFileName(Form.ZipxConf.InternalRelations);
                       
                        zipx.Save(ai.FileName, File.ReadAllBytes(fn));
                        int attachmentCount = GetAttachmentCount;
                        XtraTabPage page = this.AddAttachmentTab(ai, false, false, false);

                        AddBinaryAttachmentControls(ai, page, zipx);

                        Form.EditorTabs.SelectedTabPage = page;

                        if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                        {
                            UpdateAttachmentFirstTabNumber();
                        }
                    }
                }

                return ai;
            }
            finally
            {
                WaitForm.Show("Zapisywanie", "Kończenie...");
                Form.IsModified = true;
                Form.EditorBarController.RichEditControl = Form.getRichEditControl();
                WaitForm.Hide();
            }
        }

        /// <summary>
        /// Drops relations whose files are missing from the saved package. It runs only when the
        /// form is unmodified and its file exists, so only an unchanged, saved state is compared
        /// with the package. Binary and descriptive attachments are looked up by FileName directly,
        /// all other types by ZipxFiles.GetContentFilePath of it. Any exception, such as a null
        /// relations collection in the foreach, is swallowed, and removals already done stay done.
        /// </summary>
        public void RemoveZombieAttachments()
        {
            try
            {
                if (!Form.Modified && Form.FileName.FileExists())
                {
                    using (IZipxFileController ctrl = ZipxFileController.Open(Form.FileName, null, false, false, false, null))
                    {
                        // Matches are collected first and removed afterwards, because removing
                        // from InternalRelations while the foreach enumerates it would break the
                        // enumeration.
                        var zombieAttachments = new List<InternalRelation>();

                        foreach (var att in Form.ZipxConf.InternalRelations)
                        {
                            if (att.RelationType == InternalRelationType.AttachmentBinary ||
                                att.RelationType == InternalRelationType.AttachmentDescriptive)
                            {
                                if (!ctrl.FileExists(att.FileName))
                                {
                                    zombieAttachments.Add(att);
                                }
                            }
                            else
                            {
                                if (!ctrl.FileExists(ZipxFiles.GetContentFilePath(att.FileName)))
                                {
                                    zombieAttachments.Add(att);
                                }
                            }
                        }

                        if (zombieAttachments.Count > 0)
                        {
                            for (int i = 0; i < zombieAttachments.Count; i++)
                            {
                                Form.ZipxConf.InternalRelations.Remove(zombieAttachments[i]);
                            }
                        }
                    }
                }
            }
            catch
            {
                // do nothing...
            }
        }

        /// <summary>
        /// Fills a binary attachment page with its viewer and, when the mark is not locked, wires
        /// the delete, accept and reject actions; other relation types are left untouched. A
        /// FileName ending in .lws gets a spreadsheet control loaded from the package's bytes, so
        /// zipx must be open and already hold that file. Any other file gets a
        /// BinaryAttachmentControl built from Form.FileName and the relation. The accept and reject
        /// handlers write outcomes into ZipxConf.UnitTrackingChanges and may remove the attachment
        /// through Form.RemoveSelectedAttachment.
        /// </summary>
        public void AddBinaryAttachmentControls(InternalRelation ai, XtraTabPage tab, IZipxFileController zipx)
        {
            if (ai.RelationType == InternalRelationType.AttachmentBinary)
            {
                IBinaryAttachmentControl ctrl;

                if (ai.FileName.IsNotNullOrEmpty() && ai.FileName.EndsWith(".lws"))
                {
                    var lac = new ExcelAttachmentControl(zipx.GetFileData(ai.FileName), MessageBoxController, Form.ZipxConf) { Dock = DockStyle.Fill, Visible = true, InternalRelation = ai };
                    // Spreadsheet edits are forwarded to the form's modified handling, so
                    // worksheet changes count as document changes.
                    lac.Spreadsheet.ModifiedChanged += (sender, e) =>
                    {
                        Form.OnModifiedChanged(sender, e);
                    }; ;

                    ctrl = lac;

                    // Accept and reject buttons appear only for an attachment added or deleted
                    // under tracking that has not yet been accepted or rejected.
                    if (ai.DeleteInTrackingChangesMode || ai.AddedInTrackingChangesMode)
                    {
                        if (!ai.AcceptedOrRejected)
                        {
                            lac.ShowTrackingChangesButtons(true);
                        }
                    }

                    tab.Controls.Add(lac);
                    // The spreadsheet bar is bound to the most recently created spreadsheet
                    // control.
                    Form.spreadsheetBarController.Control = lac.Spreadsheet;
                }
                else
                {
                    // This control takes IsLocked from the mark; the spreadsheet control gets no
                    // such setting here.
                    BinaryAttachmentControl bac = new BinaryAttachmentControl(Form.FileName, ai, MessageBoxController, Form.ZipxConf) { Dock = DockStyle.Fill, Visible = true, IsLocked = Form.ZipxConf.Mark.IsLocked };

                    ctrl = bac;
                    tab.Controls.Add(bac);
                }

                // With a locked mark no delete button is set up and none of the three handlers is
                // attached.
                if (!Form.ZipxConf.Mark.IsLocked)
                {
                    var allowShowButton = true;

                    if (Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                    {
                        // The delete button is hidden when the attachment's last tracked change,
                        // for any attachment unit kind, is a deletion that has not been accepted
                        // or rejected yet.
                        var change = Form.ZipxConf.UnitTrackingChanges.Where(x => x.AttachmentId == ai.Id && x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.ZalacznikBinarny || x.Unit.Unit == RedactionalUnit.ZalacznikWyspa || x.Unit.Unit == RedactionalUnit.Zalacznik)).FirstOrDefault();
                        if (change.IsNotNull() && change.Changes.Count > 0 && change.Changes.Last().Deleted && !ai.AcceptedOrRejected)
                        {
                            allowShowButton = false;
                        }
                    }

                    // ReSharper disable once PossibleNullReferenceException
                    ctrl.ShowDeleteButton(allowShowButton);
                    // Delete goes through RemoveSelectedAttachment, which acts on the selected
                    // tab. When it returns true in tracking mode, the control stays and switches
                    // from the delete button to accept and reject buttons.
                    ctrl.Delete += (sender, e) =>
                    {
                        if (Form.RemoveSelectedAttachment())
                        {
                            IBinaryAttachmentControl bac;

                            bac = sender as IBinaryAttachmentControl;

                            if (Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                            {
                                bac.ShowTrackingChangesButtons(true);
                                bac.ShowDeleteButton(false);
                            }
                        }
                    };

                    // Accepting writes the outcome into the attachment's ZalacznikBinarny unit
                    // change, creating one when none exists. Unlike the delete-button check, only
                    // this unit kind is matched. A newly created unit change joins the collection
                    // only at the end, after its users and items are filled.
                    ctrl.AcceptChanges += (sender, e) =>
                    {
                        IBinaryAttachmentControl sndr = sender as IBinaryAttachmentControl;
                        InternalRelation _ai = sndr.InternalRelation;
                        UnitTrackingChanges unitChanges = Form.ZipxConf.UnitTrackingChanges;
                        var canAddUnitTrackingChange = false;
                        var unitChange = unitChanges.Where(x => x.AttachmentId.Equals(_ai.Id) && x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.ZalacznikBinarny)).FirstOrDefault();
                        if (unitChange.IsNull())
                        {
                            unitChange = new UnitTrackingChange() { VersionName = unitChanges.VersionName, BeforeRtfText = string.Empty, Unit = new UnitTrackingChangeRedactionalUnit() { Id = _ai.Id, Unit = RedactionalUnit.ZalacznikBinarny, UnitNumber = _ai.Number }, AttachmentId = _ai.Id, ParagraphIndex = 0, Users = new UsersTrackingChanges(), AfterRtfText = string.Empty, Changes = new UnitTrackingChangeItems() };
                            canAddUnitTrackingChange = true;
                        }

                        UserTrackingChange userTrackingChange = null;
                        // The adding user's entry is copied from UsersChanges into this unit
                        // change when it is missing. userTrackingChange stays null when that user
                        // is already listed or unknown, and the synthesized item below then falls
                        // back to DateTime.MinValue and green.
                        if (_ai.UserWhoAddAnAttachment.IsNotNullOrEmpty())
                        {
                            var user = unitChange.Users.Where(x => x.Key.Equals(_ai.UserWhoAddAnAttachment)).FirstOrDefault();

                            if (user.IsNull())
                            {
                                userTrackingChange = unitChanges.UsersChanges.Where(x => x.Key.Equals(_ai.UserWhoAddAnAttachment)).FirstOrDefault();

                                if (userTrackingChange.IsNotNull())
                                {
                                    unitChange.Users.Add(userTrackingChange);
                                }
                            }
                        }

                        // The accepting user, read from the editor settings, is added too, unless
                        // already listed or the same entry as the adding user just added.
                        string userWhoAcceptChangeKey = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
                        if (userWhoAcceptChangeKey.IsNotNullOrEmpty())
                        {
                            var user = unitChange.Users.Where(x => x.Key.Equals(userWhoAcceptChangeKey)).FirstOrDefault();

                            if (user.IsNull())
                            {
                                if (userTrackingChange.IsNull() || !userWhoAcceptChangeKey.Equals(userTrackingChange.Key))
                                {
                                    user = unitChanges.UsersChanges.Where(x => x.Key.Equals(userWhoAcceptChangeKey)).FirstOrDefault();

                                    if (user.IsNotNull())
                                    {
                                        unitChange.Users.Add(user);
                                    }
                                }
                            }
                        }

                        // With no items yet, a single Added item is synthesized and marked
                        // Accepted at once. It is authored by the adding user, stamped with the
                        // accepting user and the current time, and its AcceptanceType comes from
                        // the event's Name.
                        if (unitChange.Changes.Count == 0)
                        {
                            unitChange.Changes.Add(new UnitTrackingChangeItem()
                            {
                                AuthorKey = _ai.UserWhoAddAnAttachment,
                                Added = true,
                                Deleted = false,
                                Date = userTrackingChange.IsNotNull() ? userTrackingChange.StartDate : DateTime.MinValue,
                                RemoveChangeUser = string.Empty,
                                RtfText = string.Empty,
                                Text = ai.ToString(),
                                TextColor = userTrackingChange.IsNotNull() ? userTrackingChange.ChangeColorName : Color.Green.ToHex(),
                                UnderlineColor = Color.Empty.ToHex(),
                                Status = UnitTrackingChangeStatus.Accepted,
                                StatusAuthor = userWhoAcceptChangeKey,
                                StatusDate = DateTime.Now,
                                StatusDescription = "Zaakceptowanie dodanie " + _ai.RelationType.GetCategory(),
                                AcceptanceType = e.Name
                            });
                        }
                        else
                        {
                            // Otherwise the latest item is accepted, and its description says
                            // addition or removal according to its Added flag. Accepting a
                            // deletion removes the attachment through
                            // RemoveSelectedAttachment(null, true).
                            UnitTrackingChangeItem unitTrackingChangeItem = unitChange.Changes.LastOrDefault();
                            unitTrackingChangeItem.Status = UnitTrackingChangeStatus.Accepted;
                            unitTrackingChangeItem.StatusAuthor = userWhoAcceptChangeKey;
                            unitTrackingChangeItem.StatusDate = DateTime.Now;
                            unitTrackingChangeItem.StatusDescription = unitTrackingChangeItem.Added ? ("Zaakceptowanie dodanie " + _ai.RelationType.GetCategory()) : ("Zaakceptowanie usunięcie " + _ai.RelationType.GetCategory());
                            unitTrackingChangeItem.AcceptanceType = e.Name;

                            if (unitTrackingChangeItem.Deleted)
                            {
                                Form.RemoveSelectedAttachment(null, true);
                            }
                        }

                        if (canAddUnitTrackingChange)
                        {
                            unitChanges.Add(unitChange);
                        }

                        // The relation is marked settled, so a rebuilt spreadsheet control does
                        // not show the buttons again; the buttons are hidden now and the form is
                        // marked modified.
                        _ai.AcceptedOrRejected = true;
                        sndr.ShowTrackingChangesButtons(false);
                        Form.IsModified = true;
                    };

                    // When the current user added the attachment under tracking, rejecting just
                    // removes it and writes no record. Otherwise a reason dialog opens. Cancelling
                    // it leaves everything unchanged, and on OK its text becomes the status
                    // description.
                    ctrl.RejectChanges += (sender, e) =>
                    {
                        IBinaryAttachmentControl sndr = sender as IBinaryAttachmentControl;
                        InternalRelation _ai = sndr.InternalRelation;
                        string userWhoRejectChangeKey = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);

                        if (_ai.AddedInTrackingChangesMode && _ai.UserWhoAddAnAttachment.IsNotNullOrEmpty() && _ai.UserWhoAddAnAttachment.Equals(userWhoRejectChangeKey))
                        {
                            Form.RemoveSelectedAttachment(null, true);
                            return;
                        }

                        string rejectDescription = "Odrzucono dodanie " + _ai.RelationType.GetCategory();

                        using (SimpleEditorForm reasonForm = new SimpleEditorForm(null) { Text = "Przyczyna odrzucenia:", TrackingChanges = false, ShowDescriptionPanel = false, ShowEditBars = false, Width = 800, Height = 600, StartPosition = FormStartPosition.CenterParent })
                        {
                            if (reasonForm.ShowDialog(Form.MainForm()) == DialogResult.OK)
                            {
                                rejectDescription = reasonForm.EditorText;
                            }
                            else
                            {
                                return;
                            }
                        }

                        // From here the steps mirror AcceptChanges with Rejected status: find or
                        // create the ZalacznikBinarny unit change, add missing users, then record
                        // a new item or update the last one.
                        var changes = Form.ZipxConf.UnitTrackingChanges;
                        var canAddUnitTrackingChange = false;
                        var unitChange = changes.Where(x => x.AttachmentId.Equals(_ai.Id) && x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.ZalacznikBinarny)).FirstOrDefault();
                        if (unitChange.IsNull())
                        {
                            unitChange = new UnitTrackingChange() { VersionName = changes.VersionName, BeforeRtfText = string.Empty, Unit = new UnitTrackingChangeRedactionalUnit() { Id = _ai.Id, Unit = RedactionalUnit.ZalacznikBinarny, UnitNumber = _ai.Number }, AttachmentId = _ai.Id, ParagraphIndex = 0, Users = new UsersTrackingChanges(), AfterRtfText = string.Empty, Changes = new UnitTrackingChangeItems() };
                            canAddUnitTrackingChange = true;
                        }

                        UserTrackingChange userTrackingChange = null;
                        if (_ai.UserWhoAddAnAttachment.IsNotNullOrEmpty())
                        {
                            var user = unitChange.Users.Where(x => x.Key.Equals(_ai.UserWhoAddAnAttachment)).FirstOrDefault();

                            if (user.IsNull())
                            {
                                userTrackingChange = changes.UsersChanges.Where(x => x.Key.Equals(_ai.UserWhoAddAnAttachment)).FirstOrDefault();

                                if (userTrackingChange.IsNotNull())
                                {
                                    unitChange.Users.Add(userTrackingChange);
                                }
                            }
                        }

                        // This key comes from the same settings call as userWhoRejectChangeKey, so
                        // both name the current user. The rejecting user is added unless already
                        // listed or the same entry as the adding user.
                        string userWhoAcceptChangeKey = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
                        if (userWhoAcceptChangeKey.IsNotNullOrEmpty())
                        {
                            var user = unitChange.Users.Where(x => x.Key.Equals(userWhoAcceptChangeKey)).FirstOrDefault();

                            if (user.IsNull())
                            {
                                if (userTrackingChange.IsNull() || !userWhoRejectChangeKey.Equals(userTrackingChange.Key))
                                {
                                    user = changes.UsersChanges.Where(x => x.Key.Equals(userWhoRejectChangeKey)).FirstOrDefault();

                                    if (user.IsNotNull())
                                    {
                                        unitChange.Users.Add(user);
                                    }
                                }
                            }
                        }

                        // A synthesized item is recorded as a deletion by the rejecting user,
                        // already Rejected, with the dialog text as its description.
                        if (unitChange.Changes.Count == 0)
                        {
                            unitChange.Changes.Add(new UnitTrackingChangeItem()
                            {
                                AuthorKey = _ai.UserWhoAddAnAttachment,
                                Added = false,
                                Deleted = true,
                                Date = userTrackingChange.IsNotNull() ? userTrackingChange.StartDate : DateTime.MinValue,
                                RemoveChangeUser = userWhoRejectChangeKey,
                                RtfText = string.Empty,
                                Text = ai.ToString(),
                                TextColor = userTrackingChange.IsNotNull() ? userTrackingChange.ChangeColorName : Color.Green.ToHex(),
                                UnderlineColor = Color.Empty.ToHex(),
                                Status = UnitTrackingChangeStatus.Rejected,
                                StatusAuthor = userWhoRejectChangeKey,
                                StatusDate = DateTime.Now,
                                StatusDescription = rejectDescription,
                                AcceptanceType = e.Name
                            });
                        }
                        else
                        {
                            UnitTrackingChangeItem unitTrackingChangeItem = unitChange.Changes.LastOrDefault();

                            unitTrackingChangeItem.Status = UnitTrackingChangeStatus.Rejected;
                            unitTrackingChangeItem.StatusAuthor = userWhoAcceptChangeKey;
                            unitTrackingChangeItem.StatusDate = DateTime.Now;
                            unitTrackingChangeItem.StatusDescription = rejectDescription;
                            unitTrackingChangeItem.AcceptanceType = e.Name;

                            // Rejecting a tracked addition removes the attachment; rejecting a
                            // tracked deletion keeps it and only closes the item.
                            if (unitTrackingChangeItem.Added)
                            {
                                Form.RemoveSelectedAttachment(null, true);
                            }
                        }

                        if (canAddUnitTrackingChange)
                        {
                            changes.Add(unitChange);
                        }

                        _ai.AcceptedOrRejected = true;
                        sndr.ShowTrackingChangesButtons(false);
                        Form.IsModified = true;
                    };
                }
            }
        }

        /// <summary>
        /// Adds a user-chosen OSR file as a binary attachment flagged IsOsrBinary. It stops when
        /// HasOsr finds one, after that method's warning, or when the document is unsaved. The file
        /// is stored in the package as osr plus the picked file's extension. The relation is
        /// registered with an empty Number and with tracking flags from the current mode and user.
        /// Its page is built without an editor and filled by AddBinaryAttachmentControls.
        /// </summary>
        public void AddBinaryOsr()
        {
            if (HasOsr())
            {
                return;
            }

            if (string.IsNullOrEmpty(Form.FileName))
            {
                MessageBoxController.ShowWarning("Ocenę skutków regulacji można dodać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać ocenę skutków regulacji.");
                return;
            }

            using (var ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Plik PDF (*.pdf)|*.pdf|Wszystkie pliki (*.*)|*.*";
                ofd.Title = "Dodaj plik z oceną skutków regulacji";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    var selectedFile = ofd.FileName;

                    using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                    {
                        var newFileName = "osr." + selectedFile.FileGetExt(true);
                        // This overload of Save takes the source path rather than a byte array.
                        zipx.Save(newFileName, selectedFile);

                        InternalRelation ir = new InternalRelation
                        {
                            AllowReplaceHeaderWhenMarkChanged = false,
                            AmendmentNumber = string.Empty,
                            BinaryAttachmentName = string.Empty,
                            DrawBinaryHeader = false,
                            FileName = newFileName,
                            GenerateSimpleXml = false,
                            Id = string.Empty.GenerateId(),
                            IsConsolidation = false,
                            IsFormatted = false,
                            IsJustificationBinary = false,
                            IsOsrBinary = true,
                            Number = string.Empty,
                            Parent = null,
                            RelationType = InternalRelationType.AttachmentBinary,
                            Title = string.Empty,
                            Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                            AddedInTrackingChangesMode = Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode,
                            UserWhoAddAnAttachment = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false)
                        };

                        // Like the text variants, the collection is created when it is missing.
                        if (Form.ZipxConf.InternalRelations.IsNull())
                        {
                            Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                        }

                        Form.ZipxConf.InternalRelations.Add(ir);

                        // Passing false for createEditor and createHeader leaves an empty page.
                        // The core builder still records the addition when tracking is on and
                        // loading has completed.
                        XtraTabPage page = this.AddAttachmentTab(ir, false, false, false);

                        AddBinaryAttachmentControls(ir, page, zipx);

                        Form.EditorTabs.SelectedTabPage = page;
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether an OSR already exists among the tabs, either as an OsrDocument tab or as
        /// a binary attachment flagged IsOsrBinary. The method shows the matching warning itself
        /// before returning true, so callers only need to return.
        /// </summary>
        private bool HasOsr()
        {
            foreach (XtraTabPage page in Form.EditorTabs.TabPages)
            {
                if (page.Tag.IsNotNull() && page.Tag is InternalRelation && ((page.Tag as InternalRelation).RelationType == InternalRelationType.OsrDocument))
                {
                    MessageBoxController.ShowWarning("Ocena skutków regulacji już znajduje się w tym dokumencie.");
                    return true;
                }

                if (page.Tag.IsNotNull() && page.Tag is InternalRelation && (page.Tag as InternalRelation).RelationType == InternalRelationType.AttachmentBinary && (page.Tag as InternalRelation).IsOsrBinary)
                {
                    MessageBoxController.ShowWarning("Ocena skutków regulacji jako załącznik binarny już znajduje się w tym dokumencie.");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Binary counterpart for the justification. It uses the same guards and flow as
        /// AddBinaryOsr, but with HasJustification, IsJustificationBinary set, and the file stored
        /// as uzasadnienie plus the picked file's extension.
        /// </summary>
        public void AddBinaryJustification()
        {
            if (HasJustification())
            {
                return;
            }

            if (string.IsNullOrEmpty(Form.FileName))
            {
                MessageBoxController.ShowWarning("Uzasadnienie binarne można dodać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać uzasadnienie binarne.");
                return;
            }



            using (var ofd = new OpenFileDialog())
            {
                ofd.Multiselect = false;
                ofd.Filter = "Plik PDF (*.pdf)|*.pdf|Wszystkie pliki (*.*)|*.*";
                ofd.Title = "Dodaj plik z uzasadnieniem";

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    var selectedFile = ofd.FileName;

                    using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                    {
                        var newFileName = "uzasadnienie." + selectedFile.FileGetExt(true);
                        zipx.Save(newFileName, selectedFile);

                        InternalRelation ir = new InternalRelation
                        {
                            AllowReplaceHeaderWhenMarkChanged = false,
                            AmendmentNumber = string.Empty,
                            BinaryAttachmentName = string.Empty,
                            DrawBinaryHeader = false,
                            FileName = newFileName,
                            GenerateSimpleXml = false,
                            Id = string.Empty.GenerateId(),
                            IsConsolidation = false,
                            IsFormatted = false,
                            IsJustificationBinary = true,
                            Number = string.Empty,
                            Parent = null,
                            RelationType = InternalRelationType.AttachmentBinary,
                            Title = string.Empty,
                            Type = Solmeren.Common.Enumerations.SuperiorityType.Master,
                            AddedInTrackingChangesMode = Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode,
                            UserWhoAddAnAttachment = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false)
                        };

                        // Like AddBinaryOsr, this creates InternalRelations when it is missing.
                        if (Form.ZipxConf.InternalRelations.IsNull())
                        {
                            Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                        }

                        Form.ZipxConf.InternalRelations.Add(ir);

                        XtraTabPage page = this.AddAttachmentTab(ir, false, false, false);

                        AddBinaryAttachmentControls(ir, page, zipx);

                        Form.EditorTabs.SelectedTabPage = page;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a spreadsheet attachment using a caller-supplied relation. With createNew the
        /// choice dialog is skipped and an empty workbook is made; otherwise Yes means new, No
        /// means import from a file, and any other answer returns null. The workbook is first
        /// written as an .lws file in the temp directory. It is then stored in the package under
        /// Zalacznik plus the number plus .lws, so AddBinaryAttachmentControls shows it in the
        /// spreadsheet control.
        /// </summary>
        public InternalRelation AddBinaryWorksheet(InternalRelation ai, bool createNew = false)
        {
            if (string.IsNullOrEmpty(Form.FileName))
            {
                MessageBoxController.ShowWarning("Arkusz można dodawać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać arkusz.");
                return null;
            }

            var path = string.Empty;
            // The default of Yes makes createNew behave like choosing the new-sheet button in the
            // dialog.
            var res = DialogResult.Yes;

            if (!createNew)
            {
                res = GetWorksheetDialogResult();
            }

            if (res == DialogResult.Yes)
            {
                // Nowy arkusz:
                path = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".lws");

                using (LegislatorExcelConverter conv = new LegislatorExcelConverter())
                {
                    conv.CreateEmptyWorkbook(path);
                }
            }
            else if (res == DialogResult.No)
            {
                // Wybierz arkusz z stacji:
                string filter = "Arkusz kalkulacyjny|*.xlsx;*.xls;*.xlsm;*.xltx;*.xlt;*.xltm;*.csv;*.ods|Arkusz kalkulacyjny programu Microsoft Excel 97-2003 (*.xls)|*.xls|Arkusz kalkulacyjny programu Microsoft Excel 2007 (*.xlsx)|*.xlsx";

                using (OpenFileDialog ofd = new OpenFileDialog { Filter = filter })
                {
                    if (ofd.ShowDialog(Form) == DialogResult.OK)
                    {
                        // The temp name is the source file's short name plus .lws; the converter
                        // writes the selected worksheet of the source into that new file.
                        path = Path.Combine(ConfigFileController.TempDirectory, ofd.FileName.FileGetShortName() + ".lws");

                        using (LegislatorExcelConverter conv = new LegislatorExcelConverter())
                        {
                            conv.SaveSelectedWorksheetIntoNewFile(ofd.FileName, path);
                        }
                    }
                }
            }
            else
            {
                return null;
            }

            // path stays empty when the file dialog is cancelled, which ends in null with no
            // relation changed.
            if (path.IsNotNullOrEmpty())
            {
                // Jeżeli nie ma zdefiniowanych załączników, to utwórz załączniki:
                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                // Ustaw nowy załącznik:
                ai.RelationType = InternalRelationType.AttachmentBinary;
                ai.FileName = path;
                // The number is one past the highest tab number, and the tracking flags record the
                // current mode and user before GetNewInfo sees the relation.
                ai.Number = string.Format("{0}", this.getLastAttachmentNumber() + 1);

                ai.AddedInTrackingChangesMode = Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode;
                ai.UserWhoAddAnAttachment = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);

                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                if (ai.IsNull())
                {
                    return null;
                }

                using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                {
                    // Trim drops spaces around Number: e.g. " 4" with a temp path ending in .lws
                    // gives Zalacznik4.lws. The extension always comes from the temp path, not the
                    // imported file.
                    ai.FileName = "Zalacznik" + ai.Number.Trim() + Path.GetExtension(path);
                    zipx.Save(ai.FileName, File.ReadAllBytes(path));
                    int attachmentCount = GetAttachmentCount;

                    XtraTabPage page = this.AddAttachmentTab(ai, false, false, false);

                    AddBinaryAttachmentControls(ai, page, zipx);

                    Form.EditorTabs.SelectedTabPage = page;

                    if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                    {
                        UpdateAttachmentFirstTabNumber();
                    }
                }

                // IsModified is set only on this success path; the early returns leave it as it
                // was.
                Form.IsModified = true;

                return ai;
            }

            return null;
        }

        /// <summary>
        /// Overload that builds the relation itself: a generated id, a number one past the highest
        /// tab number, DrawBinaryHeader on, the given amendment number and parent, and the current
        /// tracking mode and user. The worksheet choice, the temp file and the package storage
        /// follow the other overload. A null from GetNewInfo returns null without touching the
        /// package.
        /// </summary>
        public InternalRelation AddBinaryWorksheet(bool createNew = false, string amendmentNumber = "", string parentId = null)
        {
            if (string.IsNullOrEmpty(Form.FileName))
            {
                MessageBoxController.ShowWarning("Arkusz można dodawać jedynie do zapisanych dokumentów. Zapisz akt prawny i spróbuj ponownie dodać arkusz.");
                return null;
            }

            var path = string.Empty;
            var res = DialogResult.Yes;

            if (!createNew)
            {
                res = GetWorksheetDialogResult();
            }

            if (res == DialogResult.Yes)
            {
                // Nowy arkusz:
                path = Path.Combine(ConfigFileController.TempDirectory, string.Empty.GenerateId() + ".lws");

                using (LegislatorExcelConverter conv = new LegislatorExcelConverter())
                {
                    conv.CreateEmptyWorkbook(path);
                }
            }
            else if (res == DialogResult.No)
            {
                // Wybierz arkusz z stacji:
                string filter = "Arkusz kalkulacyjny|*.xlsx;*.xls;*.xlsm;*.xltx;*.xlt;*.xltm;*.csv;*.ods|Arkusz kalkulacyjny programu Microsoft Excel 97-2003 (*.xls)|*.xls|Arkusz kalkulacyjny programu Microsoft Excel 2007 (*.xlsx)|*.xlsx";

                using (OpenFileDialog ofd = new OpenFileDialog { Filter = filter })
                {
                    if (ofd.ShowDialog(Form) == DialogResult.OK)
                    {
                        path = Path.Combine(ConfigFileController.TempDirectory, ofd.FileName.FileGetShortName() + ".lws");

                        using (LegislatorExcelConverter conv = new LegislatorExcelConverter())
                        {
                            conv.SaveSelectedWorksheetIntoNewFile(ofd.FileName, path);
                        }
                    }
                }
            }
            else
            {
                return null;
            }

            if (path.IsNotNullOrEmpty())
            {
                // The number is fixed before the relation is built; e.g. tabs numbered 2 and 5
                // give 6.
                int nr = this.getLastAttachmentNumber() + 1; ;

                // Jeżeli nie ma zdefiniowanych załączników, to utwórz załączniki:
                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                // Ustaw nowy załącznik:
                InternalRelation ai = new InternalRelation
                {
                    RelationType = InternalRelationType.AttachmentBinary,
                    Id = string.Empty.GenerateId(),
                    FileName = path,
                    Number = (nr).ToString(),
                    DrawBinaryHeader = true,
                    AmendmentNumber = amendmentNumber,
                    Parent = parentId,
                    AddedInTrackingChangesMode = Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode,
                    UserWhoAddAnAttachment = Form.ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false)
                };

                ai = InternalRelationUI.GetNewInfo(ai, Form.ZipxConf);

                if (ai.IsNotNull())
                {
                    using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                    {
                        ai.FileName = "Zalacznik" + ai.Number.Trim() + Path.GetExtension(path);

                        zipx.Save(ai.FileName, File.ReadAllBytes(path));
                        int attachmentCount = GetAttachmentCount;

                        XtraTabPage page = this.AddAttachmentTab(ai, false, false, false);

                        AddBinaryAttachmentControls(ai, page, zipx);

                        Form.EditorTabs.SelectedTabPage = page;

                        if (attachmentCount == 1 && string.IsNullOrEmpty(ai.Parent))
                        {
                            UpdateAttachmentFirstTabNumber();
                        }
                    }

                    Form.IsModified = true;

                    return ai;
                }
            }

            return null;
        }

        /// <summary>
        /// Rebuilds a text attachment's header so it shows the relation's current number and, with
        /// updateTitle, a title read from the document. It acts only on Attachment relations that
        /// allow header replacement and whose editor yields an attachment mark. Footnote hyperlinks
        /// in the old header are saved with their centring, and the header is deleted. The
        /// AppendAttachmentUnit command then writes a new header from the relation, the
        /// orientation, a legislator controller and the saved hyperlinks.
        /// </summary>
        public void UpdateAttachmentNumber(XtraTabPage tabp, InternalRelation ir, bool updateTitle = false)
        {
            if (ir.RelationType == InternalRelationType.Attachment && ir.AllowReplaceHeaderWhenMarkChanged)
            {
                EditorControl editor = Form.getEditor(tabp);

                string tekst = string.Empty;

                // Page size and orientation of the first section are captured as int and 1/0
                // before the rebuild and restored at the end.
                var fPaperKind = (int)editor.Document.Sections[0].Page.PaperKind;
                var fLandscape = editor.Document.Sections[0].Page.Landscape ? 1 : 0;

                // The editor gets the form's current package configuration before the mark is
                // read.
                editor.ZipxConf = Form.ZipxConf;
                ModelDocument.AttachmentMark mark = editor.GetAttachmentMark();
                if (mark.IsNotNull())
                {
                    List<HyperlinkInfo> hyperlinks = new List<HyperlinkInfo>();

                    //pobranie hiperlinkow z naglowka
                    DocumentRange docRange = editor.GetAttachmentHeaderRange();
                    bool isCenter = false;
                    if (docRange.IsNotNull() && docRange.Length > 0)
                    {
                        // Only hyperlinks lying wholly inside the header range and whose
                        // NavigateUri starts with the footnote type's description are kept.
                        foreach (Hyperlink hyperlink in editor.Document.Hyperlinks.Where(f => f.Range.Start >= docRange.Start && f.Range.End <= docRange.End && f.NavigateUri.StartsWith(HyperlinkType.Footnote.GetDescription())))
                        {
                            isCenter = false;
                            Paragraph par = editor.Document.Paragraphs.Get(hyperlink.Range.Start);
                            if (par.IsNotNull() && par.Alignment == ParagraphAlignment.Center)
                            {
                                isCenter = true;
                            }

                            hyperlinks.Add(new HyperlinkInfo(hyperlink, editor.Document, isCenter));
                        }

                        // The whole old header is removed before the command appends the new one.
                        editor.Document.Delete(docRange);
                    }

                    // With updateTitle, the relation's Title is replaced by the mark's title when
                    // the mark has one; an empty mark title keeps the old Title.
                    if (updateTitle && mark.Title.IsNotNullOrEmpty())
                    {
                        ir.Title = mark.Title;
                    }

                    // The controller lives only for the command call and is disposed right after
                    // it.
                    using (ControllerLegislator ctrl = new ControllerLegislator(true))
                    {
                        editor.ExecuteCommand(EditorCommandId.AppendAttachmentUnitEditorCommandId, new EditorCommandParameter(EditorCommandParameterId.CommandIdParameterId, ir), new EditorCommandParameter(EditorCommandParameterId.PageLandscapeCommandParameterID, fLandscape.ToBool()), new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, ctrl), new EditorCommandParameter(EditorCommandParameterId.CustomCommandParameterId, hyperlinks), new EditorCommandParameter(EditorCommandParameterId.AddEmptyParagraphCommandParameterId, updateTitle));
                    }

                    //sprawdzenie czy na poczatku znajduje sie jakis pusty akapit i usuniecie go
                    try
                    {
                        // Walks back from the caret deleting blank paragraphs. Each pass reads the
                        // paragraph at the caret and stops at one with non-whitespace text;
                        // otherwise it moves the caret one position before that paragraph and
                        // deletes it. Any exception, such as a position before the document start,
                        // ends the loop silently.
                        while (true)
                        {
                            DocumentRange paragraphRange = editor.Document.Paragraphs.Get(editor.Document.CaretPosition).Range;
                            if (paragraphRange.IsNotNull())
                            {
                                string text = editor.Document.GetText(paragraphRange);
                                if (!text.Trim().IsNullOrEmpty())
                                {
                                    break;
                                }
                                editor.Document.CaretPosition = editor.Document.CreatePosition(paragraphRange.Start.ToInt() - 1);
                                editor.Document.Delete(paragraphRange);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    catch
                    {
                        // do nothing...
                    }

                    // Restores the captured paper kind and orientation, which the rebuild could
                    // otherwise have left changed.
                    editor.Document.Sections[0].Page.PaperKind = (PaperKind)fPaperKind;
                    editor.Document.Sections[0].Page.Landscape = fLandscape.ToBool();

                    // Marks the editor modified so the rebuilt header counts as a change.
                    editor.Modified = true;
                }
            }
        }

        /// <summary>
        /// Update number of first attachment (add numbers for first attachment if it's possible and exists)
        /// </summary>
        public void UpdateAttachmentFirstTabNumber()
        {
            // The first such tab in tab order: an Attachment with an empty Parent. Descriptive and
            // binary attachments are never picked.
            XtraTabPage page = Form.EditorTabs.TabPages.Where(x => x.Tag.IsNotNull() && x.Tag is InternalRelation && (x.Tag as InternalRelation).RelationType == InternalRelationType.Attachment && ((x.Tag as InternalRelation).Parent).IsNullOrEmpty()).FirstOrDefault();

            if (page.IsNotNull())
            {
                // updateTitle is true here, so the relation's title may also be refreshed from the
                // document.
                UpdateAttachmentNumber(page, page.Tag as InternalRelation, true);
            }
        }

        /// <summary>
        /// Returns the control's content as RTF through a throwaway RichEditControl, or an empty
        /// string for a null control. With removeFormatting only the plain text is copied, so the
        /// RTF carries default formatting. Otherwise the RTF is copied and every paragraph's left
        /// indent is set to 0 before it is read back.
        /// </summary>
        private string GetShortRtfText(EditorControl control, bool removeFormatting = false)
        {
            string text = string.Empty;
            if (control.IsNotNull())
            {
                using (RichEditControl richControl = new RichEditControl() { })
                {
                    if (removeFormatting)
                    {
                        richControl.Text = control.Text;
                    }
                    else
                    {
                        richControl.RtfText = control.RtfText;
                        foreach (var p in richControl.Document.Paragraphs)
                        {
                            p.LeftIndent = 0;
                        }
                    }

                    text = richControl.RtfText;
                }
            }

            return text;
        }

        /// <summary>
        /// Add a tracking changes info about deleting an attachment. Method returns FALSE when tracking changes mode is off or the attachment was added in tracking changes mode by the same user
        /// </summary>
        public bool RemoveAttachmentTrackingChangesInfo(InternalRelation internalRelation, EditorControl control = null)
        {
            // Acts only after the package has fully loaded and while tracking mode is on;
            // otherwise returns false and records nothing.
            if (Form.IsZipxLoadedCompleted && Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
            {
                // An attachment added under tracking by the current user is not recorded as
                // deleted, and false reports that no tracked deletion was made.
                if (internalRelation.AddedInTrackingChangesMode && ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false).Equals(internalRelation.UserWhoAddAnAttachment))
                {
                    return false;
                }

                // The relation is flagged deleted before the duplicate check below, so the flag is
                // set even when no new item is added.
                internalRelation.DeleteInTrackingChangesMode = true;

                string text = string.Empty;
                // RTF is captured before and after MarkAsDeleted to give the unit change its
                // before and after states; both are empty without a control.
                string beforeRtfText = GetShortRtfText(control);

                if (control.IsNotNull())
                {
                    control.MarkAsDeleted(control.Document.Range);
                    text = control.Text;
                }
                else
                {
                    // Without a control, only binary attachments get a text, their ToString; other
                    // types keep an empty text.
                    if (internalRelation.RelationType == InternalRelationType.AttachmentBinary)
                    {
                        text = internalRelation.ToString();
                    }
                }
                string afterRtfText = GetShortRtfText(control);

                RedactionalUnit type = GetAttachmentUnitType(internalRelation);
                // The current user's entry is then looked up in UsersChanges and created through
                // AddUser when missing, and its colour is used for both text and underline.
                string authorKey = ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);
                // A user with no entry yet (renamed in the options) gets one, as on opening.
                var user = Form.ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key.Equals(authorKey)).FirstOrDefault() ?? Form.ZipxConf.UnitTrackingChanges.AddUser(Form.GetTrackingChangesUser());

                // Any attachment unit kind matches, so a deletion joins an earlier addition record
                // for the same attachment.
                var unitChange = Form.ZipxConf.UnitTrackingChanges.Where(x => x.AttachmentId == internalRelation.Id && x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.ZalacznikBinarny || x.Unit.Unit == RedactionalUnit.ZalacznikWyspa || x.Unit.Unit == RedactionalUnit.Zalacznik)).FirstOrDefault();
                UnitTrackingChangeItem unitChangeItem = new UnitTrackingChangeItem()
                {
                    Added = false,
                    AuthorKey = authorKey,
                    Date = DateTime.Now,
                    Deleted = true,
                    Status = UnitTrackingChangeStatus.Waiting,
                    RtfText = afterRtfText,
                    Text = text,
                    TextColor = user.ChangeColorName,
                    UnderlineColor = user.ChangeColorName
                };

                if (unitChange.IsNotNull())
                {
                    // When a deletion is already the last item, nothing is added and true is
                    // returned without marking the form modified.
                    if (unitChange.Changes.Count > 0 && unitChange.Changes.Last().Deleted)
                    {
                        return true;
                    }

                    unitChange.Changes.Add(unitChangeItem);

                    // The author is added to the unit's users only once.
                    if (unitChange.Users.Where(x => x.Key.Equals(authorKey)).Count() == 0)
                    {
                        unitChange.Users.Add(user);
                    }
                }
                else
                {
                    // First record for this attachment: the unit kind comes from
                    // GetAttachmentUnitType and the unit number from the relation's Number.
                    unitChange = new UnitTrackingChange()
                    { 
                        VersionName = Form.ZipxConf.UnitTrackingChanges.VersionName, 
                        AfterRtfText = afterRtfText, 
                        AttachmentId = internalRelation.Id, 
                        BeforeRtfText = beforeRtfText, 
                        Unit = new UnitTrackingChangeRedactionalUnit() { Id = internalRelation.Id, Unit = type, UnitNumber = internalRelation.Number }, 
                        ParagraphIndex = 0, 
                        Users = new UsersTrackingChanges() { user }, 
                        Changes = new UnitTrackingChangeItems() { unitChangeItem } 
                    };

                    Form.ZipxConf.UnitTrackingChanges.Add(unitChange);
                }


                Form.IsModified = true;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Add a tracking changes info about adding an attachment
        /// </summary>
        public void AddAttachmentTrackingChangesInfo(InternalRelation internalRelation, EditorControl control = null)
        {
            if (internalRelation.IsNull())
            {
                throw new ArgumentNullException("internalRelation");
            }

            // Records only after loading completes, while tracking is on, and only when the
            // attachment has no unit change of any attachment kind yet, so a second call for the
            // same attachment adds nothing.
            if (Form.IsZipxLoadedCompleted && Form.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
            {
                var unitChange = Form.ZipxConf.UnitTrackingChanges.Where(x => x.AttachmentId == internalRelation.Id && x.Unit.IsNotNull() && (x.Unit.Unit == RedactionalUnit.ZalacznikBinarny || x.Unit.Unit == RedactionalUnit.ZalacznikWyspa || x.Unit.Unit == RedactionalUnit.Zalacznik)).FirstOrDefault();

                if (unitChange.IsNull())
                {
                    // Before marking, the content is captured as plain-text RTF for the before
                    // state; after MarkAsAdded, the formatted RTF becomes the after state. Both
                    // are empty without a control.
                    string text = GetShortRtfText(control, true);

                    if (control.IsNotNull())
                    {
                        control.MarkAsAdded(control.Document.Range);
                    }

                    string afterRtfText = GetShortRtfText(control);
                    RedactionalUnit type = GetAttachmentUnitType(internalRelation);
                    string authorKey = ConfigFileController.ConfigFile.EditorSettings.GetTrackingChangesUserName(false);

                    // The current user's entry is reused or created through AddUser, and its
                    // colour marks the item's text.
                    var user = Form.ZipxConf.UnitTrackingChanges.UsersChanges.Where(x => x.Key.Equals(authorKey)).FirstOrDefault() ?? Form.ZipxConf.UnitTrackingChanges.AddUser(Form.GetTrackingChangesUser());
                    var unitChangeItem = new UnitTrackingChangeItem()
                    {
                        Added = true,
                        AuthorKey = authorKey,
                        Date = DateTime.Now,
                        Deleted = false,
                        Status = UnitTrackingChangeStatus.Waiting,
                        RtfText = afterRtfText,
                        Text = control.IsNotNull() ? control.Text.Trim() : string.Empty,
                        TextColor = user.ChangeColorName
                    };

                    unitChange = new UnitTrackingChange()
                    {
                        VersionName = Form.ZipxConf.UnitTrackingChanges.VersionName,
                        AfterRtfText = afterRtfText,
                        AttachmentId = internalRelation.Id,
                        BeforeRtfText = text,
                        Unit = new UnitTrackingChangeRedactionalUnit() { Id = internalRelation.Id, Unit = type, UnitNumber = internalRelation.Number },
                        ParagraphIndex = 0,
                        Users = new UsersTrackingChanges() { user },
                        Changes = new UnitTrackingChangeItems() { unitChangeItem }
                    };

                    Form.ZipxConf.UnitTrackingChanges.Add(unitChange);
                }
            }
        }

        /// <summary>
        /// Binary maps to ZalacznikBinarny and descriptive to ZalacznikWyspa; every other relation
        /// type, justification and OSR included, counts as Zalacznik.
        /// </summary>
        private RedactionalUnit GetAttachmentUnitType(InternalRelation internalRelation)
        {
            var type = RedactionalUnit.Zalacznik;
            if (internalRelation.RelationType == InternalRelationType.AttachmentBinary)
                type = RedactionalUnit.ZalacznikBinarny;
            else if (internalRelation.RelationType == InternalRelationType.AttachmentDescriptive)
                type = RedactionalUnit.ZalacznikWyspa;
            return type;
        }

        /// <summary>
        /// Numbers the chosen files starting one past the highest Number among all
        /// ZipxConf.InternalRelations, not tabs, or from 1 when there are none. nr increments once
        /// per file, whether or not that file is added; e.g. relations 1 and 2 with three files try
        /// 3, 4 and 5.
        /// </summary>
        private void AddMultipleBinaryAttachmentTabs(string[] fileNames)
        {
            int nr = 1;

            if (Form.ZipxConf.InternalRelations.IsNotNull() && Form.ZipxConf.InternalRelations.Count > 0)
            {
                nr = Form.ZipxConf.InternalRelations.Max(x => x.Number.ToInt()) + 1;
            }

            foreach (var fileName in fileNames)
            {
                this.AddMultipleBinaryAttachmentTabs(fileName, nr);
                nr++;
            }
        }

        /// <summary>
        /// Adds one file as a binary attachment, showing its name on the wait form and calling
        /// DoEvents between steps so the form keeps repainting during the batch.
        /// </summary>
        private void AddMultipleBinaryAttachmentTabs(string fileName, int nr)
        {
            WaitForm.Show("Zapisywanie", string.Format("Dodawanie pliku '{0}' jako załącznika binarnego...", Path.GetFileName(fileName)));
            Application.DoEvents();

            // A number taken from the file name wins over nr. The lowercased name without
            // extension goes through Remove with the listed words and then ToInt, and any nonzero
            // result replaces nr, so a name like zalacznik_7 can carry its own number.
            int nrTemp = Path.GetFileNameWithoutExtension(fileName).ToLower().Remove(new string[] { "zalacznik", "_", "załącznik" }).ToInt();

            if (nrTemp != 0)
            {
                nr = nrTemp;
            }

            // A number already shown on any tab is skipped without a message, so when two files
            // resolve to the same number, only the first is added.
            if (nr != 0 && CheckAttachmentNumber(nr))
            {

                // Jeżeli nie ma zdefiniowanych załączników, to utwórz załączniki:
                if (Form.ZipxConf.InternalRelations.IsNull())
                {
                    Form.ZipxConf.InternalRelations = new InternalRelations { Id = Form.ZipxConf.Mark.Id };
                }

                // Registered with the source path as FileName and the document options'
                // DrawBinaryHeader setting; below, the path is read and then replaced by the
                // package name.
                var ai = Form.ZipxConf.InternalRelations.Add(Solmeren.Common.Enumerations.SuperiorityType.Master, InternalRelationType.AttachmentBinary,
                    string.Empty.GenerateId(), fileName, nr.ToString(), "", "", "",
                    false, Form.ZipxConf.DocumentOptions.ZalacznikBinarny.DrawBinaryHeader, "", true, false, false,
                    null);

                Application.DoEvents();

                using (IZipxFileController zipx = ZipxFileController.Open(Form.FileName, null, false, false))
                {
                    var p = ai.FileName;
                    // The package name is Zalacznik plus the trimmed number plus the source
                    // extension; e.g. nr 3 and report.pdf give Zalacznik3.pdf.
                    ai.FileName = "Zalacznik" + ai.Number.Trim() + Path.GetExtension(p);

                    zipx.Save(ai.FileName, File.ReadAllBytes(p));

                    // selectNewTab is true, so each added page becomes the selected one in turn.
                    // No editor is created, and this path does no first-tab renumbering.
                    var page = this.AddAttachmentTab(ai, true);

                    AddBinaryAttachmentControls(ai, page, zipx);
                }

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns false when any relation tab's Number, trimmed and lowercased, equals nr as text;
        /// e.g. nr 3 collides with " 3 " but not with "03".
        /// </summary>
        private bool CheckAttachmentNumber(int nr)
        {
            foreach (XtraTabPage page in Form.EditorTabs.TabPages)
            {
                if (page.Tag.IsNotNull() && page.Tag is InternalRelation)
                {
                    InternalRelation ir = page.Tag as InternalRelation;

                    if (ir.IsNotNull() && ir.Number.ToLower().Trim() == nr.ToString().ToLower().Trim())
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Highest Number among relation tabs, or 0 when there are none; the as-cast gives null for
        /// other tags, which are skipped. E.g. tabs 1, 4 and 2 give 4.
        /// </summary>
        private int getLastAttachmentNumber()
        {
            var lastAttachmentNumber = 0;

            foreach (XtraTabPage page in Form.EditorTabs.TabPages)
            {
                InternalRelation ir = page.Tag as InternalRelation;

                if (ir.IsNotNull() && ir.Number.ToInt() > lastAttachmentNumber)
                {
                    lastAttachmentNumber = ir.Number.ToInt();
                }
            }

            return lastAttachmentNumber;
        }

        /// <summary>
        /// Yes stands for the new-sheet button, No for the from-file button, and the second button
        /// is the default; any other result makes the callers return null.
        /// </summary>
        private DialogResult GetWorksheetDialogResult()
        {
            return BetterDialog.ShowDialog(Application.ProductName, "Dodaj arkusz kalkulacyjny", "Utwórz załącznik zawierający arkusz kalkulacyjny", "Nowy", "Z pliku", string.Empty, DialogResult.Yes, DialogResult.No, DialogResult.None, BetterDialog.GetLargeSystemIcon(MessageBoxIcon.Question), DevExpress.LookAndFeel.UserLookAndFeel.Default, MessageBoxDefaultButton.Button2);
        }

        /// <summary>
        /// Justification counterpart of HasOsr: returns true, after its own warning, when a
        /// Justification tab or a binary attachment flagged IsJustificationBinary exists.
        /// </summary>
        private bool HasJustification()
        {
            foreach (XtraTabPage page in Form.EditorTabs.TabPages)
            {
                if (page.Tag.IsNotNull() && page.Tag is InternalRelation && (page.Tag as InternalRelation).RelationType == InternalRelationType.Justification)
                {
                    MessageBoxController.ShowWarning("Uzasadnienie już znajduje się w tym dokumencie.");
                    return true;
                }

                if (page.Tag.IsNotNull() && page.Tag is InternalRelation && (page.Tag as InternalRelation).RelationType == InternalRelationType.AttachmentBinary && (page.Tag as InternalRelation).IsJustificationBinary)
                {
                    MessageBoxController.ShowWarning("Uzasadnienie jako załącznik binarny już znajduje się w tym dokumencie.");
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts every tab tagged with an InternalRelation of any type, justification, OSR and
        /// binary tabs included; the add methods read it before adding their tab.
        /// </summary>
        private int GetAttachmentCount
        {
            get
            {
                int count = 0;

                foreach (XtraTabPage page in Form.EditorTabs.TabPages)
                {
                    if (page.Tag.IsNotNull() && page.Tag is InternalRelation)
                    {
                        count++;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Attachment and AttachmentBinary share the attachment tab creator; types without a case
        /// get null.
        /// </summary>
        private ITabbedDocumentEditor CreateTabbedDocumentEditor(InternalRelation relation)
        {
            switch (relation.RelationType)
            {
                case InternalRelationType.Attachment:
                case InternalRelationType.AttachmentBinary:
                    return new LegalActAttachmentTabCreator(relation);

                case InternalRelationType.Justification:
                    return new LegalActJustificationTabCreator(relation);

                case InternalRelationType.OsrDocument:
                    return new LegalActOsrTabCreator(relation);

                case InternalRelationType.AttachmentDescriptive:
                    return new LegalActAttachmentDescriptiveTabCreator(relation);

                default:
                    return null;
            }
        }

        #endregion
    }
}
