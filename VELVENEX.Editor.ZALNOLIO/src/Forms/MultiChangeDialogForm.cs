/*
 * Lets the user tick, in a modal check-box tree, which descendants of one table-of-contents
 * element an amendment of the given type applies to. The constructor titles the window with the
 * type's description and the element's unit path. It then mirrors the element's child hierarchy
 * into tree nodes, each holding its element in Tag, and expands them all.
 * ShowMultiChangeDialogForm shows the form and, on OK, walks the nodes depth-first to gather the
 * ticked elements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.AmendmentElements;
using VELVENEX.Editor.Core.Data;
using VELVENEX.Editor.ZALNOLIO.Documents;

namespace VELVENEX.Editor.ZALNOLIO.Forms
{
    /// <summary>
    /// Shows the units under one unit of the amended act as a tree with check boxes, so that one
    /// amendment point can change or repeal several of them at once.
    /// </summary>
    internal class MultiChangeDialogForm : XtraForm
    {
        private TreeView tree;
        private LabelControl lblInfo;
        private FlowLayoutPanel panelButtons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;

        private MultiChangeDialogForm(AmendmentWorkingFolderItem folderItem, TableOfContentTreeElement treeElement, AmendmentsItemType itemType)
        {
            InitializeComponent();

            var upt = AmendmentCommons.GetAmendmentUnitPathText(folderItem, treeElement, itemType);
            // When no path text is found the title is the description alone; otherwise it is the
            // description, " - " and the path.
            Text = System.EnumExtensions.GetDescription(itemType) + (upt != null ? " - " + upt.Text : string.Empty);
            lblInfo.Text = "Zaznacz jednostki, których dotyczy " + System.EnumExtensions.GetDescription(itemType).ToLower() + ":";

            // Only the children become root nodes, so the element passed in never appears in the
            // tree and can never be returned.
            foreach (var child in treeElement.GetChildren)
                AddNode(tree.Nodes, child);
            tree.ExpandAll();
        }

        private void InitializeComponent()
        {
            this.tree = new TreeView();
            this.lblInfo = new LabelControl();
            this.panelButtons = new FlowLayoutPanel();
            this.btnOk = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            this.lblInfo.Dock = DockStyle.Top;
            this.lblInfo.Padding = new Padding(6);
            this.lblInfo.AutoSize = false;
            this.lblInfo.Height = 28;

            this.tree.CheckBoxes = true;
            this.tree.Dock = DockStyle.Fill;
            this.tree.HideSelection = false;

            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Size = new Size(90, 25);
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Size = new Size(90, 25);

            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 40;
            this.panelButtons.FlowDirection = FlowDirection.RightToLeft;
            this.panelButtons.Padding = new Padding(6);
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnOk);

            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(460, 480);
            this.Controls.Add(this.tree);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.panelButtons);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Recurses through GetChildren, so the tree has the element's full depth; the Tag set here
        /// is what CollectChecked casts back.
        /// </summary>
        private static void AddNode(TreeNodeCollection nodes, TableOfContentTreeElement element)
        {
            var node = nodes.Add(element.Name);
            node.Tag = element;
            foreach (var child in element.GetChildren)
                AddNode(node.Nodes, child);
        }

        /// <summary>
        /// Pre-order walk: a node is added before its children, so the result follows the tree's
        /// top-down order. Ticking a parent adds only that parent; each child counts only by its
        /// own check box.
        /// </summary>
        private static void CollectChecked(TreeNodeCollection nodes, List<TableOfContentTreeElement> result)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                    result.Add((TableOfContentTreeElement)node.Tag);
                CollectChecked(node.Nodes, result);
            }
        }

        /// <summary>
        /// Returns the ticked units in document order (empty when none is ticked), or null when the
        /// user cancels.
        /// </summary>
        public static List<TableOfContentTreeElement> ShowMultiChangeDialogForm(AmendmentWorkingFolderItem folderItem, TableOfContentTreeElement treeElement, AmendmentsItemType itemType)
        {
            using (var form = new MultiChangeDialogForm(folderItem, treeElement, itemType))
            {
                // Cancel yields null, while OK with nothing ticked yields an empty list.
                if (form.ShowDialog(new object().MainForm<Form>()) != DialogResult.OK)
                    return null;

                var result = new List<TableOfContentTreeElement>();
                CollectChecked(form.tree.Nodes, result);
                return result;
            }
        }
    }
}
