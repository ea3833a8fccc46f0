/*
 * Shows an organizational-structure tree in a WinForms tree view and lets the user add, edit and
 * delete its elements, built on a generic tree base control. Setup stores a date and the top-level
 * elements. Right-clicking a node opens a context menu whose items are shown or hidden from the
 * node's element type and its children. Menu clicks open modal forms; on OK the result becomes a
 * node's Tag and the base control appends or refreshes the node. Person and councillor events
 * raised by some forms re-query the service proxy at the stored date and patch matching nodes by
 * walking the tree recursively, selecting each target before the base call and restoring the
 * previous selection afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DALDADOR.Common;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Sollalor.Forms.OrganizationalStructure;
using VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;
using Solmeren.CommonClasses;
using Solmeren.Core.TreeFramework;
using OrganizationalStructureElementType = DALDADOR.Common.OrganizationalStructureElementType;
using OrganizationalStructureService = VELVENEX.Editor.Services.DALDADOR.Services.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.Controls.OrganizationalStucture
{
    /// <summary>
    /// The first generic argument is the node payload type; the second is the service preview type
    /// that each element exposes as its Tag.
    /// </summary>
    public class OrganizationalStructureTreeControl : Solmeren.Core.UI.Controls.TreeViewBaseControl<OrganizationalStructureTreeElement,
OrganizationalStructureService.TreeElementPreview>
    {
        /// <summary>
        /// Passed unchanged to every service query in the event handlers, so refreshed elements are
        /// read at the same date the tree was set up with; null is forwarded as is.
        /// </summary>
        private DateTime? date;
        /// <summary>
        /// Owns the context menu, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Assigned to the base PopupMenu in InitializeComponent; SetEditButtonsVisibility walks
        /// its Items.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// The add items are found by their Name starting with "btnAdd", so a renamed add item
        /// would no longer be hidden before each popup.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem btnAddCell;
        private System.Windows.Forms.ToolStripMenuItem btnAddCouncil;
        private System.Windows.Forms.ToolStripMenuItem btnAddPosition;
        private System.Windows.Forms.ToolStripMenuItem btnAddPerson;
        private System.Windows.Forms.ToolStripMenuItem btnAddInstitution;
        private System.Windows.Forms.ToolStripMenuItem btnAddUnit;
        private System.Windows.Forms.ToolStripMenuItem btnAddBoard;
        private System.Windows.Forms.ToolStripMenuItem btnAddCommission;
        private System.Windows.Forms.ToolStripMenuItem btnAddUnion;
        private System.Windows.Forms.ToolStripMenuItem btnAddCouncilBody;
        private System.Windows.Forms.ToolStripMenuItem btnAddCouncillor;
        private System.Windows.Forms.ToolStripMenuItem btnEdit;
        private System.Windows.Forms.ToolStripMenuItem btnDelete;
        /// <summary>
        /// Shown and hidden together with the expand and collapse items.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator separator;
        private System.Windows.Forms.ToolStripMenuItem btnExpandAll;
        private System.Windows.Forms.ToolStripMenuItem btnCollapsAll;

        /// <summary>
        /// InitializeComponent must run before anything else, because the menu fields are null
        /// until it creates them.
        /// </summary>
        public OrganizationalStructureTreeControl()
        {
            InitializeComponent();
            IsRootAddableble = false;
        }

        /// <summary>
        /// The date is stored before Entities is assigned. OfType keeps only elements that
        /// implement the tree interface and silently drops the rest; ToList fixes the sequence, so
        /// later changes to the source are not seen.
        /// </summary>
        public void Setup(IEnumerable<OrganizationalStructureTreeElement> elements, DateTime? date)
        {
            this.date = date;
            Entities = elements.OfType<ITree<OrganizationalStructureTreeElement, OrganizationalStructureService.TreeElementPreview>>().ToList();
        }

        #region PopupContextMenu

        /// <summary>
        /// The base popup runs first; only the visibility of this control's items is then adjusted
        /// for the clicked node.
        /// </summary>
        protected override void PopupContextMenu(TreeNode node, int x, int y)
        {
            base.PopupContextMenu(node, x, y);
            SetActionButtonsVisibility(node);
            SetEditButtonsVisibility(node);
        }

        /// <summary>
        /// Expand and collapse only matter when the node has children, so a leaf hides both items
        /// and their separator.
        /// </summary>
        private void SetActionButtonsVisibility(TreeNode node)
        {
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
        }

        /// <summary>
        /// Every add item is hidden first, so only the child types allowed for this node are made
        /// visible again. If the Tag is not a tree element, all add items stay hidden, while edit
        /// and delete keep whatever visibility the previous popup gave them.
        /// </summary>
        private void SetEditButtonsVisibility(TreeNode node)
        {
            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                if (item.Name.StartsWith("btnAdd"))
                {
                    item.Visible = false;
                }
            }
            if (node.Tag is OrganizationalStructureTreeElement)
            {
                OrganizationalStructureTreeElement te = (OrganizationalStructureTreeElement)node.Tag;
                // The stored type belongs to the service enum and is cast to the common enum, so
                // the two enums must keep matching underlying values.
                OrganizationalStructureElementType type = (OrganizationalStructureElementType)te.Tag.Type;
                SetAddActionButtonVisibility(type);
                // Types reported as fixed cannot be edited.
                btnEdit.Visible = !type.IsFixed();
                SetDeleteActionButtonVisibility(node, type);
            }
        }

        /// <summary>
        /// For Council and Institution both branches apply the same check: delete is shown only
        /// when no direct child has children of its own. For example, an institution whose two
        /// units are both leaves can be deleted, but if one unit holds a position it cannot. Every
        /// other type must be non-fixed and a leaf.
        /// </summary>
        private void SetDeleteActionButtonVisibility(TreeNode node, OrganizationalStructureElementType type)
        {
            switch (type)
            {
                case OrganizationalStructureElementType.Council:
                case OrganizationalStructureElementType.Institution:
                    if (type != OrganizationalStructureElementType.Council)
                    {
                        foreach (TreeNode n in node.Nodes)
                        {
                            if (n.Nodes.Count > 0)
                            {
                                btnDelete.Visible = false;
                                return;
                            }
                        }
                        btnDelete.Visible = true;
                    }
                    else
                    {
                        if (type != OrganizationalStructureElementType.Institution)
                        {
                            foreach (TreeNode n in node.Nodes)
                            {
                                if (n.Nodes.Count > 0)
                                {
                                    btnDelete.Visible = false;
                                    return;
                                }
                            }
                            btnDelete.Visible = true;
                        }
                    }
                    break;
                default:
                    btnDelete.Visible = !type.IsFixed() && node.Nodes.Count == 0;
                    break;
            }
        }

        /// <summary>
        /// Children() yields the child types the given type may hold; each type is mapped to its
        /// menu item. Types without an item fall to default and are ignored. This only turns items
        /// on, so it depends on the earlier reset.
        /// </summary>
        private void SetAddActionButtonVisibility(OrganizationalStructureElementType type)
        {
            foreach (OrganizationalStructureElementType child in type.Children())
            {
                switch (child)
                {
                    case OrganizationalStructureElementType.Cell:
                        btnAddCell.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Position:
                        btnAddPosition.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Person:
                        btnAddPerson.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Council:
                        btnAddCouncil.Visible = true;
                        break;
                    case OrganizationalStructureElementType.ExternalInstitutionUnit:
                        btnAddUnit.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Institution:
                        btnAddInstitution.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Board:
                        btnAddBoard.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Commission:
                        btnAddCommission.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Union:
                        btnAddUnion.Visible = true;
                        break;
                    case OrganizationalStructureElementType.CouncilBody:
                        btnAddCouncilBody.Visible = true;
                        break;
                    case OrganizationalStructureElementType.Councillor:
                        btnAddCouncillor.Visible = true;
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion PopupContextMenu

        #region EditNode

        /// <summary>
        /// Picks the edit form by element type; types with no case, such as Board, do nothing.
        /// </summary>
        private void EditNode(OrganizationalStructureTreeElement element)
        {
            OrganizationalStructureElementType type = (OrganizationalStructureElementType)element.Tag.Type;
            switch (type)
            {
                case OrganizationalStructureElementType.Cell:
                    EditElement(element, EditCellForm.Update(element));
                    break;

                case OrganizationalStructureElementType.Position:
                    EditElement(element, EditPositionForm.Update(element));
                    break;

                case OrganizationalStructureElementType.Person:
                    // The person form reports person changes so that other nodes showing the same
                    // person are refreshed through personUpdated.
                    EditTreeElementPersonForm personForm = EditTreeElementPersonForm.Update(element);
                    personForm.PersonUpdated += personUpdated;
                    EditElement(element, personForm);
                    break;

                case OrganizationalStructureElementType.Council:
                    EditElement(element, EditCouncilForm.Update(element));
                    break;

                case OrganizationalStructureElementType.ExternalInstitutionUnit:
                    EditElement(element, EditExternalInstitutionForm.UpdateUnit(element));
                    break;

                case OrganizationalStructureElementType.Institution:
                    EditElement(element, EditExternalInstitutionForm.UpdateInstitution(element));
                    break;

                case OrganizationalStructureElementType.Commission:
                    EditElement(element, EditCommonDescriptionForm.UpdateCommission(element));
                    break;

                case OrganizationalStructureElementType.Union:
                    EditElement(element, EditCommonDescriptionForm.UpdateUnion(element));
                    break;

                case OrganizationalStructureElementType.CouncilBody:
                    EditElement(element, EditCommonDescriptionForm.UpdateCouncilBody(element));
                    break;

                case OrganizationalStructureElementType.Councillor:
                    // A councillor is edited with a different form depending on its parent's type;
                    // a councillor under any other parent type is not edited.
                    switch (element.GetParent.Tag.Type)
                    {
                        case OrganizationalStructureService.OrganizationalStructureElementType.Commission:
                        case OrganizationalStructureService.OrganizationalStructureElementType.Union:
                        case OrganizationalStructureService.OrganizationalStructureElementType.CouncilBody:
                            EditTreeElementCouncillor(element);
                            break;

                        case OrganizationalStructureService.OrganizationalStructureElementType.Council:
                            EditCouncillor(element);
                            break;
                    }
                    break;

                default:
                    break;
            }
        }

        private void EditTreeElementCouncillor(OrganizationalStructureTreeElement element)
        {
            EditTreeElementCouncillorForm frm = EditTreeElementCouncillorForm.Update(element);
            EditElement(element, frm);
        }

        /// <summary>
        /// Besides PersonUpdated, this form raises councillor update and add events, so the tree is
        /// patched from the service after the dialog.
        /// </summary>
        private void EditCouncillor(OrganizationalStructureTreeElement element)
        {
            EditCouncillorForm frm = EditCouncillorForm.Update(element);
            frm.PersonUpdated += personUpdated;
            frm.CouncillorUpdated += councillorUpdated;
            frm.CouncillorAdded += councillorAdded;
            EditElement(element, frm);
        }

        #endregion EditNode

        #region configureTreeElement

        /// <summary>
        /// The council form can return child previews as well, and AddTreeElements adds them
        /// beneath the new council.
        /// </summary>
        private void AddCouncil(OrganizationalStructureTreeElement parent)
        {
            EditCouncilForm frm = EditCouncilForm.Add(parent);
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
                AddTreeElements(frm.TreeElementPreview, parent, frm.ChildrenTreeElements);
        }

        private void AddInstitution(OrganizationalStructureTreeElement parent)
        {
            EditExternalInstitutionForm frm = EditExternalInstitutionForm.AddInstitution(parent);
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
                AddTreeElements(frm.TreeElementPreview, parent, frm.ChildrenTreeElements);
        }

        private void AddUnit(OrganizationalStructureTreeElement parent)
        {
            EditExternalInstitutionForm frm = EditExternalInstitutionForm.AddUnit(parent);
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
                AddTreeElements(frm.TreeElementPreview, parent, frm.ChildrenTreeElements);
        }

        /// <summary>
        /// The new element is appended and selected, so the child previews appended next land
        /// beneath it rather than beneath the parent. For a form returning one preview and two
        /// children, the result is one new node holding two children. Finally the parent is
        /// selected again. Every new element shares the parent's Manager.
        /// </summary>
        private void AddTreeElements(TreeElementPreview treeElement, OrganizationalStructureTreeElement parent, IEnumerable<TreeElementPreview> children)
        {
            OrganizationalStructureTreeElement te = new OrganizationalStructureTreeElement(treeElement, parent.Manager);
            AppendNode(te);
            SetSelectedTreeNode(te);
            if (children != null)
            {
                List<OrganizationalStructureTreeElement> list = new List<OrganizationalStructureTreeElement>();
                foreach (TreeElementPreview elementPreview in children)
                {
                    list.Add(new OrganizationalStructureTreeElement(elementPreview, parent.Manager));
                }
                AppendNodes(list.OfType<ITree<OrganizationalStructureTreeElement, OrganizationalStructureService.TreeElementPreview>>());
            }
            SetSelectedTreeNode(parent);
        }

        /// <summary>
        /// Subscribes to all four form events before showing it, because the form can add, update
        /// or remove councillors and change people while it is open.
        /// </summary>
        private void AddTreeElementCouncillor(OrganizationalStructureTreeElement parent)
        {
            EditTreeElementCouncillorForm frm = EditTreeElementCouncillorForm.Add(parent);
            frm.CouncillorUpdated += councillorUpdated;
            frm.CouncillorAdded += councillorAdded;
            frm.CouncillorRemoved += councillorRemoved;
            frm.PersonUpdated += personUpdated;
            AddElement(parent, frm);
        }

        /// <summary>
        /// The dialog result is ignored and nothing is appended here; new tree elements arrive only
        /// through councillorAdded, which queries the service for the new councillor.
        /// </summary>
        private void AddCouncillor(OrganizationalStructureTreeElement parent)
        {
            EditCouncillorForm frm = EditCouncillorForm.Add(parent);
            frm.PersonUpdated += personUpdated;
            frm.CouncillorAdded += councillorAdded;
            frm.ShowDialog();
        }

        /// <summary>
        /// On any result other than OK the element is left unchanged. The Tag is replaced before
        /// base.EditNode so that the base control redraws the node from the new preview.
        /// </summary>
        private void EditElement(OrganizationalStructureTreeElement element, IEditElementForm frm)
        {
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                element.Tag = frm.TreeElementPreview;
                base.EditNode(element);
            }
        }

        /// <summary>
        /// Appends a single node built from the form's preview, sharing the parent's Manager; a
        /// cancelled dialog adds nothing.
        /// </summary>
        private void AddElement(OrganizationalStructureTreeElement parent, IEditElementForm frm)
        {
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                OrganizationalStructureTreeElement treeElement = new OrganizationalStructureTreeElement(frm.TreeElementPreview, parent.Manager);
                AppendNode(treeElement);
            }
        }

        #endregion configureTreeElement

        #region updateTreeElement

        /// <summary>
        /// Each preview is searched for from the roots, so one service result can update nodes
        /// anywhere in the tree.
        /// </summary>
        private void UpdateTreeElements(IEnumerable<TreeElementPreview> elements)
        {
            foreach (TreeElementPreview element in elements)
            {
                UpdateTreeElement(treeView.Nodes, element);
            }
        }

        /// <summary>
        /// Depth-first search for the node whose ElementId and type match; the types are compared
        /// through ToInt. The loop returns straight after DeleteNode, so the collection it is
        /// enumerating is not enumerated again after removal. A match ends only the loop at its own
        /// level, and the calling levels keep scanning their remaining siblings. The previous
        /// selection is restored afterwards.
        /// </summary>
        private void DeleteTreeElement(TreeNodeCollection nodes, int elementId, OrganizationalStructureElementType type)
        {
            OrganizationalStructureTreeElement treeElement;
            TreeNode node;
            foreach (TreeNode n in nodes)
            {
                treeElement = (n.Tag as OrganizationalStructureTreeElement);
                if (treeElement.Tag.ElementId == elementId && treeElement.Tag.Type.ToInt() == type.ToInt())
                {
                    node = SelectedTreeNode;
                    SetSelectedTreeNode(treeElement);
                    DeleteNode();
                    SetSelectedTreeNode(node.Tag as OrganizationalStructureTreeElement);
                    return;
                }
                else
                    DeleteTreeElement(n.Nodes, elementId, type);
            }
        }

        /// <summary>
        /// Matches on the preview's Id, not ElementId. The target is selected so base.EditNode acts
        /// on it, and the prior selection is then restored.
        /// </summary>
        private void UpdateTreeElement(TreeNodeCollection nodes, TreeElementPreview element)
        {
            OrganizationalStructureTreeElement treeElement;
            TreeNode node;
            foreach (TreeNode n in nodes)
            {
                treeElement = (n.Tag as OrganizationalStructureTreeElement);
                if (treeElement.Tag.Id == element.Id)
                {
                    node = SelectedTreeNode;
                    SetSelectedTreeNode(treeElement);
                    treeElement.Tag = element;
                    base.EditNode(treeElement);
                    SetSelectedTreeNode(node.Tag as OrganizationalStructureTreeElement);
                    return;
                }
                else
                    UpdateTreeElement(n.Nodes, element);
            }
        }

        /// <summary>
        /// Each preview is placed under the node whose Id equals its ParentId, searched for from
        /// the roots.
        /// </summary>
        private void AddTreeElements(TreeElementPreview[] elements)
        {
            foreach (TreeElementPreview element in elements)
            {
                AddTreeElement(treeView.Nodes, element);
            }
        }

        /// <summary>
        /// ParentId.Value throws InvalidOperationException when ParentId is null. If no node has
        /// that Id, nothing is added. The parent is selected so that AppendNode puts the new node
        /// beneath it.
        /// </summary>
        private void AddTreeElement(TreeNodeCollection nodes, TreeElementPreview element)
        {
            OrganizationalStructureTreeElement treeElemet;
            TreeNode node;
            foreach (TreeNode n in nodes)
            {
                treeElemet = (n.Tag as OrganizationalStructureTreeElement);
                if (treeElemet.Tag.Id == element.ParentId.Value)
                {
                    node = SelectedTreeNode;
                    SetSelectedTreeNode(treeElemet);
                    OrganizationalStructureTreeElement n_te = new OrganizationalStructureTreeElement(element, treeElemet.Manager);
                    AppendNode(n_te);
                    SetSelectedTreeNode(node.Tag as OrganizationalStructureTreeElement);
                    return;
                }
                else
                    AddTreeElement(n.Nodes, element);
            }
        }

        #endregion updateTreeElement

        #region Events

        /// <summary>
        /// The target element is the Tag of the TreeNode obtained through
        /// GetTag&lt;TreeNode&gt;(sender); the same pattern is used by every menu handler below.
        /// </summary>
        private void btnAddCell_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditCellForm frm = EditCellForm.Add(element);
            AddElement(element, frm);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            TreeNode node = GetTag<TreeNode>(sender);
            OrganizationalStructureTreeElement element = node.Tag as OrganizationalStructureTreeElement;
            EditNode(element);
        }

        /// <summary>
        /// The base control performs the removal; visibility rules in
        /// SetDeleteActionButtonVisibility decide whether this item could be clicked.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode node = GetTag<TreeNode>(sender);
            OrganizationalStructureTreeElement element = node.Tag as OrganizationalStructureTreeElement;
            DeleteNode(element);
        }

        /// <summary>
        /// ExpandAll opens the node and every descendant.
        /// </summary>
        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            TreeNode node = GetTag<TreeNode>(sender);
            node.ExpandAll();
        }

        /// <summary>
        /// Passing false to Collapse also collapses all descendant nodes, not only this node.
        /// </summary>
        private void btnCollapsAll_Click(object sender, EventArgs e)
        {
            TreeNode node = GetTag<TreeNode>(sender);
            node.Collapse(false);
        }

        /// <summary>
        /// Uses the same parent-type split as EditNode: committee-like parents use the tree-element
        /// councillor form, a Council uses the councillor form, and any other type does nothing.
        /// </summary>
        private void btnAddCouncillor_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            switch (element.Tag.Type)
            {
                case OrganizationalStructureService.OrganizationalStructureElementType.Commission:
                case OrganizationalStructureService.OrganizationalStructureElementType.Union:
                case OrganizationalStructureService.OrganizationalStructureElementType.CouncilBody:
                    AddTreeElementCouncillor(element);
                    break;

                case OrganizationalStructureService.OrganizationalStructureElementType.Council:
                    AddCouncillor(element);
                    break;

                default:
                    break;
            }
        }

        private void btnAddCouncilBody_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditCommonDescriptionForm frm = EditCommonDescriptionForm.AddCouncilBody(element);
            AddElement(element, frm);
        }

        private void btnAddUnion_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditCommonDescriptionForm frm = EditCommonDescriptionForm.AddUnion(element);
            AddElement(element, frm);
        }

        private void btnAddCommission_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditCommonDescriptionForm frm = EditCommonDescriptionForm.AddCommission(element);
            AddElement(element, frm);
        }

        private void btnAddUnit_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            AddUnit(element);
        }

        private void btnAddInstitution_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            AddInstitution(element);
        }

        /// <summary>
        /// PersonUpdated is wired before the dialog opens so that edits to the person refresh other
        /// nodes.
        /// </summary>
        private void btnAddPerson_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditTreeElementPersonForm frm = EditTreeElementPersonForm.Add(element);
            frm.PersonUpdated += personUpdated;
            AddElement(element, frm);
        }

        private void btnAddBoard_Click(object sender, EventArgs e)
        {
        }

        private void btnAddCouncil_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            AddCouncil(element);
        }

        private void btnAddPosition_Click(object sender, EventArgs e)
        {
            OrganizationalStructureTreeElement element = GetTag<TreeNode>(sender).Tag as OrganizationalStructureTreeElement;
            EditPositionForm frm = EditPositionForm.Add(element);
            AddElement(element, frm);
        }

        #endregion Events

        #region handlers

        /// <summary>
        /// Asks the service for every tree element tied to this councillor at the stored date and
        /// refreshes each matching node; on failure the service message is shown as a warning and
        /// the tree is left as it is.
        /// </summary>
        private void councillorUpdated(object sender, Solmeren.CommonClasses.EventArgs<CouncillorPreview> e)
        {
            Solmeren.Common.ActionResult<TreeElementPreview[]> result = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetTreeElementsByCouncillor(e.Entity.Id, date);
            if (result.Success)
                UpdateTreeElements(result.Value);
            else
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(result.Message);
        }

        /// <summary>
        /// Same flow as councillorUpdated, keyed by the person's Id.
        /// </summary>
        private void personUpdated(object sender, Solmeren.CommonClasses.EventArgs<Person> e)
        {
            Solmeren.Common.ActionResult<TreeElementPreview[]> result = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetTreeElementsByPerson(e.Entity.Id, date);
            if (result.Success)
                UpdateTreeElements(result.Value);
            else
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(result.Message);
        }

        /// <summary>
        /// The event carries only the councillor's id; the returned previews are inserted under
        /// their parents rather than updated in place.
        /// </summary>
        private void councillorAdded(object sender, Solmeren.CommonClasses.EventArgs<int> e)
        {
            Solmeren.Common.ActionResult<TreeElementPreview[]> result = VELVENEX.Editor.Services.OrganizationalStructureServiceProxy.Instance.GetTreeElementsByCouncillor(e.Entity, date);
            if (result.Success)
                AddTreeElements(result.Value);
            else
                DevExpress.XtraEditors.VelvenexMessageBox.ShowWarning(result.Message);
        }

        /// <summary>
        /// Removes the node locally without a service call, matching the entity Id against
        /// ElementId with the Councillor type.
        /// </summary>
        private void councillorRemoved(object sender, Solmeren.CommonClasses.EventArgs<CouncillorPreview> e)
        {
            DeleteTreeElement(treeView.Nodes, e.Entity.Id, OrganizationalStructureElementType.Councillor);
        }

        #endregion handlers

        #region Codigo generado por el diseñador de componentes

        /// <summary>
        /// Disposes the designer container, and with it the context menu, before the base control's
        /// own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the context menu and its items. Each Name set here must keep the "btnAdd" prefix
        /// for the add items, because the popup hides items by that prefix.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnAddCell = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCouncil = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddPosition = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddPerson = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddInstitution = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddBoard = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCommission = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddUnion = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCouncilBody = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAddCouncillor = new System.Windows.Forms.ToolStripMenuItem();
            this.btnEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.separator = new System.Windows.Forms.ToolStripSeparator();
            this.btnExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCollapsAll = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAddCell,
            this.btnAddCouncil,
            this.btnAddPosition,
            this.btnAddPerson,
            this.btnAddInstitution,
            this.btnAddUnit,
            this.btnAddBoard,
            this.btnAddCommission,
            this.btnAddUnion,
            this.btnAddUnit,
            this.btnAddCouncilBody,
            this.btnAddCouncillor,
            this.separator,
            this.btnEdit,
            this.btnDelete,
            this.separator,
            this.separator,
            this.btnExpandAll,
            this.btnCollapsAll});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(113, 120);
            //
            // btnAddCell
            //
            this.btnAddCell.Name = "btnAddCell";
            this.btnAddCell.Size = new System.Drawing.Size(112, 22);
            this.btnAddCell.Text = "Dodaj komórkę organizacyjną";
            this.btnAddCell.Click += new System.EventHandler(this.btnAddCell_Click);
            //
            // btnAddPosition
            //
            this.btnAddPosition.Name = "btnAddPosition";
            this.btnAddPosition.Size = new System.Drawing.Size(112, 22);
            this.btnAddPosition.Text = "Dodaj stanowisko";
            this.btnAddPosition.Click += new System.EventHandler(this.btnAddPosition_Click);
            //
            // btnAddCouncil
            //
            this.btnAddCouncil.Name = "btnAddCouncil";
            this.btnAddCouncil.Size = new System.Drawing.Size(112, 22);
            this.btnAddCouncil.Text = "Dodaj radę";
            this.btnAddCouncil.Click += new System.EventHandler(this.btnAddCouncil_Click);
            //
            // btnAddPerson
            //
            this.btnAddPerson.Name = "btnAddPerson";
            this.btnAddPerson.Size = new System.Drawing.Size(112, 22);
            this.btnAddPerson.Text = "Dodaj osobę";
            this.btnAddPerson.Click += new System.EventHandler(this.btnAddPerson_Click);
            //
            // btnAddInstitution
            //
            this.btnAddInstitution.Name = "btnAddInstitution";
            this.btnAddInstitution.Size = new System.Drawing.Size(112, 22);
            this.btnAddInstitution.Text = "Dodaj instytucję";
            this.btnAddInstitution.Click += new System.EventHandler(this.btnAddInstitution_Click);
            //
            // btnAddUnit
            //
            this.btnAddUnit.Name = "btnAddUnit";
            this.btnAddUnit.Size = new System.Drawing.Size(112, 22);
            this.btnAddUnit.Text = "Dodaj jednostkę organizacyjną";
            this.btnAddUnit.Click += new System.EventHandler(this.btnAddUnit_Click);
            //
            // btnAddBoard
            //
            this.btnAddBoard.Name = "btnAddBoard";
            this.btnAddBoard.Size = new System.Drawing.Size(112, 22);
            this.btnAddBoard.Text = "Dodaj zarząd";
            this.btnAddBoard.Click += new System.EventHandler(this.btnAddBoard_Click);
            //
            // btnAddCommission
            //
            this.btnAddCommission.Name = "btnAddCommission";
            this.btnAddCommission.Size = new System.Drawing.Size(112, 22);
            this.btnAddCommission.Text = "Dodaj komisję";
            this.btnAddCommission.Click += new System.EventHandler(this.btnAddCommission_Click);
            //
            // btnAddUnion
            //
            this.btnAddUnion.Name = "btnAddUnion";
            this.btnAddUnion.Size = new System.Drawing.Size(112, 22);
            this.btnAddUnion.Text = "Dodaj klub";
            this.btnAddUnion.Click += new System.EventHandler(this.btnAddUnion_Click);
            //
            // btnAddCouncilBody
            //
            this.btnAddCouncilBody.Name = "btnAddCouncilBody";
            this.btnAddCouncilBody.Size = new System.Drawing.Size(112, 22);
            this.btnAddCouncilBody.Text = "Dodaj organ";
            this.btnAddCouncilBody.Click += new System.EventHandler(this.btnAddCouncilBody_Click);
            //
            // btnAddCouncillor
            //
            this.btnAddCouncillor.Name = "btnAddCouncillor";
            this.btnAddCouncillor.Size = new System.Drawing.Size(112, 22);
            this.btnAddCouncillor.Text = "Dodaj radnego";
            this.btnAddCouncillor.Click += new System.EventHandler(this.btnAddCouncillor_Click);
            //
            // btnEdit
            //
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(112, 22);
            this.btnEdit.Text = "Edytuj";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            //
            // btnDelete
            //
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(112, 22);
            this.btnDelete.Text = "Usuń";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            //
            // separator
            //
            this.separator.Name = "separator";
            this.separator.Size = new System.Drawing.Size(109, 6);
            //
            // btnExpandAll
            //
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Size = new System.Drawing.Size(112, 22);
            this.btnExpandAll.Text = "Rozwiń";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            //
            // btnCollapsAll
            //
            this.btnCollapsAll.Name = "btnCollapsAll";
            this.btnCollapsAll.Size = new System.Drawing.Size(112, 22);
            this.btnCollapsAll.Text = "Zwiń";
            this.btnCollapsAll.Click += new System.EventHandler(this.btnCollapsAll_Click);
            //
            // OrganizationalStructureTreeControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SollalorTermsTreeControl";
            this.PopupMenu = this.contextMenuStrip;
            this.Size = new System.Drawing.Size(164, 57);
            this.Controls.SetChildIndex(this.treeView, 0);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Codigo generado por el diseñador de componentes
    }
}
