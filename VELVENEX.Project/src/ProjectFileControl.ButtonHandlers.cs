/*
 * Handles the control's toolbar, button and list events: renumbering, rotation, Excel import, tree
 * expansion, id reindexing, paging through three viewer pairs, XML copy and open, and applying
 * user-defined formatting templates. The templates come from *.lapc files in a watched folder.
 * InitializeUserDefinedList creates the watcher once and fills the combo box, and every watcher
 * change refills it. IsInitializeUserDefinedList is shared by the loader and the selection handler
 * so that rebinding does not apply a template. A user selection loads DocumentOptionsData, stores
 * it in Options and saves the printable version.
 */
#region

using System;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Solmeren.ProjectsCommon.VELVENEX;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraBars;
using Solmeren.Zipx;
using VELVENEX.Configuration.Export;
using Solmeren.Zipx.Package.Properties.Formatting;

#endregion

namespace VELVENEX.Project
{
    public partial class ProjectFileControl : ProjectFileControlBase
    {
        #region Operations
        private void btnRenumberAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Renumbering runs only while the editing tab is enabled; the button is disabled for
            // the run and re-enabled in finally even if RenumberAll throws, so a second click
            // cannot start an overlapping run.
            if (EditingTabEnabled)
            {
                try
                {
                    btnRenumberAll.Enabled = false;
                    RenumberAll();
                }
                finally
                {
                    btnRenumberAll.Enabled = true;
                }
            }
        }

