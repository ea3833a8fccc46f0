using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Solmeren.CommonClasses;
using Solmeren.Core.TreeFramework;

namespace Solmeren.Core.UI.Controls
{
    /// <summary>
    /// Tree of ITree elements: a tool bar (add root, custom buttons), a filter box and the tree itself.
    /// Entities takes a flat list; the hierarchy comes from each element's GetParent, siblings are
    /// ordered by CompareTo (stable, so equal elements keep list order). Each node's Tag holds its element.
    /// New nodes go under the selected node, or at the root when nothing is selected.
    /// </summary>
    public class TreeViewBaseControl<T, V> : XtraUserControl, ITreeViewBaseControlView<T, V>
        where T : class, ITree<T, V>
        where V : class
    {
        protected DragDropTreeView treeView;
        protected BarManager barManager;
        private StandaloneBarDockControl barDockControl;
        private Bar bar;
        private BarButtonItem btnAddRoot;
        private TextBox txtFilter;

        private List<ITree<T, V>> entities = new List<ITree<T, V>>();
        private readonly Dictionary<T, TreeNode> nodes = new Dictionary<T, TreeNode>();
        private bool isEditable = true;
        private bool isRootAddable = true;
        private bool allowDragAndDropRoots = true;

        public event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseClick;
        public event EventHandler<TreeNodeMouseClickEventArgs> NodeMouseDoubleClick;
        public event EventHandler<TreeViewEventArgs> AfterSelect;
        public event TreeViewEventHandler AfterChecked;
        public event EventHandler<TreeViewCancelEventArgs> BeforeCheck;
        public event EventHandler<EventArgs<String>> AfterFilter;
        public event EventHandler<DragEventArgs> TreeViewDragDrop;
        public event EventHandler AfterTreePopulate;

        public TreeViewBaseControl()
        {
            treeView = new DragDropTreeView { Dock = DockStyle.Fill, HideSelection = false, Name = "treeView" };
            txtFilter = new TextBox { Dock = DockStyle.Top, Name = "txtFilter" };
            barDockControl = new StandaloneBarDockControl { Dock = DockStyle.Top, Name = "barDockControl" };
            barManager = new BarManager();
            barManager.DockControls.Add(barDockControl);
            bar = new Bar(barManager, "Tools") { DockStyle = BarDockStyle.Standalone, StandaloneBarDockControl = barDockControl };
            btnAddRoot = new BarButtonItem(barManager, "Dodaj");
            btnAddRoot.ItemClick += btnAddRoot_ItemClick;
            bar.AddItem(btnAddRoot);

            Controls.Add(treeView);
            Controls.Add(txtFilter);
            Controls.Add(barDockControl);

            treeView.NodeMouseClick += treeView_NodeMouseClick;
            treeView.NodeMouseDoubleClick += (s, e) => { if (NodeMouseDoubleClick != null) NodeMouseDoubleClick(this, e); };
            treeView.AfterSelect += (s, e) => { if (AfterSelect != null) AfterSelect(this, e); };
            treeView.AfterCheck += (s, e) => { if (AfterChecked != null) AfterChecked(this, e); };
            treeView.BeforeCheck += (s, e) => { if (BeforeCheck != null) BeforeCheck(this, e); };
            treeView.ItemDrag += treeView_ItemDrag;
            treeView.DragDrop += (s, e) => { if (TreeViewDragDrop != null) TreeViewDragDrop(this, e); };
            txtFilter.TextChanged += txtFilter_TextChanged;
            UpdateButtons();
        }

        #region Properties

        /// <summary>
        /// The context menu shown on a right click on a node (not while read-only).
        /// </summary>
        [Browsable(true)]
        public ContextMenuStrip PopupMenu { get; set; }

        public bool IsEditable
        {
            get { return isEditable; }
            set { isEditable = value; UpdateButtons(); }
        }

        public bool IsReadOnly
        {
            get { return !IsEditable; }
            set { IsEditable = !value; }
        }

        /// <summary>
        /// Whether the tool bar offers adding a root element.
        /// </summary>
        public bool IsRootAddableble
        {
            get { return isRootAddable; }
            set { isRootAddable = value; UpdateButtons(); }
        }

        public bool ShowFilter
        {
            get { return txtFilter.Visible; }
            set { txtFilter.Visible = value; }
        }

        public bool AllowDragAndDrop
        {
            get { return treeView.AllowDrop; }
            set { treeView.AllowDrop = value; }
        }

        public bool AllowDragAndDropRoots
        {
            get { return allowDragAndDropRoots; }
            set { allowDragAndDropRoots = value; }
        }

        public bool CheckBoxes
        {
            get { return treeView.CheckBoxes; }
            set { treeView.CheckBoxes = value; }
        }

        public bool ShowPlusMinus
        {
            get { return treeView.ShowPlusMinus; }
            set { treeView.ShowPlusMinus = value; }
        }

        public TreeNode SelectedTreeNode
        {
            get { return treeView.SelectedNode; }
        }

        /// <summary>
        /// All elements as a flat list; setting it rebuilds the tree.
        /// </summary>
        public List<ITree<T, V>> Entities
        {
            get { return entities; }
            set
            {
                entities = value ?? new List<ITree<T, V>>();
                Populate();
            }
        }

        /// <summary>
        /// Values (the elements' Tag) of the checked nodes; setting checks exactly the nodes whose value is given.
        /// </summary>
        public IEnumerable<V> CheckedEntities
        {
            get
            {
                return AllNodes(treeView.Nodes).Where(n => n.Checked && n.Tag is T).Select(n => ((T)n.Tag).Tag).ToList();
            }
            set
            {
                var values = value != null ? value.ToList() : new List<V>();
                foreach (TreeNode node in AllNodes(treeView.Nodes))
                {
                    T element = node.Tag as T;
                    node.Checked = element != null && values.Contains(element.Tag);
                }
            }
        }

        #endregion

        #region Tree

        public void ExpandAll()
        {
            treeView.ExpandAll();
        }

        public void CollapseAll()
        {
            treeView.CollapseAll();
        }

        /// <summary>
        /// Node of the element: the one shown in the tree, else a new node (Text = Name, Tag = element).
        /// </summary>
        protected virtual TreeNode GetTreeNode(T item)
        {
            TreeNode node;
            if (!nodes.TryGetValue(item, out node))
            {
                node = new TreeNode(item.Name) { Tag = item };
                nodes[item] = node;
            }
            return node;
        }

        /// <summary>
        /// Rebuilds the nodes from Entities, keeping only elements whose Name holds the filter text
        /// (and their ancestors).
        /// </summary>
        private void Populate()
        {
            string filter = txtFilter.Text;
            List<T> all = entities.OfType<T>().ToList();
            HashSet<T> shown = new HashSet<T>();
            foreach (T element in all)
            {
                if (String.IsNullOrEmpty(filter) || (element.Name ?? String.Empty).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0)
                {
                    for (T e = element; e != null && shown.Add(e); e = e.GetParent) { }
                }
            }

            treeView.BeginUpdate();
            treeView.Nodes.Clear();
            nodes.Clear();
            List<T> members = all.Where(shown.Contains).ToList();
            foreach (T element in members)
                GetTreeNode(element);
            foreach (var group in members.GroupBy(e => e.GetParent != null && nodes.ContainsKey(e.GetParent) ? e.GetParent : null))
            {
                TreeNodeCollection target = group.Key != null ? nodes[group.Key].Nodes : treeView.Nodes;
                foreach (T element in Sort(group))
                    target.Add(nodes[element]);
            }
            treeView.EndUpdate();

            if (AfterTreePopulate != null)
                AfterTreePopulate(this, EventArgs.Empty);
        }

        private static IEnumerable<T> Sort(IEnumerable<T> elements)
        {
            return elements.OrderBy(e => (ITree<T, V>)e, Comparer<ITree<T, V>>.Create((a, b) => a.CompareTo(b)));
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection collection)
        {
            foreach (TreeNode node in collection)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        /// <summary>
        /// Adds the element under the selected node (at the root when none is selected); the selection stays.
        /// </summary>
        protected void AppendNode(T element)
        {
            if (element == null)
                return;
            if (!entities.Contains(element))
                entities.Add(element);
            TreeNode node = GetTreeNode(element);
            TreeNodeCollection target = treeView.SelectedNode != null ? treeView.SelectedNode.Nodes : treeView.Nodes;
            target.Add(node);
            if (treeView.SelectedNode != null)
                treeView.SelectedNode.Expand();
        }

        protected void AppendNodes(IEnumerable<ITree<T, V>> elements)
        {
            foreach (T element in Sort(elements.OfType<T>()))
                AppendNode(element);
        }

        /// <summary>
        /// Redraws the element's node from the element.
        /// </summary>
        protected void EditNode(T element)
        {
            if (element == null)
                return;
            TreeNode node = GetTreeNode(element);
            node.Text = element.Name;
        }

        /// <summary>
        /// Removes the selected node, with its elements and their descendants.
        /// </summary>
        protected void DeleteNode()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
                return;
            foreach (TreeNode n in new[] { node }.Concat(AllNodes(node.Nodes)))
            {
                T element = n.Tag as T;
                if (element != null)
                {
                    entities.Remove(element);
                    nodes.Remove(element);
                }
            }
            node.Remove();
        }

        /// <summary>
        /// Removes the element's node, with its subtree.
        /// </summary>
        protected virtual void DeleteNode(T element)
        {
            SetSelectedTreeNode(element);
            if (treeView.SelectedNode != null)
                DeleteNode();
        }

        /// <summary>
        /// Selects the element's node; null clears the selection.
        /// </summary>
        protected void SetSelectedTreeNode(T element)
        {
            TreeNode node;
            if (element != null && nodes.TryGetValue(element, out node) && node.TreeView != null)
                treeView.SelectedNode = node;
            else
                treeView.SelectedNode = null;
        }

        /// <summary>
        /// The Tag of a menu item, bar item or control that raised an event.
        /// </summary>
        protected TTag GetTag<TTag>(object sender)
        {
            object tag = null;
            if (sender is ToolStripItem)
                tag = ((ToolStripItem)sender).Tag;
            else if (sender is BarItem)
                tag = ((BarItem)sender).Tag;
            else if (sender is Control)
                tag = ((Control)sender).Tag;
            return tag is TTag ? (TTag)tag : default(TTag);
        }

        #endregion

        #region Tool bar and menu

        /// <summary>
        /// Adds a button to the tool bar above the tree.
        /// </summary>
        protected void AddCustomButton(BarItem item)
        {
            bar.AddItem(item);
        }

        /// <summary>
        /// Called by the tool bar's add button; clears the selection so AppendNode adds at the root.
        /// </summary>
        protected virtual void AppendRootNode(ItemClickEventArgs e, int mouseX, int mouseY)
        {
            treeView.SelectedNode = null;
        }

        /// <summary>
        /// Selects the node, hands it to every menu item (as Tag) and shows PopupMenu at (x, y) of the tree.
        /// </summary>
        protected virtual void PopupContextMenu(TreeNode node, int x, int y)
        {
            treeView.SelectedNode = node;
            foreach (ToolStripItem item in PopupMenu.Items)
                item.Tag = node;
            PopupMenu.Show(treeView, new Point(x, y));
        }

        private void UpdateButtons()
        {
            btnAddRoot.Visibility = isEditable && isRootAddable ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void btnAddRoot_ItemClick(object sender, ItemClickEventArgs e)
        {
            Point p = treeView.PointToClient(MousePosition);
            AppendRootNode(e, p.X, p.Y);
        }

        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (NodeMouseClick != null)
                NodeMouseClick(this, e);
            if (e.Button == MouseButtons.Right && IsEditable && PopupMenu != null && e.Node != null)
                PopupContextMenu(e.Node, e.X, e.Y);
        }

        private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode node = e.Item as TreeNode;
            if (!AllowDragAndDrop || node == null || (node.Parent == null && !allowDragAndDropRoots))
                return;
            treeView.DoDragDrop(node.Text, DragDropEffects.Move);
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            Populate();
            if (AfterFilter != null)
                AfterFilter(this, new EventArgs<String>(txtFilter.Text));
        }

        #endregion
    }
}
