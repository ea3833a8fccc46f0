/*
 * Lets the user reorder the attachment tabs of an XtraTabControl through a list. LoadControl
 * rebuilds the list from the tab pages whose Tag is an InternalRelation, wrapping each page in a
 * TabOrderInfo. Selecting an item makes its page the control's selected page, and the up and down
 * buttons move that selected page within the control and then rebuild the list. Moved records
 * whether any move has happened, and OK saves the parent EditorForm's internal relations only in
 * that case before closing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using VELVENEX.Editor.Core;

using DevExpress.XtraTab;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using Legislator.Forms.Controllers;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.UI.Forms
{
    internal partial class TabOrderForm : XtraForm
    {
        private IMessageBoxControllerSingleton MessageBoxController;

        public XtraTabControl Control { get; private set; }

        /// <summary>
        /// Set after the first move that succeeds and never cleared. It is read by btnApply_Click
        /// and by TabOrderFormController once the window closes.
        /// </summary>
        public bool Moved { get; private set; }

        /// <summary>
        /// True while LoadControl rebuilds the list, so selection changes raised by the rebuild do
        /// not switch the selected tab page.
        /// </summary>
        private bool loading;

        #region "Construc
        private TabOrderForm()
        {
            this.InitializeComponent();
            this.MessageBoxController = DependencyInjectionController.Instance.GetInstance<IMessageBoxControllerSingleton>();

        }

        public TabOrderForm(XtraTabControl control)
            : this()
        {
            this.Control = control;
            this.LoadControl(-1);
        }
        #endregion

        /// <summary>
        /// index is the list position to select after the rebuild, or -1 to only call
        /// refreshButtons.
        /// </summary>
        internal void LoadControl(int index)
        {
            try
            {
                loading = true;
                if (Control.IsNotNull())
                {
                    list.Items.Clear();
                    foreach (XtraTabPage page in this.Control.TabPages)
                    {
                        if (page.Tag is InternalRelation)
                        {
                            InternalRelation r = page.Tag as InternalRelation;
                            int imgIndex = 0;
                            // Image indexes are 4 for an Attachment whose file name ends in .lws,
                            // 1 for other Attachments, 2 for descriptive attachments, 3 for
                            // justifications and 0 for any other relation type.
                            if (r.RelationType == InternalRelationType.Attachment)
                            {
                                if (r.FileName.EndsWith(".lws"))
                                {
                                    imgIndex = 4;
                                }
                                else
                                {
                                    imgIndex = 1;
                                }
                            }
                            else if (r.RelationType == InternalRelationType.AttachmentDescriptive)
                            {
                                imgIndex = 2;
                            }
                            else if (r.RelationType == InternalRelationType.Justification)
                            {
                                imgIndex = 3;
                            }

                            this.list.Items.Add(new TabOrderInfo(page), imgIndex);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
            finally
            {
                loading = false;
                if (index == -1)
                {
                    this.refreshButtons();
                }
                else
                {
                    // This is assigned after loading is cleared, so the resulting
                    // SelectedIndexChanged goes through refreshButtons and selects the matching
                    // tab page.
                    this.list.SelectedIndex = index;
                }
            }
        }

        private void move(MoveTabDirectionEnum direction)
        {
            try
            {
                // index is the list position and i is the one-based position of the selected tab
                // page; refreshButtons keeps the two selections in step.
                int index = this.list.SelectedIndex;
                int i = this.Control.SelectedTabPageIndex + 1;
                if (direction == MoveTabDirectionEnum.Up)
                {
                    // The first listed page cannot move up past the pages before it, which hold
                    // no relation.
                    if (index < 1)
                    {
                        return;
                    }

                    index--;
                    i--;
                }
                else
                {
                    // i equals the page count only when the selected page is the last tab, which
                    // cannot move further down.
                    if (i == this.Control.TabPages.Count)
                    {
                        return;
                    }

                    index++;
                    // For a selected page at index 2, this passes position 4 to Move when going
                    // down and position 1 when going up. index becomes the list item to reselect
                    // after LoadControl.
                    i = i + 2;
                }

                DevExpress.XtraTab.XtraTabPage page = this.Control.SelectedTabPage;
                this.Control.TabPages.Move(i - 1, page);
                this.LoadControl(index);
                if (!this.Moved)
                {
                    this.Moved = true;
                }
            }
            catch (Exception ex)
            {
                MessageBoxController.ShowException(ex);
            }
        }

        private void list_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.loading)
            {
                this.refreshButtons();
            }
        }

        private void refreshButtons()
        {
            try
            {
                // When no item is selected, the cast yields null and the resulting exception is
                // swallowed, so the buttons keep their previous state.
                TabOrderInfo info = (this.list.SelectedItem as DevExpress.XtraEditors.Controls.ListBoxItem).Value as TabOrderInfo;
                if (info.IsNotNull())
                {
                    // Selecting a list item also selects its page in the tab control; move relies
                    // on this because it moves Control.SelectedTabPage.
                    this.Control.SelectedTabPage = info.Tab;
                }

                btnUp.Enabled = this.list.SelectedIndex > 0;
                btnDown.Enabled = this.list.SelectedIndex < this.list.Items.Count - 1;
            }
            catch
            {
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            this.move(MoveTabDirectionEnum.Up);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            this.move(MoveTabDirectionEnum.Down);
        }

        /// <summary>
        /// The relations are saved, with true, only when something was moved. The window then
        /// closes, which lets TabOrderFormController ask about renumbering.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (this.Moved)
            {
                EditorForm form = Control.GetParentForm<EditorForm>();
                if (form.IsNotNull())
                {
                    form.SaveInternalRelations(true);
                }
            }

            this.Close();
        }
    }

    /// <summary>
    /// Holds one list item: the page to select or move, together with its relation. ToString
    /// supplies the tab's text as the item's caption.
    /// </summary>
    internal class TabOrderInfo
    {
        public XtraTabPage Tab { get; private set; }

        public InternalRelation Relation { get; private set; }

        private TabOrderInfo()
        {
        }

        public TabOrderInfo(XtraTabPage tab)
            : this()
        {
            this.Tab = tab;
            this.Relation=tab.Tag as InternalRelation;
        }

        public override string ToString()
        {
            if (Tab.IsNotNull())
            {
                return Tab.Text;
            }

            return string.Empty;
        }
    }
}
