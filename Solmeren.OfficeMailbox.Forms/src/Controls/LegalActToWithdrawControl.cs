/*
 * Lets the user tick acts attached to requests in a tree, where each request is a root node and
 * its acts are child rows with a select column, one page of requests at a time. Initialize must
 * run first: it builds the presenter and seeds its selection. When the tree becomes visible,
 * InitialControl fills the page combo and starts a background load of the first page. The
 * BackgroundWorker fetches data off the UI thread and posts node additions back with BeginInvoke,
 * and RunWorkerCompleted re-enables the UI. The shared _complete flag blocks page changes,
 * ticking, OK and Cancel while a load runs, and _hi carries the row under the last mouse press to
 * the click handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Solmeren.OfficeMailbox.Forms.Presentation.Controls;
using Solmeren.OfficeMailbox.Forms.Presentation.Views.Controls;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Services.OfficeMailboxService;
using Solmeren.OfficeMailbox.Forms.Presentation;
using System.Runtime.CompilerServices;
using Solmeren.OfficeMailbox.Models;

namespace Solmeren.OfficeMailbox.Forms.Controls
{
    public partial class LegalActToWithdrawControl : BaseWizardControl, ILegalActToWithdrawControlView, IBaseRequestControl
    {
        /// <summary>
        /// Raised from btnOk_Click with the button as sender.
        /// </summary>
        public event EventHandler<EventArgs> OkClick;

        public event EventHandler<EventArgs> CancelClick;

        /// <summary>
        /// Hit info of the last mouse press on the tree. ricbSelect_Click and
        /// riceSelect_EditValueChanged reset it to null, so a second event with no new press
        /// changes nothing.
        /// </summary>
        private TreeListHitInfo _hi;

        public LegalActToWithdrawControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null until Initialize runs. The load paths check for that, but GetSelectedAct,
        /// GetSelectedActOnTree and Close use it directly and so need Initialize first.
        /// </summary>
        private LegalActToWithdrawControlPresenter _presenter;


        /// <summary>
        /// Reference to parent presenter
        /// </summary>
        private IMasterPresenter _masterPresenter;

        /// <summary>
        /// Opens a window only when none is held in _progressDialog, so repeated calls don't stack
        /// windows.
        /// </summary>
        public void ShowProgress()
        {
            if (_progressDialog == null)
            {
                _progressDialog = new ProgressForm();
                _progressDialog.Show();
            }
        }

        /// <summary>
        /// Calls made while no window is held are dropped.
        /// </summary>
        public void OnProgress(int value, int max)
        {
            if (_progressDialog != null)
            {
                _progressDialog.OnProgress(value, max);
            }
        }

        public void OnStatus(string message)
        {
            if (_progressDialog != null)
            {
                _progressDialog.OnStatus(message);
            }
        }

        /// <summary>
        /// Does nothing when no window is held or the held one is not visible.
        /// </summary>
        public void HideProgress()
        {
            if (_progressDialog != null && _progressDialog.Visible)
            {
                _progressDialog.Close();
                // Cleared so that the next ShowProgress opens a new window.
                _progressDialog = null;

                // Pumps pending messages so the closed window is removed before the caller
                // continues.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns whatever the presenter holds; this control keeps no list of its own.
        /// </summary>
        internal List<ILegalActInfo> GetSelectedAct()
        {
            return _presenter.GetSelectedAct();
        }

        /// <summary>
        /// Initializes control before its shown.
        /// </summary>
        /// <param name="presenter">Reference to parent presenter</param>
        internal void Initialize(IMasterPresenter presenter, List<RequestAttachment> selectedActs)
        {
            // Must run before the control is shown, because treeList_VisibleChanged loads nothing
            // while _presenter is null.
            _masterPresenter = presenter;
            _presenter = new LegalActToWithdrawControlPresenter(this, _masterPresenter);
            // Seeds the presenter's selection so IsSelected in DoWork shows these acts as ticked
            // when their rows are added.
            _presenter.SetSelectedAct(selectedActs);
        }

        public void Close()
        {
            // Setting this flag does not itself request cancellation of the running load.
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.WorkerSupportsCancellation = true;
            }
            _presenter.HideProgress();
        }

        internal List<RequestAttachment> GetSelectedActOnTree()
        {
            return _presenter.GetSelectedActOnTree();
        }


        /// <summary>
        /// Rebuilds everything from the first page. For example, three page IDs give combo items 1,
        /// 2 and 3, and the first ID is loaded.
        /// </summary>
        private void InitialControl()
        {
            if (_presenter != null)
            {
                _presenter.ShowProgress(1, 10, "Trwa pobieranie wniosków");
                // Cleared before the combo is filled, so the selection changes made while it is
                // filled do not start a second load.
                _complete = false;
                var listPagesID = _presenter.GetPagesID();
                // With no pages, no load starts, so _complete is restored here instead of in
                // RunWorkerCompleted.
                if (listPagesID == null || listPagesID.Count == 0)
                {
                    SetComboBoxPages(0);
                    _presenter.HideProgress();
                    _complete = true;
                }
                if (listPagesID != null && listPagesID.Count > 0)
                {
                    SetComboBoxPages(listPagesID.Count);
                    // Stays disabled until RunWorkerCompleted re-enables it.
                    comboBoxPages.Enabled = false;
                    // Drops nodes from an earlier load so rows don't appear twice.
                    treeList.Nodes.Clear();
                    // When the progress window is already held, SetDataSource skips its own
                    // loading setup and only starts the worker.
                    SetDataSource(listPagesID[0]);
                }
            }
        }

        /// <summary>
        /// Sets the loading state only when no progress window is held. If the worker is busy, the
        /// page is not queued and the call starts nothing.
        /// </summary>
        private void SetDataSource(int pageID)
        {
            if (_progressDialog == null)
            {
                _presenter.ShowProgress(1, 10, "Trwa pobieranie wniosków");
                _complete = false;
                comboBoxPages.Enabled = false;
            }
            if (!backgroundWorker.IsBusy)
            {
                backgroundWorker.RunWorkerAsync(pageID);
            }
        }

        private void SetComboBoxPages(int pagesCount)
        {
            // A page count of zero still adds one page, so the combo never starts empty.
            comboBoxPages.Items.Clear();
            if (pagesCount <= 0)
            {
                comboBoxPages.Items.Add(1);
                comboBoxPages.SelectedItem = comboBoxPages.Items[0];
                return;
            }
            // Setting SelectedItem can raise comboBoxPages_SelectedIndexChanged, which
            // InitialControl keeps idle by clearing _complete first.
            for (var i = 1; i <= pagesCount; i++)
            {
                comboBoxPages.Items.Add(i);
                comboBoxPages.SelectedItem = comboBoxPages.Items[0];
            }
        }


        #region Treelist events

        /// <summary>
        /// Toggles the tick of the pressed row only when it is an act row (level 1); request rows
        /// are never changed here.
        /// </summary>
        private void ricbSelect_Click(object sender, EventArgs e)
        {
            if (_hi != null)
            {
                var select = _hi.Node.GetValue(tlcSelect).ToBool();
                if (!select)
                {
                    if (_hi.Node.Level == 1)
                    {
                        _hi.Node[tlcSelect] = true;
                    }
                }
                if (select)
                {
                    if (_hi.Node.Level == 1)
                    {
                        _hi.Node[tlcSelect] = false;
                    }
                }
            }
            _hi = null;
        }

        private void treeList_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the row under the pointer for the click, edit and double-click handlers that
            // follow.
            _hi = treeList.CalcHitInfo(e.Location);
        }

        /// <summary>
        /// Only act rows get riceSelect, so the select editor and its change events belong to act
        /// rows alone.
        /// </summary>
        private void treeList_CustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == tlcSelect)
            {
                if (e.Node.Level == 1)
                {
                    e.RepositoryItem = riceSelect;
                }
                else
                {
                    // Request rows get a plain RepositoryItem in place of riceSelect.
                    e.RepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
                }
            }
        }


        /// <summary>
        /// Ticks the act if its cell reads false and adds it to the presenter, or unticks it and
        /// removes it. It does nothing during a load or without a recorded press.
        /// </summary>
        private void riceSelect_EditValueChanged(object sender, EventArgs e)
        {
            if (_complete && _hi != null)
            {
                if (_hi.Node.Level == 1)
                {
                    var select = _hi.Node.GetValue(tlcSelect).ToBool();
                    var item = _hi.Node.GetValue(tlcObject) as RequestAttachment;
                    // The parent of an act row is its request row, whose tlcObject value is the
                    // Issue.
                    var parentItem = _hi.Node.ParentNode.GetValue(tlcObject) as Issue;
                    var childId = GetChildId(item);
                    var parentId = GetParentId(parentItem);
                    if (!select)
                    {
                        //zaznaczenie
                        treeList.Nodes[parentId].Nodes[childId][tlcSelect] = true;
                        _presenter.AddAct(item);
                    }
                    if (select)
                    {
                        //odznaczenie
                        treeList.Nodes[parentId].Nodes[childId][tlcSelect] = false;
                        _presenter.RemoveAct(item);
                    }
                }
            }
            _hi = null;

        }

        /// <summary>
        /// Searches every request's children and returns the position, within its own parent, of
        /// the first act whose ID and IssueID both match. The match is by value, not by reference.
        /// Returns -1 for null or no match.
        /// </summary>
        private int GetChildId(RequestAttachment act)
        {
            if (act != null)
            {
                foreach (TreeListNode node in treeList.Nodes)
                {
                    if (node.Nodes != null && node.Nodes.Count > 0)
                    {
                        var i = 0;
                        foreach (TreeListNode child in node.Nodes)
                        {
                            var item = child.GetValue(tlcObject) as RequestAttachment;
                            if (item != null && item.ID == act.ID && item.IssueID == act.IssueID)
                            {
                                return i;
                            }
                            i++;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns the position among root nodes of the first request whose Id matches, or -1 for
        /// null or no match.
        /// </summary>
        private int GetParentId(Issue issue)
        {
            if (issue != null)
            {
                var i = 0;
                foreach (TreeListNode node in treeList.Nodes)
                {
                    var item = node.GetValue(tlcObject) as Issue;
                    if (item != null && item.Id == issue.Id)
                    {
                        return i;
                    }
                    i++;
                }
            }
            return -1;
        }
        #endregion

        private void comboBoxPages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while a load is running. Combo items are 1-based page numbers, e.g. index 0
            // loads page 1.
            if (_complete)
            {
                // Clears the current page's rows before the selected page loads.
                treeList.Nodes.Clear();
                var index = comboBoxPages.SelectedIndex + 1;
                SetDataSource(index);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel and OK do nothing while a load is running.
            if (_complete && CancelClick != null)
                CancelClick(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_complete && OkClick != null)
                OkClick(sender, e);
        }


        /// <summary>
        /// Runs on the worker thread and touches the tree only through BeginInvoke.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            var bgWorker = sender as BackgroundWorker;
            // Checked once, before any data is fetched.
            if (bgWorker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            // A positive page number loads that page of requests with their acts. Any other
            // argument is expected to be a request's root node from a double-click, and only that
            // request's acts are loaded.
            var argument = e.Argument.ToInt();
            if (argument > 0)
            {
                // On a page load this is always true. So the "no acts" message appears only after
                // a double-clicked request returns no acts.
                existAtachments = true;
                // Fetches the requests of that page, each with its acts.
                var issuesList = _presenter.GetIssuesWithAttachment(argument);
                if (issuesList != null)
                {
                    foreach (var issue in issuesList)
                    {
                        // Progress is 1-based, e.g. the third of 8 requests reports 3 of 8.
                        _presenter.ChangeValue(issuesList.IndexOf(issue) + 1, issuesList.Count);
                        // Each loop pass has its own issue variable, so every posted delegate adds
                        // its own request.
                        MethodInvoker inv = delegate
                        {
                            var title = string.Format("Wniosek nr. {0}. Data wniosku: {1}", issue.Issue.IssueNumber,
                                issue.Issue.IssueDate.ToString());
                            // Stores the Issue on the root node, where GetParentId and the
                            // double-click load read it back through tlcObject.
                            var rootNode = treeList.Nodes.Add(title, string.Empty, null, issue.Issue);
                            var childs = issue.Attachments;
                            if (childs != null)
                            {
                                foreach (var item in childs)
                                {
                                    // Ticks come from the presenter's selection, so acts seeded by
                                    // Initialize or ticked earlier show as ticked again when their
                                    // page reloads.
                                    var select = _presenter.IsSelected(item);
                                    rootNode.Nodes.Add(item.Title, item.ActDate, select, item);
                                }
                            }
                        };
                        // The worker thread must not touch the tree, so nodes are added on the UI
                        // thread. BeginInvoke does not wait for them to be added.
                        BeginInvoke(inv);
                        // Pauses 25 ms between requests while their node posts queue on the UI
                        // thread.
                        System.Threading.Thread.Sleep(25);
                    }
                }
            }
            else
            {
                // Any other argument loads nothing and leaves existAtachments as it was.
                var root = e.Argument as TreeListNode;
                if (root != null)
                {
                    var parentObj = root.GetValue(tlcObject) as Issue;
                    if (parentObj != null)
                    {
                        // Fetches only the acts of the double-clicked request, by its Id.
                        var attachments = _presenter.GetAttachments(parentObj.Id);
                        if (attachments != null && attachments.Count > 0)
                        {
                            existAtachments = true;
                            foreach (var attachment in attachments)
                            {
                                _presenter.ChangeValue(attachments.IndexOf(attachment)+1, attachments.Count);
                                MethodInvoker inv = delegate
                                {
                                    var select = _presenter.IsSelected(attachment);
                                    root.Nodes.Add(attachment.Title, attachment.ActDate, select, attachment);
                                };
                                // Unlike the page load, these posts follow each other with no
                                // pause.
                                BeginInvoke(inv);
                            }
                        }
                        else
                        {
                            // Makes RunWorkerCompleted show the no-acts message.
                            existAtachments = false;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs on the UI thread once DoWork ends. It clears the loading state set by
        /// InitialControl, SetDataSource and treeList_DoubleClick.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _presenter.HideProgress();
            _complete = true;
            comboBoxPages.Enabled = true;
            // Expands every request so newly added acts are visible.
            treeList.ExpandAll();
            if (!existAtachments)
            {
                MessageBox.Show("Wniosek nie zawiera aktów", "Brak aktów", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on every change of the tree's visibility, hide as well as show, once Initialize has
        /// set the presenter.
        /// </summary>
        private void treeList_VisibleChanged(object sender, EventArgs e)
        {
            if (_presenter != null)
                InitialControl();
        }
        /// <summary>
        /// Loads a request's acts on demand, so its child rows are filled only after a
        /// double-click.
        /// </summary>
        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            if (_hi != null && _hi.Node != null)
            {
                // Only a request row with no acts loaded yet starts a load, and only when no other
                // load is running.
                if (_hi.Node.Level == 0 && _hi.Node.Nodes.Count == 0 && _complete)
                {
                    // Starts progress at 0, where page loads start at 1.
                    _presenter.ShowProgress(0, 10, "Trwa pobieranie aktów");
                    _complete = false;
                    comboBoxPages.Enabled = false;
                    if (!backgroundWorker.IsBusy)
                    {
                        // Passes the node itself, which sends DoWork down its single-request
                        // branch.
                        backgroundWorker.RunWorkerAsync(_hi.Node);
                    }
                }
            }
        }

        /// <summary>
        /// Written by DoWork on the worker thread and read by RunWorkerCompleted on the UI thread.
        /// </summary>
        private bool existAtachments;

        /// <summary>
        /// Rejects tick changes while a load runs, so the presenter's selection can't change while
        /// rows are being added.
        /// </summary>
        private void riceSelect_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!_complete)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Null whenever no progress window is held; HideProgress clears it.
        /// </summary>
        private ProgressForm _progressDialog;
        /// <summary>
        /// True while no load runs. The combo, OK, Cancel, tick and double-click handlers all check
        /// it.
        /// </summary>
        private bool _complete;
    }
}