        private void btnRotateLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Any exception from rotation is shown through VelvenexMessageBox instead of
                // leaving the click handler.
                RotateLeft();
            }
            catch (Exception x)
            {
                VelvenexMessageBox.ShowException(x);
            }
        }

        private void btnRotateRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                RotateRight();
            }
            catch (Exception x)
            {
                VelvenexMessageBox.ShowException(x);
            }
        }

        private void btnImportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // For the Extern application type the click does nothing.
            if (ApplicationType != APXType.Extern)
                FromExcel();
        }

        private void btnExpandFirstLevel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Collapsing everything and then expanding only the first root node leaves one level
            // visible; the Count check avoids indexing an empty tree.
            tv.CollapseAll();
            if (tv.Nodes.Count > 0)
                tv.Nodes[0].Expand();
        }

        private void btnExpandAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            tv.ExpandAll();
        }

        private void btnReindexOids_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The current editor version is parsed into an element and reindexed in place; a
                // parse or save failure is reported to the user.
                reindexOids(XElementEx.ParseEx(GetEditorVersion()));
            }
            catch (Exception x)
            {
                VelvenexMessageBox.ShowException(x);
            }
        }
        /// <summary>
        /// Reassigns the id attribute through VELVENEX_ApplyNewAttributeValue with the value
        /// "GenerateId()", saves the result as the editor version, then refreshes the editor and
        /// rebuilds the tree from the same element so both reflect the new ids.
        /// </summary>
        private void reindexOids(XElement x)
        {
            x.VELVENEX_ApplyNewAttributeValue("id", "GenerateId()");
            SaveEditorVersion(x, false);
            Editor.Refresh();
            BuildTree(x);
        }

        public void ClearAllControls()
        {
            if (wb != null)
            {
                // After Dispose, SuppressFinalize stops the runtime from also running wb's
                // finalizer, and nulling the field makes later calls skip this block.
                wb.Dispose();
                GC.SuppressFinalize(wb);
                wb = null;
            }
            // Each viewer is closed only if it exists, so the method can be called repeatedly or
            // before the viewers are created.
            if (Viewer != null)
                Viewer.CloseFile();
            if (ViewerTh != null)
                ViewerTh.CloseFile();
            if (ViewerTj != null)
                ViewerTj.CloseFile();
            if (HtmlViewer != null)
                HtmlViewer.Close();
            if (HtmlViewerTj != null)
                HtmlViewerTj.Close();
            if (HtmlViewerTh != null)
                HtmlViewerTh.Close();
            // A forced collection, a wait for pending finalizers and a message pump let the
            // just-released objects finish finalizing before the caller continues.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Application.DoEvents();
        }

        private void InitializeUserDefinedList()
        {
            // The null check on fsw makes setup run once; later calls do nothing.
            if (fsw == null)
            {
                // The flag is raised before the first load so that selection events fired while
                // the combo box is filled are ignored.
                IsInitializeUserDefinedList = true;
                // Watches the per-user local application data VELVENEX folder for *.lapc files.
                // SynchronizingObject marshals Changed events onto this control's UI thread, so
                // the handler may touch the combo box directly.
                fsw = new FileSystemWatcher
                {
                    Path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX"),
                    Filter = "*.lapc",
                    EnableRaisingEvents = true,
                    SynchronizingObject = this
                };
                fsw.Changed += fsw_Changed;
                LoadUserDefinedList();
            }
        }

        private void fsw_Changed(object sender, FileSystemEventArgs e)
        {
            LoadUserDefinedList();
        }

        private void LoadUserDefinedList()
        {
            try
            {
                // Unbinding first lets the new table replace the old rows completely.
                txtUserDefinedList.DataSource = null;
                IsInitializeUserDefinedList = true;
                var tb = new System.Data.DataTable();
                tb.Columns.Add("Name", typeof(string));
                tb.Columns.Add("Value", typeof(string));
                // The folder and pattern come from the watcher itself, so the list and the watcher
                // always agree on which files count.
                var d = new DirectoryInfo(fsw.Path);
                var f = d.GetFiles(fsw.Filter);
                foreach (var s in f)
                {
                    try
                    {
                        // Each row pairs the root element's Name attribute with the bare file
                        // name; for example, a.lapc whose root has Name="Invoice" gives
                        // ("Invoice", "a.lapc"). A file that fails to parse or lacks the attribute
                        // is skipped and the rest still load.
                        tb.Rows.Add(XElement.Load(s.FullName).Attribute("Name").Value, s.Name);
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch
                    {
                    }
                }
                txtUserDefinedList.DataSource = tb;
                txtUserDefinedList.DisplayMember = "Name";
                txtUserDefinedList.ValueMember = "Value";
            }
            finally
            {
                // Clearing the flag in finally keeps later user selections working even when
                // reading the folder throws, and every reload ends with nothing selected.
                IsInitializeUserDefinedList = false;
                txtUserDefinedList.SelectedIndex = -1;
            }
        }

        private void txtUserDefinedList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selections caused by reloading the list are ignored here.
                if (IsInitializeUserDefinedList)
                    return;
                WaitForm.Show();
                DoProgress(@"Zastosowanie szablonu formatowania...");
                Cursor.Current = Cursors.WaitCursor;
                var v = new DocumentOptionsData();
                // SelectedValue holds only the file name, so it is joined with the watcher's
                // folder to get the full path.
                v.Load(Path.Combine(fsw.Path, txtUserDefinedList.SelectedValue.ToString()));
                // Options is replaced before SavePrintableVersion, which then receives the newly
                // loaded options.
                Options = v;
                SavePrintableVersion(true, Options);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
            finally
            {
                // Progress text, wait form and cursor are reset whether or not applying the
                // template succeeded.
                DoProgress(@"Gotowe");
                WaitForm.Hide();
                Cursor.Current = Cursors.Default;
            }
        }
        private void btnShowDocumentOptions_Click(object sender, EventArgs e)
        {
            try
            {
                WaitForm.Show();
                // The wait form is hidden in finally, even if building the metric throws.
                CreateAndShowMetric(false, true, false);
            }
            finally
            {
                WaitForm.Hide();
            }

        }

        private static void SetViewerControlUp(IBrowserControl v)
        {
            // The null and CanPrevious checks make paging at the first page, or with no viewer, do
            // nothing.
            if (v != null && v.CanPrevious)
                v.PreviousPage();
        }

        private static void SetViewerControlDown(IBrowserControl v)
        {
            // Likewise, paging past the last page or with no viewer does nothing.
            if (v != null && v.CanNext)
                v.NextPage();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            // The document viewer takes precedence; otherwise HtmlViewer is used, and if that is
            // also null the helper ignores it. The Tj and Th handlers below follow the same rule.
            if (Viewer != null)
                SetViewerControlDown(Viewer);
            else
                SetViewerControlDown(HtmlViewer);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            if (Viewer != null)
                SetViewerControlUp(Viewer);
            else
                SetViewerControlUp(HtmlViewer);
        }

        private void btnGoToPreviousPageTj_Click(object sender, EventArgs e)
        {
            if (ViewerTj != null)
                SetViewerControlUp(ViewerTj);
            else
                SetViewerControlUp(HtmlViewerTj);
        }

        private void btnGoToNextPageTj_Click(object sender, EventArgs e)
        {
            if (ViewerTj != null)
                SetViewerControlDown(ViewerTj);
            else
                SetViewerControlDown(HtmlViewerTj);
        }

        private void btnGoToPreviousPageTh_Click(object sender, EventArgs e)
        {
            if (ViewerTh != null)
                SetViewerControlUp(ViewerTh);
            else
                SetViewerControlUp(HtmlViewerTh);
        }

        private void btnGoToNextPageTh_Click(object sender, EventArgs e)
        {
            if (ViewerTh != null)
                SetViewerControlDown(ViewerTh);
            else
                SetViewerControlDown(HtmlViewerTh);
        }

        private void btnCopyXML_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Runs the text editor's Copy action against the active text area of txtXML, copying
            // its current selection.
            new ICSharpCode.TextEditor.Actions.Copy().Execute(txtXML.ActiveTextAreaControl.TextArea);
        }

        private void btnShowXML_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Process.Start with a file path hands it to the shell, which opens it with the
            // application registered for that file type.
            System.Diagnostics.Process.Start(ProjectFile.XmlFilePath);
        }

        private void btnTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            CurrentElement.SetColumnAlign("right");
        }
        #endregion

        public void ShowSourceEditor()
        {
            // The editor content is saved first and its result is passed to the source editor
            // along with the temporary HTML path.
            var h = SaveEditorVersion(true);
            // Only a true result from ShowEditor triggers the rebuild; otherwise nothing changes.
            if (SourceEditor.ShowEditor(ProjectFile.TempHtmlFilePath, h))
            {
                try
                {
                    try
                    {
                        // A failure while rebuilding the tree is swallowed so that the refresh and
                        // the flag resets still happen.
                        BuildTree();
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch
                    {
                    }
                    Editor.Refresh();
                    Application.DoEvents();
                    // Both initialization flags are reset after the refresh.
                    _editorInitialized = false;
                    _eventsInitialized = false;
                }
                finally
                {
                    // SetEventInitialized(false) runs in finally, so it happens even if the
                    // refresh throws.
                    SetEventInitialized(false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // Current is cleared only after base disposal has finished.
            Current = null;
        }
    }
}
