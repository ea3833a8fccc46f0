/*
 * Keeps a tree view, an HTML editor document, an XML text view and a print preview in step for one
 * project document, and restructures that document either by moving elements or by turning pasted
 * text into structured elements. The tree is built from the temporary HTML file, and selecting a
 * node sets CurrentElement, raises the click handling, searches the XML view for the node's id and
 * jumps the preview to that id's bookmark. Every move, whether from the buttons, indent/outdent or
 * drag-and-drop, works on an XML copy of the editor content; the copy is reloaded into the editor
 * and the moved node is then reselected. Pasted text is split into lines, and each line is
 * classified by its leading marker and inserted relative to CurrentElement, which carries the
 * position from one line to the next; the tree is rebuilt once at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.Zip.Package;
using Solmeren.Zipx.XmlEditor;
using VELVENEX.Configuration;
using VELVENEX.Data;
using VELVENEX.Project.Excel.Zipx;
using Solmeren.Zip.File;
using Solmeren.Windows.Forms;
using Solmeren.Windows.Forms.Common;
using System.Drawing;
using Solmeren.Common;
using System.Collections.Generic;
using System.Web;

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        #region Preview

        /// <summary>
        /// Refreshes the preview after the project file has been written out. With HTML viewers
        /// enabled it navigates to the temporary printable HTML file; otherwise it tears down and
        /// recreates the document viewer around the preview file. In both cases it finally jumps to
        /// the current element's page, and any failure is logged and then rethrown to the caller.
        /// </summary>
        private void reloadViewerAfterTransfer()
        {
            try
            {
                DoProgress("Wyświetlanie wersji do podglądu...");

                if (HtmlViewersEnabled)
                {
                    if (File.Exists(ProjectFile.TempPrintableHtmlFilePath))
                    {
                        // A disposed HTML viewer cannot be navigated, so a new one is created,
                        // wired to the link handler and docked into the preview panel before the
                        // file is loaded.
                        if(HtmlViewer.IsDisposed)
                        {
                            HtmlViewer = null;
                            HtmlViewer = new System.Windows.Forms.WebBrowserControl { Dock = DockStyle.Fill, StatusBarVisible = false, SaveAsPDFButtonVisible = false };
                            HtmlViewer.LinkCliked += new EventHandler<Solmeren.CommonClasses.EventArgs<WebBrowserNavigatingEventArgs>>(HtmlViewerTjOrTh_LinkCliked);
                            pnlPreview.Controls.Add(HtmlViewer);
                        }
                        // The printable file is adjusted on disk with the form's background
                        // colour, as a hex string, before it is loaded, so the preview matches the
                        // current colours.
                        Solmeren.Zipx.Package.RootElements.HtmlFiles.HtmlFile.FixPreview(ProjectFile.TempPrintableHtmlFilePath, getFormBackgroundColor().ToHex());
                        HtmlViewer.Navigate(ProjectFile.TempPrintableHtmlFilePath);
                    }
                }
                else {
                    // A non-null CurrentRandomFilePath that exists on disk takes precedence;
                    // otherwise the path comes from getPreviewFilePath(false).
                    string path = (CurrentRandomFilePath != null && File.Exists(CurrentRandomFilePath)) ? CurrentRandomFilePath : getPreviewFilePath(false);

                    if (File.Exists(path))
                    {
                        // CloseFile is called on the viewer below, so a viewer is created first
                        // when none exists.
                        if (Viewer == null)
                        {
                            CreateViewer();
                        }
                        Viewer.CloseFile();

                        // The viewer is closed, removed and recreated rather than reused, with
                        // message pumping and memory clearing between steps; the file is loaded
                        // into the new instance and its toolbars are hidden afterwards.
                        Application.DoEvents();
                        RemoveViewer();
                        Application.DoEvents();
                        Solmeren.Common.Utils.ClearMemory();
                        Application.DoEvents();
                        CreateViewer();
                        Application.DoEvents();
                        Viewer.LoadFile(path);
                        Application.DoEvents();
                        Viewer.HideToolbars();
                        Application.DoEvents();
                        Solmeren.Common.Utils.ClearMemory();
                        Application.DoEvents();
                    }

                    // Runs even when the preview file is missing, so the viewer's appearance is
                    // updated in every non-HTML refresh.
                    updateViewerApperance();
                }

                // Jumping to the current element's page is best effort; a failure there is
                // swallowed so the refresh itself still succeeds.
                if (CurrentElement != null)
                {
                    try
                    {
                        selectPreviewPageInternal(CurrentElement.Id);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception exc)
            {
                ConfigFile.LogException(exc.Message, exc);
                throw exc;
            }
        }
        #endregion

        /// <summary>
        /// Metoda służy do odświeżenia drzewa struktury HTML na podstawie tymczasowego pliku HTML
        /// </summary>
        private void BuildTree()
        {
                // The file is loaded outside the overload's try block, so a file that is not
                // well-formed XML throws to the caller instead of being logged.
                BuildTree(XElement.Load(ProjectFile.TempHtmlFilePath));
        }

        /// <summary>
        /// Fills tv from the given XML through TreeViewUtils, using the form's fore colour for
        /// normal nodes and Silver for inactive ones. Failures are logged rather than thrown.
        /// </summary>
        private void BuildTree(XElement x)
        {
            try
            {
                DoProgress("Tworzenie struktury aktu prawnego...");
                Color foreColor = getFormForeColor();
                Color inactiveColor = Color.Silver;
                TreeViewUtils.BuildTree(tv, x, ElementImages, foreColor, inactiveColor);
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
            }
            finally
            {
                // Runs even after a failed build, so the tree is always shown again and its layout
                // resumed without forcing an immediate relayout.
                tv.Visible = true;
                tv.ResumeLayout(false);
            }
        }
        /// <summary>
        /// Holds the last move kind chosen in the drag-and-drop dialog (0 before, 1 into, 2 after,
        /// as MoveHtmlElement reads them). It is passed back to the dialog on the next drop.
        /// </summary>
        public int MoveType { get; private set; }        

        /// <summary>
        /// Recolours the tree after a colour change, starting only from the first root node; nodes
        /// under any other root keep their colours.
        /// </summary>
        public void UpdateNodesColor()
        {
            Color foreColor = getFormForeColor();
            Color inactiveColor = Color.Silver;
            if (tv.Nodes.Count > 0)
            {
                updateNodesColor(tv.Nodes[0], foreColor, inactiveColor);
            }
        }

        /// <summary>
        /// A node counts as inactive when its colour is LightGray or Silver. Inactive nodes get
        /// inactiveColor and all others get foreColor, recursively through every descendant.
        /// Because callers pass Silver as inactiveColor, the inactive state survives repeated
        /// recolouring.
        /// </summary>
        private void updateNodesColor(TreeNode node,Color foreColor,Color inactiveColor)
        {
            if (node.ForeColor == Color.LightGray || node.ForeColor == Color.Silver)
            {
                node.ForeColor = inactiveColor;
            }
            else
            {
                node.ForeColor = foreColor;
            }

            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode node2 in node.Nodes)
                {
                    updateNodesColor(node2, foreColor, inactiveColor);
                }
            }
        }

        /// <summary>
        /// Any exception from selecting the clicked node's element is swallowed, so a failed lookup
        /// never reaches the UI.
        /// </summary>
        private void tv_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                selectNodeElement(e.Node);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enter re-runs the full selection for the selected node; Delete removes the selected
        /// element whether or not a node is selected.
        /// </summary>
        private void tv_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && tv.SelectedNode != null)
            {
                selectNodeElement(tv.SelectedNode);
            }
            if (e.KeyCode == Keys.Delete)
            {
                DeleteSelectedElement();
            }
        }
        /// <summary>
        /// Marks every character key as handled, so the tree does not act on typed characters.
        /// </summary>
        private void tv_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void tv_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                SetClipboardData();
            }
        }

        /// <summary>
        /// This is the common selection path used by clicks, Enter, moves and pasting. On the edit
        /// tab it resolves the node to an editor element and raises the click handling for it. It
        /// then tries the preview jump, searches the XML text when the XML tab is open, and focuses
        /// the element when the edit tab is open. Nodes with no Tag are ignored.
        /// </summary>
        private void selectNodeElement(TreeNode node)
        {
            if (node != null && node.Tag!=null)
            {
                if (tabs.SelectedTabPage == tabEdit)
                {
                    if (node.Parent == null)
                    {
                        try
                        {
                            // The root node stands for the whole document, so it maps to the body
                            // element; if the body cannot be fetched, the exception is swallowed
                            // and CurrentElement is left as it was.
                            CurrentElement = Editor.Document.GetElementsByTagName("body")[0];
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        string id = (node.Tag as TreeNodeTag).Id;
                        if (!string.IsNullOrEmpty(id))
                        {
                            CurrentElement = Editor.Document.GetElementById((node.Tag as TreeNodeTag).Id);
                            int cnt = 0;
                            // The lookup is retried, with messages pumped between tries, and gives
                            // up after 100000 attempts; CurrentElement then stays null and no
                            // click is raised.
                            while (CurrentElement == null)
                            {
                                CurrentElement = Editor.Document.GetElementById((node.Tag as TreeNodeTag).Id);
                                cnt++;
                                if (cnt == 100000)
                                {
                                    break;
                                }
                                Application.DoEvents();
                            }
                        }
                    }
                    if (CurrentElement != null)
                    {
                        OnClickElement(CurrentElement, System.EventArgs.Empty);
                    }
                }
                // Called whatever tab is open; selectPreviewPage itself acts only when the preview
                // tab is showing.
                selectPreviewPage((node.Tag as TreeNodeTag).Id);
                if (tabs.SelectedTabPage == tabXML)
                {
                    // A plain case-insensitive search from offset 0 for the id text, so the first
                    // occurrence anywhere in the XML is selected, including one inside a longer
                    // value.
                    ICSharpCode.TextEditor.Document.Helpers.TextEditorSearcher search = new ICSharpCode.TextEditor.Document.Helpers.TextEditorSearcher { Document = txtXML.Document, LookFor = (node.Tag as TreeNodeTag).Id, MatchCase = false, MatchWholeWordOnly = false };
                    bool cycled;
                    ICSharpCode.TextEditor.Document.Helpers.TextRange range = search.FindNext(0, false, out cycled);
                    if (range != null)
                    {
                        ICSharpCode.TextEditor.Document.Helpers.Globals.SelectResult(range, txtXML);
                    }
                }
                if (tabs.SelectedTabPage == tabEdit)
                {
                    SuperFocus(CurrentElement);
                }
            }
        }

        /// <summary>
        /// Metoda służąca do ustawiania ostrości w zakładce podglądu elementu (jeśli zakładką jest wersja do druku)
        /// </summary>
        private void selectPreviewPage(string id)
        {
            // Errors are logged rather than thrown, because this runs as a side effect of tree
            // selection.
            try
            {
                    if (tabs.SelectedTabPage == tabPreview)
                    {
                        selectPreviewPageInternal(id);
                    }
            }
            catch (Exception e)
            {
                ConfigFile.LogException(e);
            }
        }
        /// <summary>
        /// Maps the element id to a bookmark name through PreviewBuilder. The HTML viewer navigates
        /// to the printable file with "#" plus the bookmark; the document viewer turns the bookmark
        /// into a page number and skips page 0. Nothing happens without a PreviewBuilder, with an
        /// empty viewer, or when no bookmark exists for the id.
        /// </summary>
        private void selectPreviewPageInternal(string id)
        {
            if (PreviewBuilder != null)  
            {
                // Proceeds only when the active viewer has content: an HTML viewer with a URL, or
                // a document viewer that is not blank.
                if (HtmlViewersEnabled ? HtmlViewer.Url!=null : !Viewer.IsBlank)
                {
                    string bookmarkName = PreviewBuilder.GetBookmarkName(id);
                    if (!string.IsNullOrEmpty(bookmarkName))
                    {
                        if (HtmlViewersEnabled)
                        {
                            HtmlViewer.Navigate(ProjectFile.TempPrintableHtmlFilePath + @"#" + bookmarkName);
                        }
                        else
                        {
                            if (Viewer != null)
                            {
                                int pageNo = PreviewBuilder.GetPageNumber(bookmarkName);
                                if (pageNo != 0)
                                {
                                    Viewer.GoToPage(pageNo);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the node by the element's id and selects it, which raises AfterSelect and so
        /// refreshes the move buttons. Returns the node, or null when the element is null or has no
        /// node.
        /// </summary>
        private TreeNode selectTreeNode(HtmlElement r)
        {
            if (r != null)
            {
                TreeNode node = tv.FindNode(r.Id);
                if (node != null)
                {
                    tv.SelectedNode = node;
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Brings the tree in line with CurrentElement and then runs the full selection path for
        /// the node that was found.
        /// </summary>
        public void SelectTreeNode()
        {
            if (CurrentElement != null)
            {
                TreeNode node = selectTreeNode(CurrentElement);
                if (node != null)
                {
                    selectNodeElement(node);
                }
            }
        }

        /// <summary>
        /// Move type 0 places the source directly before the target.
        /// </summary>
        public void MoveUpElementOnTree(string sourceElementId, string targetElementId)
        {
            MoveElementOnTree(sourceElementId, targetElementId, 0);
        }

        /// <summary>
        /// Move type 2 places the source directly after the target.
        /// </summary>
        public void MoveDownElementOnTree(string sourceElementId, string targetElementId)
        {
            MoveElementOnTree(sourceElementId, targetElementId, 2);
        }

        /// <summary>
        /// Resolves both ids in the editor and moves with subtype 1. For move type 1 that subtype
        /// appends the source as the target's last child. An empty id or an unresolved element
        /// leaves the document untouched.
        /// </summary>
        private void MoveElementOnTree(string sourceElementId, string targetElementId, int moveType)
        {
            if (!string.IsNullOrEmpty(sourceElementId) && !string.IsNullOrEmpty(targetElementId))
            {
                HtmlElement sourceElement = Editor.GetElementById(sourceElementId);
                HtmlElement targetElement = Editor.GetElementById(targetElementId);
                if (sourceElement != null && targetElement != null)
                {
                    MoveHtmlElement(sourceElement, targetElement, moveType, 1);
                }
            }
        }

        /// <summary>
        /// Moves the selected node before its previous sibling. The button is switched off before
        /// the move; AfterSelect recomputes it when the moved node is reselected. Exceptions are
        /// swallowed, and the wait form is hidden and the status reset in every case.
        /// </summary>
        private void btnMoveUpElementOnTree_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                btnMoveUpElementOnTree.Enabled = false;
                Solmeren.WindowsForms.Splash.WaitForm.Show();
                if (tv.SelectedNode != null)
                {
                    btnMoveUpElementOnTree.Enabled = false;
                    string sourceElementId = (tv.SelectedNode.Tag as TreeNodeTag).Id;
                    if (tv.SelectedNode.PrevNode != null)
                    {
                        string targetElementId = (tv.SelectedNode.PrevNode.Tag as TreeNodeTag).Id;
                        MoveUpElementOnTree(sourceElementId, targetElementId);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Moves the selected node after its next sibling, with the same disabling, error
        /// swallowing and clean-up as the move up.
        /// </summary>
        private void btnMoveDownElementOnTree_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();
                if (tv.SelectedNode != null)
                {
                    btnMoveDownElementOnTree.Enabled = false;
                    string sourceElementId = (tv.SelectedNode.Tag as TreeNodeTag).Id;
                    if (tv.SelectedNode.NextNode != null)
                    {
                        string targetElementId = (tv.SelectedNode.NextNode.Tag as TreeNodeTag).Id;
                        MoveDownElementOnTree(sourceElementId, targetElementId);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Recomputes the four move buttons for the new selection; every button needs the edit tab
        /// open and an unlocked project. Up and down need a previous or next sibling. Left needs a
        /// parent other than the root and a node name outside the listed names. Right needs a
        /// previous sibling whose name is outside its list, because that sibling becomes the new
        /// parent.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                // prevName stays null when there is no previous sibling or its tag cannot be read;
                // null passes every inequality check, but Right also requires PrevNode.
                string prevName = null;
                string name =  (e.Node.Tag as TreeNodeTag).LocalName;
                try
                {
                    if (e.Node.PrevNode != null)
                    {
                        prevName = (e.Node.PrevNode.Tag as TreeNodeTag).LocalName;
                    }
                }
                catch
                {
                }
                btnMoveDownElementOnTree.Enabled = e.Node.NextNode != null && tabs.SelectedTabPage == tabEdit && !ProjectFile.IsLocked;
                btnMoveUpElementOnTree.Enabled = e.Node.PrevNode != null && tabs.SelectedTabPage == tabEdit && !ProjectFile.IsLocked;
                btnMoveLeftOnTree.Enabled = e.Node.Parent != null && e.Node.Parent != tv.Nodes[0] && tabs.SelectedTabPage == tabEdit && name!=@"tytul" && name!=@"nazwa" && name!=@"nazwa-zalacznika" && name != @"do-aktu"  && !ProjectFile.IsLocked;
                btnMoveRightOnTree.Enabled = tabs.SelectedTabPage == tabEdit && e.Node.PrevNode != null && prevName!=@"metryczka" && prevName != @"metryka" && prevName != @"zalacznik_bin" && prevName != @"zalacznik-bin" && prevName != @"podpis" && prevName != @"organ-poswiadczajacy" && prevName != @"lista" && prevName != @"nazwa" && prevName != @"nazwa-zalacznika" && prevName != @"do-aktu"  && prevName != @"tabela" && prevName != @"tytul"  && !ProjectFile.IsLocked;
            }
        }

        /// <summary>
        /// Outdents the selected node by placing it directly after its parent, which makes it a
        /// sibling of its former parent. Exceptions are swallowed.
        /// </summary>
        private void MoveLeftElementOnTree()
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();
                if (tv.SelectedNode != null)
                {
                    string sourceElementId = (tv.SelectedNode.Tag as TreeNodeTag).Id;
                    string targetElementId = (tv.SelectedNode.Parent.Tag as TreeNodeTag).Id;
                    MoveElementOnTree(sourceElementId, targetElementId, 2);
                }
            }
            catch
            {
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Indents the selected node: move type 1 with subtype 1 appends it as the last child of
        /// its previous sibling.
        /// </summary>
        private void MoveRightElementOnTree()
        {
            try
            {
                Solmeren.WindowsForms.Splash.WaitForm.Show();
                if (tv.SelectedNode != null)
                {
                    string sourceElementId = (tv.SelectedNode.Tag as TreeNodeTag).Id;
                    string targetElementId = (tv.SelectedNode.PrevNode.Tag as TreeNodeTag).Id;
                    MoveElementOnTree(sourceElementId, targetElementId, 1);
                }
            }
            catch
            {
            }
            finally
            {
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                DoProgress("Gotowe");
            }
        }

        /// <summary>
        /// Switched off before moving so it stays off until the reselection after the move
        /// recomputes it in AfterSelect.
        /// </summary>
        private void btnMoveLeftOnTree_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnMoveLeftOnTree.Enabled = false;
            MoveLeftElementOnTree();
        }

        /// <summary>
        /// Same pattern as the left button: disabled first, then re-enabled by AfterSelect when the
        /// moved node is reselected.
        /// </summary>
        private void btnMoveRightOnTree_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            btnMoveRightOnTree.Enabled = false;
            MoveRightElementOnTree();
        }
        #region Drag'n'Drop

        /// <summary>
        /// Dragging starts only for an unlocked project with the editing tab enabled. The dragged
        /// node is kept in sourceNode for the drop handler, and only the node's text travels as
        /// drag data.
        /// </summary>
        private void tv_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (!ProjectFile.IsLocked && EditingTabEnabled)
            {
                sourceNode = (TreeNode)e.Item;
                DoDragDrop(e.Item.ToString(), DragDropEffects.Move | DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Only text data is accepted, and always as a move; in a locked project the effect is left
        /// untouched.
        /// </summary>
        private void tv_DragEnter(object sender, DragEventArgs e)
        {
            if (!ProjectFile.IsLocked && EditingTabEnabled)
            {
                if (e.Data.GetDataPresent(DataFormats.Text))
                    e.Effect = DragDropEffects.Move;
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles a drop onto the tree. Dropping a root node, or dropping a node onto itself, does
        /// nothing. The dialog returns "moveType$subType", and an empty first part means the choice
        /// was cancelled. Because IsModified is set in finally, an ignored or cancelled drop also
        /// marks the project modified.
        /// </summary>
        private void tv_DragDrop(object sender, DragEventArgs e)
        {
            if (!ProjectFile.IsLocked && EditingTabEnabled)
            {
                try
                {
                    tv.Enabled = false;
                    if (sourceNode.Parent == null)
                    {
                        return;
                    }
                    Point p = tv.PointToClient(new Point(e.X, e.Y));
                    TreeNode targetNode = tv.GetNodeAt(p);
                    if (targetNode != null)
                    {

                        if (targetNode == sourceNode)
                        {
                            return;
                        }
                        // For example "1$0" gives MoveType 1 and subtype 0, which inserts the
                        // source as the first child of the target.
                        string[] opt = DragDropForm.GetDragDropOption(targetNode, MoveType).Split(new char[] { '$' });
                        Cursor.Current = Cursors.WaitCursor;
                        Solmeren.WindowsForms.Splash.WaitForm.Show();
                        if (opt[0].Trim() == string.Empty)
                        {
                            return;
                        }
                        MoveType = opt[0].ToInt();
                        int moveSubElementType = opt[1].ToInt();

                        HtmlElement lastElement = Editor.Document.GetElementById((sourceNode.Tag as TreeNodeTag).Id);
                        // A root target stands for the whole document and maps to the body
                        // element.
                        HtmlElement targetElement = targetNode.Parent == null ? Editor.Document.GetElementsByTagName("body")[0] : wb.Document.GetElementById((targetNode.Tag as TreeNodeTag).Id);
                        tv.Enabled = true;

                        MoveHtmlElement(lastElement, targetElement, MoveType, moveSubElementType);
                    }
                }
                finally
                {
                    IsModified = true;
                    Cursor.Current = Cursors.Default;
                    Solmeren.WindowsForms.Splash.WaitForm.Hide();
                    tv.Enabled = true;
                    DoProgress("Gotowe");
                }
            }
        }
        #endregion

        /// <summary>
        /// Moves an element by editing XML instead of the live editor. The editor content is
        /// parsed, both elements are found by their id attribute, the source is cloned and inserted
        /// relative to the target, the original is removed, and the result is reloaded. The moved
        /// node is then reselected by the clone's id, falling back to the target's node. An empty
        /// editor version moves nothing.
        /// </summary>
        public void MoveHtmlElement(HtmlElement sourceElement, HtmlElement targetElement, int moveType, int moveSubElementType)
        {
            if (sourceElement != null && targetElement != null)
            {
                string cloneElementOrgId = sourceElement.Id;
                string editorVersion = GetEditorVersion();
                if (editorVersion != string.Empty)
                {
                    XElement root = XElementEx.ParseEx(editorVersion);
                    // Both are deferred queries, re-run by every Count and First call below.
                    var r = root.DescendantsAndSelf().Where(x => x.Attribute("id") != null && x.Attribute("id").Value == targetElement.Id);
                    var l = root.DescendantsAndSelf().Where(x => x.Attribute("id") != null && x.Attribute("id").Value == sourceElement.Id);
                    // When either id is missing from the XML, or the target lies inside the source,
                    // nothing moves and only IsModified is set.
                    if (r.Count() > 0 && l.Count() > 0 && !l.First().Descendants().Contains(r.First()))
                    {
                        // The clone is taken before the original is removed, and its id is read
                        // back so the moved node can be found in the rebuilt tree.
                        XElement n = l.First().VELVENEX_CloneByAttribute("id");

                        cloneElementOrgId = n.Attribute("id").Value;
                        // Move type 0 inserts before the target and 2 after it. Type 1 inserts
                        // inside the target: subtype 0 puts the element first, before the target's
                        // first node if it has child elements or as its only content otherwise,
                        // and any other subtype appends it at the end.
                        if (moveType == 0)
                        {
                            r.First().AddBeforeSelf(n);
                        }
                        if (moveType == 1)
                        {
                            if (moveSubElementType == 0)
                            {
                                if (r.First().HasElements)
                                {
                                    r.First().FirstNode.AddBeforeSelf(n);
                                }
                                else
                                {
                                    r.First().Add(n);
                                }
                            }
                            else
                            {
                                r.First().Add(n);
                            }
                        }
                        if (moveType == 2)
                        {
                            r.First().AddAfterSelf(n);
                        }
                        // The original is removed only after the clone is placed, so the target is
                        // always found while inserting.
                        l.First().Remove();
                        // The edited XML is handed to reload, which rebuilds the editor content
                        // and tree that the lookups below read.
                        reload(root, false, false, true);
                        Solmeren.WindowsForms.Splash.WaitForm.Hide();
                        DoProgress("Ustawianie elementu...");
                        // The tree node is found by the clone's id. If it is missing, the target's
                        // node is selected instead, without running the full selection path.
                        if (cloneElementOrgId != null)
                        {
                            TreeNode node = tv.FindNode(cloneElementOrgId);
                            if (node != null)
                            {
                                // Messages are pumped around selecting, scrolling and resolving
                                // the node, so the rebuilt tree has handled them before the next
                                // step.
                                Application.DoEvents();
                                tv.SelectedNode = node;
                                Application.DoEvents();
                                node.EnsureVisible();
                                Application.DoEvents();
                                selectNodeElement(node);
                            }
                            else
                            {
                                if (targetElement != null)
                                {
                                    selectTreeNode(targetElement);
                                }
                            }

                        }
                        else
                        {
                            if (targetElement != null)
                            {
                                selectTreeNode(targetElement);
                            }
                        }
                    }
                }
                IsModified = true;
            }
        }

        #region Obsługa wklejania tekstu z automatycznym rozpoznawaniem elementów zgodnie z zasadami edytowania aktu prawnego
        
        /// <summary>
        /// Zdarzenie wywoływane w chwili po rozpoczęciu wklejania tekstu z automatycznym rozpoznawaniem elementów
        /// </summary>
        public event EventHandler PastedTextAnalizeBegin;

        /// <summary>
        /// Zdarzenie wywoływane w chwili po zakończeniu wklejania tekstu z automatycznym rozpoznawaniem elementów
        /// </summary>
        public event EventHandler PastedTextAnalizeEnd;

        /// <summary>
        /// Właściwość informuje, czy trwa obecnie wklejanie tekstu z automatycznym rozpoznawaniem elementów
        /// </summary>
        public bool IsPastedTextAnalize { get; private set; }        

        /// <summary>
        /// Clears the flag when pasting ends; it runs even after a failed paste, because the End
        /// event is raised in a finally block.
        /// </summary>
        private void ProjectFileControl_PastedTextAnalizeEnd(object sender, EventArgs e)
        {
            IsPastedTextAnalize = false;
        }

        /// <summary>
        /// Sets the flag while pasted lines are being turned into elements.
        /// </summary>
        private void ProjectFileControl_PastedTextAnalizeBegin(object sender, EventArgs e)
        {
            IsPastedTextAnalize = true;
        }

        /// <summary>
        /// Splits pasted text on CRLF only, dropping empty entries, so text separated by bare line
        /// feeds arrives as one line. Each line is trimmed and parsed in order, and CurrentElement
        /// carries the insertion point between lines. The tree is rebuilt and the End event raised
        /// even when parsing fails.
        /// </summary>
        private void analizePastedText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                if (lines.Length > 0)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (PastedTextAnalizeBegin != null)
                    {
                        // The pasted text itself is passed as the sender here, while the End event
                        // passes the control.
                        PastedTextAnalizeBegin(text, EventArgs.Empty);
                    }
                    try
                    {
                        // When the current element reports null InnerText, it is looked up again
                        // by its id before any line is inserted.
                        if (CurrentElement.InnerText == null)
                        {
                            CurrentElement = Editor.Document.GetElementById(CurrentElement.Id);
                        }
                        foreach (string line in lines)
                        {
                            string l = line.Trim();
                            parseLine(l);
                            Application.DoEvents();
                        }
                    }
                    finally
                    {
                        BuildTree();
                        DoProgress("Gotowe");
                        if (PastedTextAnalizeEnd != null)
                        {
                            PastedTextAnalizeEnd(this, EventArgs.Empty);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Classifies a line by ordered tests, where the first match wins. The "Art." prefix is
        /// checked before the number-and-dot test, because "Art. 5." also contains a dot. A number
        /// before a dot ("2.") is checked before a number before a bracket ("2)"), and a number
        /// before a bracket before a single letter ("b)"). Lines that match nothing become a plain
        /// section.
        /// </summary>
        private HtmlElement parseLine(string line)
        {
            Application.DoEvents();

            if (lineIsArticle(line))
            {
                return parseLineAsArticle(line);
            }
            if (lineIsParagraph(line))
            {
                return parseLineAsParagraph(line);
            }
            if (lineIsSubParagraph(line))
            {
                return parseLineAsSubParagraph(line);
            }
            if (lineIsPoint(line))
            {
                return parseLineAsPoint(line);
            }
            if (lineIsLetter(line))
            {
                return parseLineAsLetter(line);
            }
            if (lineIsDash(line))
            {
                return parseLineAsDash(line);
            }
            if (lineIsEmDash(line))
            {
                return parseLineAsEmDash(line);
            }
            return parseLineAsSection(line);
        }
        /// <summary>
        /// Inserts one parsed line. First it refreshes RealParentElement by id until it reports
        /// InnerText, and adopts it as CurrentElement when none is set. Then it takes the code
        /// before the marker, calls the matching Insert method, looks the new element up again, and
        /// selects its tree node. Returns null when the marker is missing, except for "akapit".
        /// </summary>
        private HtmlElement parseLineAs(string line, string name, char postfix)
        {
            if (RealParentElement != null)
            {
                string parentElementId = RealParentElement.Id;
                while (RealParentElement.InnerText == null)
                {
                    Application.DoEvents();
                    HtmlElement realParentElement=Editor.Document.GetElementById(parentElementId);
                    if (realParentElement!=null)
                    {
                        m_RealParentElement = realParentElement;
                    }
                }
                if (CurrentElement == null && RealParentElement != null && RealParentElement.InnerText!=null)
                {
                    Application.DoEvents();
                    CurrentElement = RealParentElement;
                }

                // When the real parent is already of the kind being inserted, the insertion point
                // moves to the real parent above it, unless that one is of the same kind too. This
                // way a second "2)" line lands beside "1)" instead of inside it.
                if (RealParentElementName == name)
                {
                    HtmlElement fixedParent = getRealParent(RealParentElement.Parent);
                    if (fixedParent.GetClassName() != name)
                    {
                        CurrentElement = fixedParent;
                    }
                }
            }

            int postfixIndex = line.IndexOf(postfix);
            // "akapit" has no marker, so it goes ahead without one; "tiret" and "akapit" never get
            // a code.
            if (postfixIndex != -1 || name=="akapit")
            {
                // The code is the text before the first marker, with the marker removed: "3) Text"
                // gives code "3". The "artykul" and "paragraf" cases work out their own codes
                // below.
                string code =name=="akapit" || name=="tiret" ? string.Empty : line.Substring(0, postfixIndex).Remove(new string[] { postfix.ToString() });
                switch (name)
                {
                    case "artykul":
                        // Example: "Art. 12. 1. Text" loses its first four characters to " 12. 1.
                        // Text". The dot is at index 3, so the code is "12" and the content "1.
                        // Text". Because the content starts with "1.", the article is inserted
                        // with "Text" and the flag true.
                        string artXXX = "Art.";
                        line = line.Substring(artXXX.Length);
                        postfixIndex = line.IndexOf(postfix);
                        code = line.Substring(0, postfixIndex).Trim();
                        string content = line.Substring(postfixIndex + 1).Trim();
                        if (content.StartsWith("1."))
                        {
                            CurrentElement = InsertArticle(CurrentElement, content.Substring(2).Trim(), code, true);
                        }
                        else {
                            CurrentElement = InsertArticle(CurrentElement, content, code, false);
                        }
                        break;
                    case "paragraf":
                        // Example: "§4. Text" gives code "4" once "§" is removed, and text "Text";
                        // a leading "1." in the text is split off as in the article case.
                        code = code.Remove(new string[] { "§" });
                        string text = line.Substring(postfixIndex + 1).Trim();
                        if (text.StartsWith("1."))
                        {
                            CurrentElement = InsertParagraph(CurrentElement, text.Substring(2).Trim(), code, true);
                        }
                        else
                        {
                            CurrentElement = InsertParagraph(CurrentElement, text, code, false);
                        }
                        break;
                    case "ustep":
                        CurrentElement = InsertSubParagraph(CurrentElement, line.Substring(postfixIndex + 1).Trim(), code);
                        break;
                    case "punkt":
                        CurrentElement = InsertPoint(CurrentElement, line.Substring(postfixIndex + 1).Trim(), code);
                        break;
                    case "litera":
                        CurrentElement = InsertLetter(CurrentElement, line.Substring(postfixIndex + 1).Trim(), code);
                        break;
                    case "tiret":
                        CurrentElement = InsertDash(CurrentElement, line.Substring(postfixIndex + 1).Trim());
                        break;
                    case "pauza":
                        CurrentElement = InsertEmDash(CurrentElement, line.Substring(postfixIndex + 1).Trim());
                        break;
                    case "akapit":
                        // A section takes the whole trimmed line as its content.
                        CurrentElement = InsertSection(CurrentElement, line.Trim(),true,false);
                        break;
                }
                Application.DoEvents();
                // The inserted element is looked up again by its id so that CurrentElement refers
                // to the editor's current element; tree selection failures after that are
                // swallowed.
                CurrentElement = Editor.Document.GetElementById(CurrentElement.Id);
                Application.DoEvents();
                try
                {
                    if (CurrentElement != null)
                    {
                        TreeNode node = selectTreeNode(CurrentElement);
                        if (node != null)
                        {
                            selectNodeElement(node);
                        }
                        
                    }
                }
                catch
                {
                }
                Application.DoEvents();
                return CurrentElement;
            }
            return null;
        }

        private HtmlElement parseLineAsArticle(string line)
        {
            return parseLineAs(line, "artykul", '.');
        }
        private HtmlElement parseLineAsParagraph(string line)
        {
          return parseLineAs(line, "paragraf", '.');
        }
        private HtmlElement parseLineAsSubParagraph(string line)
        {
            return parseLineAs(line, "ustep", '.');
        }
        private HtmlElement parseLineAsPoint(string line)
        {
            return parseLineAs(line, "punkt", ')');
        }
        private HtmlElement parseLineAsLetter(string line)
        {
          return parseLineAs(line, "litera", ')');
        }
        private HtmlElement parseLineAsDash(string line)
        {
          // The marker is whichever dash character the line starts with, so everything after it
          // becomes the content.
          return parseLineAs(line, "tiret", line.StartsWith('\uF02D' + string.Empty) ? '\uF02D' : '-');
        }
        private HtmlElement parseLineAsEmDash(string line)
        {
          return parseLineAs(line, "pauza", '–');
        }

        private HtmlElement parseLineAsSection(string line)
        {
          // The whole line becomes the content for "akapit", so the '-' passed here has no effect
          // on the result.
          return parseLineAs(line, "akapit", '-');
        }

        /// <summary>
        /// Case-insensitive, so "ART." also matches; the article case then strips the first four
        /// characters by length.
        /// </summary>
        private bool lineIsArticle(string line)
        {
            return line.ToLower().StartsWith(@"art.");
        }
        private bool lineIsParagraph(string line)
        {
            return line.StartsWith(@"§");
        }
        private bool lineIsDash(string line)
        {
            return line.StartsWith(@"-") || line.StartsWith('\uF02D' + string.Empty);
        }
        private bool lineIsEmDash(string line)
        {
            return line.StartsWith(@"–");
        }
        /// <summary>
        /// True when the text before the first dot gives a non-zero ToInt result: "2. Text" yields
        /// "2" and matches, "0. Text" does not.
        /// </summary>
        private bool lineIsSubParagraph(string line)
        {
            int dotIndex = line.IndexOf('.');
            if (dotIndex != -1)
            {
                string code = line.Substring(0, dotIndex);
                if (code.Remove(new string[] { @"." }).ToInt() != 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the text before the first ')' gives a non-zero ToInt result: "3) Text"
        /// matches.
        /// </summary>
        private bool lineIsPoint(string line)
        {
            int bracketsIndex = line.IndexOf(')');
            if (bracketsIndex != -1)
            {
                string code = line.Substring(0, bracketsIndex);
                if (code.Remove(new string[] { ")" }).ToInt() != 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True for a line that is not a point and has exactly one character before the first ')':
        /// "b) Text" matches, "ab) Text" does not, and "3) Text" is excluded by the point check.
        /// </summary>
        private bool lineIsLetter(string line)
        {
            int bracketsIndex = line.IndexOf(')');
            if (bracketsIndex != -1 && !lineIsPoint(line))
            {
                string code = line.Substring(0, bracketsIndex);
                if (code.Remove(new string[] { ")" }).Length == 1)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
