/*
 * Renumbers the attachment tabs of the open editor form and renames their files inside the ZIPX
 * package to match. It gathers tabs whose tag is an internal relation, other than justification
 * and OSR ones, into a tree by their Parent id, and numbers each sibling group from 1 in tab
 * order. For each relation it then rewrites the number, file name, tab caption and the entry in
 * the configuration's relation map. Before these renames, every attachment file in the package is
 * moved to an underscore-prefixed name, so two attachments trading numbers do not collide.
 * RenumerateAttachment and RenumerateAttachmentBinary do the same for a single tab with a number
 * the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Legislator.Forms;
using Solmeren.Common;
using VELVENEX.Editor.Core.Controls;
using Solmeren.Zipx;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using System.IO;
using DevExpress.XtraRichEdit;
using System.Windows.Forms;
using DevExpress.XtraTab;
using Solmeren.Zipx.Package.Properties;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.UI.Forms.EditFormFunctionality
{
    /// <summary>
    /// Works on the tabs and ZIPX configuration of the EditorForm passed to the base class, reached
    /// through Form.
    /// </summary>
    internal class RenumerateAttachmentsHelper : EditFormHelper
    {
        public RenumerateAttachmentsHelper(EditorForm form) : base(form)
        {
        }

        /// <summary>
        /// Returns true only when the user answered Yes and the renumbering ran; an exception from
        /// RenumerateAllAttachments propagates to the caller.
        /// </summary>
        public bool RenumerateAllAttachmentsWithDialog()
        {
            if (MessageBoxController.ShowQuestion("Czy chcesz przenumerować załączniki?") == DialogResult.Yes)
            {
                RenumerateAllAttachments();
                return true;
            }
            return false;
        }

        public void RenumerateAllAttachments()
        {
            // Processes pending window messages before the renaming starts.
            Application.DoEvents();

            // The tree is built while file names are still unchanged, and the new numbers come
            // from tab order and Parent ids, not from the relations' current numbers.
            List<RenumerateAttachmentsItem> rootItems = CreateRootItems();
            CreateTree(rootItems);
            UpdateTree(rootItems);

            // Prefixes attachment files with an underscore in the package, only when the form's
            // file exists on disk; ir.FileName then holds the prefixed name, which the loop below
            // reads as the old name.
            TemporaryRenumerateAllAttachments();

            foreach (XtraTabPage tab in Form.EditorTabs.TabPages)
            {
                if (tab.Tag is InternalRelation ir)
                {
                    // Tabs whose relation was not put in the tree, such as justification or OSR
                    // tabs, get null here and are left untouched.
                    var item = FindItem(ir, rootItems);
                    if (item.IsNotNull())
                    {
                        string oldFileName = ir.FileName.ToString();

                        // Compares with the dotted path (e.g. "2.1" for the first child of the
                        // second root) but stores only the item's position among its siblings,
                        // e.g. "1".
                        if (ir.Number != item.ToString())
                        {
                            ir.Number = item.NewNumber.ToString();
                        }

                        string newFileName = ir.GetDefaultFileName(Form.ZipxConf.InternalRelations);
                        // With a file on disk the old name carries the temporary underscore
                        // prefix; without one nothing was prefixed, and the names differ only if
                        // the new number changed the default name.
                        if (oldFileName != newFileName)
                        {
                            if (Form.FileName.FileExists())
                            {
                                using (var z = ZipxFileController.Open(Form.FileName))
                                {
                                    // Binary attachments are stored under their plain name,
                                    // document attachments under the content path that
                                    // ZipxFiles.GetContentFilePath builds.
                                    ZipxFileInfo oldZfi = ir.RelationType == InternalRelationType.AttachmentBinary ? new ZipxFileInfo(oldFileName) : ZipxFiles.GetContentFilePath(oldFileName);
                                    ZipxFileInfo newZfi = ir.RelationType == InternalRelationType.AttachmentBinary ? new ZipxFileInfo(newFileName) : ZipxFiles.GetContentFilePath(newFileName);

                                    // Throwing here stops the loop: tabs handled earlier keep
                                    // their new names and later ones keep their prefixed names.
                                    if (z.GetFilePath(newZfi).FileExists())
                                    {
                                        throw new Exception($"Plik o nazwie '{newZfi}' znajduje się już w ZIPX! Nie można zmienić nazwy pliku.");
                                    }

                                    // If the rename fails, the old entry is deleted and the tab's
                                    // editor content is written to the temporary directory, then
                                    // saved into the package under the new name.
                                    if (!z.RenameFile(oldZfi.Path, newZfi.Path))
                                    {
                                        z.FileDelete(oldZfi, true);

                                        EditorControl edit = Form.getEditor(tab);
                                        var tempFileName = Path.Combine(Form.ZipxTemporaryDirectory, newFileName);
                                        edit.SaveDocument(tempFileName, edit.DefaultFormat);

                                        z.Save(newZfi, tempFileName, false);
                                    }
                                }
                            }

                            ir.FileName = newFileName;

                            Form.DocumentTabsHelper.UpdateAttachmentNumber(tab, ir, true);
                        }

                        // The relation is written back to the tab and to the configuration's
                        // relation map even when no rename happened, and the caption is rebuilt
                        // from the new number.
                        tab.Tag = ir;
                        tab.Text = ir.GetTabName(Form.ZipxConf.InternalRelations);

                        Form.ZipxConf.InternalRelations[ir.Id] = ir;
                    }
                }
            }
        }

        /// <summary>
        /// Renumbers a single binary attachment tab; number must be non-empty and not "0", and
        /// oldFileName defaults to the relation's current file name. A newFileName that exists on
        /// disk is taken as a replacement file: the old entry is deleted and that file is stored
        /// under the default name. Otherwise the package entry is renamed to the default name,
        /// falling back to copying its bytes and deleting the old entry.
        /// </summary>
        public InternalRelation RenumerateAttachmentBinary(XtraTabPage tab, InternalRelation ir, string number, string oldFileName = null, string newFileName = null)
        {
            if (tab.IsNull())
            {
                throw new Exception("Nie przekazano zakładki!");
            }

            if (ir.IsNull())
            {
                throw new Exception("Nie przekazano relacji!");
            }

            if (number.IsNullOrEmpty() || number == "0")
            {
                throw new Exception("Nie przekazano numeru załącznika!");
            }

            if (oldFileName.IsNullOrEmpty())
            {
                oldFileName = ir.FileName.ToString();
            }

            if (ir.Number != number)
            {
                ir.Number = number;
            }

            string defaultFileName = ir.GetDefaultFileName(Form.ZipxConf.InternalRelations);
            if (newFileName.IsNullOrEmpty())
            {
                newFileName = defaultFileName;
            }

            // When both names are equal the package is not touched, but the caption and relation
            // map are still updated below.
            if (oldFileName != newFileName)
            {
                if (Form.FileName.FileExists())
                {
                    using (var z = ZipxFileController.Open(Form.FileName))
                    {
                        // Refuses only when no replacement file exists on disk and the default
                        // name is already taken in the package.
                        if (!newFileName.FileExists() && z.FileExists(defaultFileName))
                        {
                            throw new Exception($"Plik o nazwie '{defaultFileName}' znajduje się już w ZIPX! Nie można zmienić nazwy pliku.");
                        }

                        if (newFileName.FileExists())
                        {
                            z.FileDelete(oldFileName, true);
                            z.Save(defaultFileName, newFileName, false);
                        }
                        else
                        {
                            if (!z.RenameFile(oldFileName, defaultFileName))
                            {
                                byte[] fileData = z.GetFileData(oldFileName);
                                z.Save(defaultFileName, fileData, false);

                                z.FileDelete(oldFileName, true);
                            }
                        }
                    }
                }

                // The relation takes the default name, not newFileName, even when the caller
                // supplied a replacement file path.
                ir.FileName = defaultFileName;

                // Refreshes the tab's binary attachment view, if it has one, with the renamed
                // relation.
                var attachment = tab.GetControl<BinaryAttachmentControl>();
                if (attachment.IsNotNull())
                {
                    attachment.Update(ir);
                }
            }

            tab.Tag = ir;
            tab.Text = ir.GetTabName(Form.ZipxConf.InternalRelations);

            Form.ZipxConf.InternalRelations[ir.Id] = ir;

            return ir;
        }

        /// <summary>
        /// Renumbers a single document attachment tab with the same argument checks as
        /// RenumerateAttachmentBinary. Unlike it, both names go through the content path, and the
        /// fallback saves the tab's editor content. The relation keeps newFileName, which differs
        /// from the default name when the caller supplies one.
        /// </summary>
        public InternalRelation RenumerateAttachment(XtraTabPage tab, InternalRelation ir, string number, string oldFileName = null, string newFileName = null)
        {
            if (tab.IsNull())
            {
                throw new Exception("Nie przekazano zakładki!");
            }

            if (ir.IsNull())
            {
                throw new Exception("Nie przekazano relacji!");
            }

            if (number.IsNullOrEmpty() || number == "0")
            {
                throw new Exception("Nie przekazano numeru załącznika!");
            }

            if (oldFileName.IsNullOrEmpty())
            {
                oldFileName = ir.FileName.ToString();
            }

            if (ir.Number != number)
            {
                ir.Number = number;
            }

            string defaultFileName = ir.GetDefaultFileName(Form.ZipxConf.InternalRelations);
            if (newFileName.IsNullOrEmpty())
            {
                newFileName = defaultFileName;
            }

            if (oldFileName != newFileName)
            {
                if (Form.FileName.FileExists())
                {
                    using (var z = ZipxFileController.Open(Form.FileName))
                    {
                        string oldFileNameStr = ZipxFiles.GetContentFilePath(oldFileName).Path;
                        string newFileNameStr = ZipxFiles.GetContentFilePath(newFileName).Path;

                        if (z.FileExists(newFileNameStr))
                        {
                            throw new Exception($"Plik o nazwie '{newFileNameStr}' znajduje się już w ZIPX! Nie można zmienić nazwy pliku.");
                        }

                        if (!z.RenameFile(oldFileNameStr, newFileNameStr))
                        {
                            z.FileDelete(oldFileNameStr, true);

                            EditorControl edit = Form.getEditor(tab);
                            // The temporary copy is written under newFileName as given, not under
                            // its content path.
                            string filePath = Path.Combine(Form.ZipxTemporaryDirectory, newFileName);
                            edit.SaveDocument(filePath, edit.DefaultFormat);

                            z.Save(newFileNameStr, filePath, false);
                        }
                    }
                }

                ir.FileName = newFileName;

                Form.DocumentTabsHelper.UpdateAttachmentNumber(tab, ir, true);
            }

            tab.Tag = ir;
            tab.Text = ir.GetTabName(Form.ZipxConf.InternalRelations);

            Form.ZipxConf.InternalRelations[ir.Id] = ir;

            return ir;
        }

        #region Privates
        /// <summary>
        /// Opens the package once for all tabs and skips justification and OSR relations, matching
        /// the tree filters; ir.FileName takes the prefixed name whatever RenameFile returns.
        /// </summary>
        private void TemporaryRenumerateAllAttachments()
        {
            if (Form.FileName.FileExists())
            {
                using (var z = ZipxFileController.Open(Form.FileName))
                {
                    foreach (XtraTabPage tab in Form.EditorTabs.TabPages)
                    {
                        if (tab.Tag is InternalRelation ir)
                        {
                            if (ir.IsNotNull() && !ir.IsJustificationBinary && !ir.IsOsrBinary && ir.RelationType != InternalRelationType.Justification && ir.RelationType != InternalRelationType.OsrDocument)
                            {
                                if (ir.RelationType == InternalRelationType.Attachment || ir.RelationType == InternalRelationType.AttachmentDescriptive)
                                {
                                    // A document attachment with no file at its package path is
                                    // first written out from the tab's RichEditControl in OpenXml
                                    // format, so there is something to rename.
                                    string sourceFileName = z.GetFilePath(ZipxFiles.GetContentFilePath(ir.FileName));
                                    if (!sourceFileName.FileExists())
                                    {
                                        RichEditControl richEditControl = tab.GetControl<RichEditControl>();
                                        if (richEditControl.IsNotNull())
                                        {
                                            richEditControl.SaveDocument(sourceFileName, DevExpress.XtraRichEdit.DocumentFormat.OpenXml);
                                        }
                                    }

                                    // A file named a.docx becomes _a.docx, under the same content
                                    // folder.
                                    string fileName = "_" + ir.FileName;
                                    z.RenameFile(ZipxFiles.GetContentFilePath(ir.FileName).Path, ZipxFiles.GetContentFilePath(fileName).Path);
                                    ir.FileName = fileName;
                                }
                                else if (ir.RelationType == InternalRelationType.AttachmentBinary)
                                {
                                    string fileName = "_" + ir.FileName;
                                    z.RenameFile(ir.FileName, fileName);
                                    ir.FileName = fileName;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search by relation Id: it checks the whole current level before descending
        /// into each item's children in order, and returns null when nothing matches, including for
        /// an empty list.
        /// </summary>
        private RenumerateAttachmentsItem FindItem(InternalRelation ir, List<RenumerateAttachmentsItem> items)
        {
            var item = items.Where(x => x.Relation.Id == ir.Id).FirstOrDefault();
            if (item.IsNotNull())
            {
                return item;
            }

            foreach (RenumerateAttachmentsItem i in items)
            {
                var ret = FindItem(ir, i.Items);
                if (ret.IsNotNull())
                {
                    return ret;
                }
            }

            return null;
        }

        /// <summary>
        /// Roots are the tab relations with an empty Parent, in tab order, excluding justification
        /// and OSR relations; tabs with a null Tag are skipped.
        /// </summary>
        private List<RenumerateAttachmentsItem> CreateRootItems()
        {
            List<RenumerateAttachmentsItem> items = new List<RenumerateAttachmentsItem>();
            foreach (XtraTabPage tab in Form.EditorTabs.TabPages)
            {
                if (tab.Tag.IsNotNull())
                {
                    var ir = tab.Tag as InternalRelation;
                    if (!ir.IsJustificationBinary && !ir.IsOsrBinary && ir.RelationType != InternalRelationType.Justification && ir.RelationType != InternalRelationType.OsrDocument && (tab.Tag as InternalRelation).Parent.IsNullOrEmpty())
                    {
                        items.Add(new RenumerateAttachmentsItem() { Relation = ir, TabPage = tab });
                    }
                }
            }
            return items;
        }

        /// <summary>
        /// Attaches to each item every tab whose relation's Parent equals the item's relation Id,
        /// in tab order, then recurses into each new child, so the tree can be any depth; each
        /// level rescans all tabs.
        /// </summary>
        private void CreateTree(List<RenumerateAttachmentsItem> items)
        {
            foreach (RenumerateAttachmentsItem item in items)
            {
                foreach (XtraTabPage tab in Form.EditorTabs.TabPages)
                {
                    if (tab.Tag.IsNotNull())
                    {
                        var ir = tab.Tag as InternalRelation;
                        if (!ir.IsJustificationBinary && !ir.IsOsrBinary && ir.RelationType != InternalRelationType.Justification && ir.RelationType != InternalRelationType.OsrDocument && (tab.Tag as InternalRelation).Parent == item.Relation.Id)
                        {
                            RenumerateAttachmentsItem bi = new RenumerateAttachmentsItem(item) { Relation = ir, TabPage = tab };
                            item.Items.Add(bi);

                            CreateTree(new List<RenumerateAttachmentsItem>() { bi });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Numbers each sibling list from 1 in list order and recurses. For example, roots A and B,
        /// where B has children C and D, give A=1, B=2, C=1 and D=2, which ToString renders as "1",
        /// "2", "2.1" and "2.2".
        /// </summary>
        private void UpdateTree(List<RenumerateAttachmentsItem> items)
        {
            if (items.IsNotNull())
            {
                int i = 1;
                foreach (RenumerateAttachmentsItem item in items)
                {
                    item.NewNumber = i;
                    i++;

                    UpdateTree(item.Items);
                }
            }
        }
        #endregion

    }

    /// <summary>
    /// A node of the numbering tree, linking a relation to its tab, its new sibling number and its
    /// parent node; Parent is fixed by the constructor and is null for roots.
    /// </summary>
    internal class RenumerateAttachmentsItem
    {
        #region Properties
        public InternalRelation Relation { get; set; }
        public XtraTabPage TabPage { get; set; }
        public int NewNumber { get; set; }
        public RenumerateAttachmentsItem Parent { get; }
        public List<RenumerateAttachmentsItem> Items { get; }
        #endregion

        public RenumerateAttachmentsItem(RenumerateAttachmentsItem parent = null)
        {
            Items = new List<RenumerateAttachmentsItem>();
            Parent = parent;
        }

        /// <summary>
        /// Builds the dotted number by recursing through Parent: a root numbered 3 gives "3", and
        /// its second child gives "3.2".
        /// </summary>
        public override string ToString()
        {
            if (Parent.IsNull())
            {
                return string.Format("{0}", NewNumber);
            }
            else
            {
                return string.Format("{0}.{1}", Parent, NewNumber);
            }
        }
    }
}
