/*
 * A Windows Forms tree control lists the terms of one legislative body, with sessions as child
 * nodes, and gives a right-click menu to add, edit, delete, expand and collapse them. A menu click
 * uses GetTag on the sender to get the clicked TreeNode, whose Tag holds a TermTreeElement. The
 * handler then branches on the element's Type to open a dialog or call LegalActsServiceProxy. Only
 * after a successful dialog or service call does it update the tree through the base AppendNode,
 * EditNode or DeleteNode.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solmeren.Core.TreeFramework;
using Solmeren.Core.UI.Controls;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Forms;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;

namespace VELVENEX.Editor.Sollalor.Controls
{
    public class SollalorTermsTreeControl : TreeViewBaseControl<TermTreeElement, object>
    {
        private IContainer components;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem btnAdd;
        private ToolStripMenuItem btnEdit;
        private ToolStripMenuItem btnDelete;
        private ToolStripSeparator separator;
        private ToolStripMenuItem btnExpandAll;
        private ToolStripMenuItem btnCollapsAll;

        /// <summary>
        /// Used only when a new root term is created, so that AppendTermForm knows which body the
        /// term belongs to.
        /// </summary>
        private readonly LegislativeBody legislativeBody;

        public SollalorTermsTreeControl(LegislativeBody legislativeBody, bool isReadOnly)
        {
            this.legislativeBody = legislativeBody;
            // Set before InitializeComponent, so the read-only state is already in place when the
            // menu is wired.
            IsReadOnly = isReadOnly;

            InitializeComponent();
        }

        /// <summary>
        /// The context menu was created with components as its container, so disposing components
        /// also releases the menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The one separator instance is added three times but can only show once; PopupContextMenu
        /// toggles it together with the expand and collapse items.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            contextMenuStrip = new ContextMenuStrip(components);
            btnAdd = new ToolStripMenuItem();
            btnEdit = new ToolStripMenuItem();
            btnDelete = new ToolStripMenuItem();
            separator = new ToolStripSeparator();
            btnExpandAll = new ToolStripMenuItem();
            btnCollapsAll = new ToolStripMenuItem();
            contextMenuStrip.SuspendLayout();
            AutoScaleMode = AutoScaleMode.Font;
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Items.AddRange(new ToolStripItem[]
                                                {
                                                    btnAdd,
                                                    separator,
                                                    btnEdit,
                                                    btnDelete,
                                                    separator,
                                                    separator,
                                                    btnExpandAll,
                                                    btnCollapsAll
                                                });
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(113, 120);
            // 
            // btnAdd
            // 
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(112, 22);
            btnAdd.Text = "Dodaj posiedzenie organów";
            btnAdd.Click += btnAdd_Click;
            // 
            // btnEdit
            // 
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(112, 22);
            btnEdit.Text = "Edytuj";
            btnEdit.Click += btnEdit_Click;
            // 
            // btnDelete
            // 
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(112, 22);
            btnDelete.Text = "Usuń";
            btnDelete.Click += btnDelete_Click;
            // 
            // separator
            // 
            separator.Name = "separator";
            separator.Size = new Size(109, 6);
            // 
            // btnExpandAll
            // 
            btnExpandAll.Name = "btnExpandAll";
            btnExpandAll.Size = new Size(112, 22);
            btnExpandAll.Text = "Rozwiń";
            btnExpandAll.Click += btnExpandAll_Click;
            // 
            // btnCollapsAll
            // 
            btnCollapsAll.Name = "btnCollapsAll";
            btnCollapsAll.Size = new Size(112, 22);
            btnCollapsAll.Text = "Zwiń";
            btnCollapsAll.Click += btnCollapsAll_Click;
            // 
            // SollalorTermsTreeControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "SollalorTermsTreeControl";
            PopupMenu = contextMenuStrip;
            Size = new Size(164, 57);
            Controls.SetChildIndex(treeView, 0);
            contextMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// The base behaviour runs first. The new term is appended only when the dialog returns OK,
        /// so cancelling leaves the tree unchanged.
        /// </summary>
        protected override void AppendRootNode(ItemClickEventArgs e, int mouseX, int mouseY)
        {
            base.AppendRootNode(e, mouseX, mouseY);
            var formAddTerm = new AppendTermForm(legislativeBody);
            var result = formAddTerm.ShowDialog();
            if (result == DialogResult.OK)
            {
                var newTermElement = new TermTreeElement(formAddTerm.Term);
                AppendNode(newTermElement);
            }
        }

        /// <summary>
        /// Expand, collapse and the separator are shown only for nodes with children; a session
        /// with no child nodes, for example, shows none of them.
        /// </summary>
        protected override void PopupContextMenu(TreeNode node, int x, int y)
        {
            base.PopupContextMenu(node, x, y);

            if (node.Nodes.Count == 0)
            {
                btnExpandAll.Visible = false;
                btnCollapsAll.Visible = false;
                separator.Visible = false;
            }
            else
            {
                btnExpandAll.Visible = true;
                btnCollapsAll.Visible = true;
                separator.Visible = true;
            }

            // Add stays visible only on elements whose Tag is a Term, because sessions are created
            // under terms. If node.Tag is not a TermTreeElement, btnAdd keeps the visibility it
            // had at the previous popup.
            if (node.Tag is TermTreeElement)
            {
                if (((TermTreeElement) node.Tag).Tag is Term)
                {
                    btnAdd.Visible = true;
                }
                else
                {
                    btnAdd.Visible = false;
                }
            }
        }

        /// <summary>
        /// Types other than Term and Session fall through and do nothing.
        /// </summary>
        private void SelectNode(TermTreeElement element)
        {
            switch (element.Type)
            {
                case TermTreeElementType.Term:
                    EditTerm(element);
                    break;
                case TermTreeElementType.Session:
                    EditSession(element);
                    break;
            }
        }

        private void EditSession(TermTreeElement element)
        {
            // The session form needs the owning Term, which it reads from the parent element's
            // Tag.
            var formAddTerm = new AppendSessionForm(element.GetParent.Tag as Term, element.Tag as Session);
            var result = formAddTerm.ShowDialog();
            if (result == DialogResult.OK)
            {
                // The edited object replaces the element's Tag before EditNode refreshes the node.
                element.SetTag(formAddTerm.Session);
                EditNode(element);
            }
        }

        private void EditTerm(TermTreeElement element)
        {
            var formAddTerm = new AppendTermForm(element.Tag as Term);
            var result = formAddTerm.ShowDialog();
            if (result == DialogResult.OK)
            {
                element.SetTag(formAddTerm.Term);
                EditNode(element);
            }
        }

        private void DeleteNode(TermTreeElement element)
        {
            switch (element.Type)
            {
                case TermTreeElementType.Term:
                    DeleteTerm(element);
                    break;
                case TermTreeElementType.Session:
                    DeleteSession(element);
                    break;
            }
        }

        private void DeleteSession(TermTreeElement element)
        {
            var result = VelvenexMessageBox.ShowQuestion(string.Format("Czy usunąć posiedzienie oraganu {0}", element.Name));
            if (result == DialogResult.Yes)
            {
                // If the server refuses, the warning is shown and the method returns before the
                // tree changes, so the tree stays in line with the service.
                var res = LegalActsServiceProxy.Instance.DeleteSession((element.Tag as Session).Id);
                if (!res.Success)
                {
                    VelvenexMessageBox.ShowWarning(res.Message);
                    return;
                }

                DeleteNode();
            }
        }

        private void DeleteTerm(TermTreeElement element)
        {
            var result = VelvenexMessageBox.ShowQuestion(string.Format("Czy usunąć kadencję {0}", element.Name));
            if (result == DialogResult.Yes)
            {
                var res = LegalActsServiceProxy.Instance.DeleteTerm((element.Tag as Term).Id);
                if(!res.Success)
                {
                    VelvenexMessageBox.ShowWarning(res.Message);
                    return;
                }

                DeleteNode();
            }
        }

        /// <summary>
        /// The new element is built with its parent, so that EditSession can later reach the Term
        /// through GetParent.
        /// </summary>
        private void AdddNode(TermTreeElement parent)
        {
            var formNewSession = new AppendSessionForm(parent.Tag as Term);
            var result = formNewSession.ShowDialog();

            if (DialogResult.OK == result)
            {
                var newNode = new TermTreeElement(formNewSession.Session, parent);
                AppendNode(newNode);
            }
        }

        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            AdddNode(GetTag<TreeNode>(sender).Tag as TermTreeElement);
        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            SelectNode(GetTag<TreeNode>(sender).Tag as TermTreeElement);
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            DeleteNode(GetTag<TreeNode>(sender).Tag as TermTreeElement);
        }

        private void btnExpandAll_Click(object sender, System.EventArgs e)
        {
            var node = GetTag<TreeNode>(sender);
            node.ExpandAll();
        }

        private void btnCollapsAll_Click(object sender, System.EventArgs e)
        {
            var node = GetTag<TreeNode>(sender);
            // Passing false collapses the child nodes too, mirroring ExpandAll.
            node.Collapse(false);
        }
    }
}
