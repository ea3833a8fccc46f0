// Stand-in for DevExpress XtraTreeList (written for this project from its callers): a TreeList is a
// control holding a column header strip and a TreeView; each TreeListNode keeps one value per column,
// the tree draws the visible columns side by side and raises the node style, cell editor and mouse events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType { None, Cell, Column, Button, Empty, RowIndicator }

    public class TreeListAppearanceCollection : BaseAppearanceCollection
    {
        public AppearanceObject Row => Get("Row");
        /// <summary>
        /// FocusedRow and HeaderPanel are never read when drawing. The focused row is painted in
        /// the system highlight colors and the header in the control's font. In DevExpress these
        /// appearances style those parts.
        /// </summary>
        public AppearanceObject FocusedRow => Get("FocusedRow");
        public AppearanceObject HeaderPanel => Get("HeaderPanel");
    }

    public class TreeListOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
    /// <summary>
    /// None of these are read. The header strip takes no mouse input, so the user can never move,
    /// resize or hide columns or bands here. The DevExpress tree list allows all of this by
    /// default.
    /// </summary>
    public class TreeListOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }
    public class TreeListOptionsView
    {
        internal TreeList owner;
        bool showColumns = true, showHorzLines = true, autoWidth = true;
        public bool ShowColumns { get => showColumns; set { showColumns = value; owner?.LayoutChanged(); } }
        public bool ShowHorzLines { get => showHorzLines; set { showHorzLines = value; owner?.LayoutChanged(); } }
        /// <summary>When set, the first column takes the width that the other columns leave.</summary>
        public bool AutoWidth { get => autoWidth; set { autoWidth = value; owner?.LayoutChanged(); } }
        /// <summary>
        /// Stored but never read: no indicator column is drawn in this stub. DevExpress shows one
        /// while this is true.
        /// </summary>
        public bool ShowIndicator { get; set; } = true;
        /// <summary>
        /// Ignored: header captions are always drawn as plain text, while DevExpress renders HTML
        /// tags in them when this is set.
        /// </summary>
        public bool AllowHtmlDrawHeaders { get; set; }
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        /// <summary>An object that gives a virtual tree its child nodes and cell values.</summary>
        public interface IVirtualTreeListData
        {
            /// <summary>
            /// Nothing in this stub calls these methods, so an object implementing them never fills
            /// the tree. DevExpress calls them to build a virtual tree from its data source.
            /// </summary>
            void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);
            void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);
            void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
        }

        internal readonly TreeView view = new TreeView();
        readonly Panel header = new Panel();
        int initCount;

        public TreeList()
        {
            Columns = new TreeListColumnCollection(this);
            Nodes = new TreeListNodes(this, null, view.Nodes);
            OptionsView = new TreeListOptionsView { owner = this };
            view.Dock = DockStyle.Fill;
            view.BorderStyle = System.Windows.Forms.BorderStyle.None;
            view.HideSelection = false;
            view.FullRowSelect = true;
            view.ShowLines = false;
            view.DrawMode = TreeViewDrawMode.OwnerDrawText;
            view.DrawNode += (s, e) => DrawNode(e);
            view.MouseDown += (s, e) => OnMouseDown(Translate(e));
            view.MouseUp += (s, e) => OnMouseUp(Translate(e));
            view.MouseMove += (s, e) => OnMouseMove(Translate(e));
            view.MouseClick += (s, e) => { OnCellClick(e); OnMouseClick(Translate(e)); };
            view.DoubleClick += (s, e) => OnDoubleClick(e);
            view.Click += (s, e) => OnClick(e);
            view.KeyDown += (s, e) => OnKeyDown(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            header.Dock = DockStyle.Top;
            header.Paint += (s, e) => DrawHeader(e.Graphics);
            Controls.Add(view);
            Controls.Add(header);
            BorderStyle = BorderStyles.Default;
            LayoutChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListColumnCollection Columns { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListNodes Nodes { get; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListOptionsView OptionsView { get; }
        /// <summary>Asked for the tooltip of the node under the mouse as it moves over the tree list.</summary>
        public ToolTipController ToolTipController
        {
            get => toolTipController;
            set { toolTipController?.RemoveClientControl(this); toolTipController = value; value?.AddClientControl(this); }
        }
        ToolTipController toolTipController;

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        BorderStyles borderStyle;

        public TreeListNode FocusedNode
        {
            get => view.SelectedNode?.Tag as TreeListNode;
            set => view.SelectedNode = value?.treeNode;
        }

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

        public void BeginInit() => initCount++;
        public void EndInit() { if (initCount > 0 && --initCount == 0) LayoutChanged(); }
        public void BeginUnboundLoad() => view.BeginUpdate();
        public void EndUnboundLoad() => view.EndUpdate();
        public void ClearNodes() => Nodes.Clear();
        public void ExpandAll() => view.ExpandAll();

        /// <summary>Adds a node whose column values come from an object array; a null parent adds a root node.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            var owner = parentNode == null ? Nodes : parentNode.Nodes;
            return owner.Add(nodeData as object[] ?? new[] { nodeData });
        }

        /// <summary>The first node, depth first, for which the predicate holds.</summary>
        public TreeListNode FindNode(Predicate<TreeListNode> match) => Nodes.All().FirstOrDefault(n => match(n));
        /// <summary>The node's position among its siblings.</summary>
        public int GetNodeIndex(TreeListNode node) => node == null ? -1 : node.owner.IndexOf(node);

        public List<TreeListColumn> VisibleColumns => Columns.Cast<TreeListColumn>().Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();

        MouseEventArgs Translate(MouseEventArgs e) => new MouseEventArgs(e.Button, e.Clicks, e.X + view.Left, e.Y + view.Top, e.Delta);

        /// <summary>The node and column under a point given in the tree list's coordinates.</summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var p = new Point(pt.X - view.Left, pt.Y - view.Top);
            if (p.Y < 0) return new TreeListHitInfo(null, ColumnAt(p.X), HitInfoType.Column);
            TreeNode tn = null;
            for (var n = view.TopNode; n != null && n.Bounds.Top <= p.Y; n = n.NextVisibleNode)
                if (p.Y < n.Bounds.Bottom) { tn = n; break; }
            if (tn == null) return new TreeListHitInfo(null, null, HitInfoType.Empty);
            var column = ColumnAt(p.X);
            return new TreeListHitInfo((TreeListNode)tn.Tag, column, column == null ? HitInfoType.Empty : p.X < tn.Bounds.Left ? HitInfoType.Button : HitInfoType.Cell);
        }

        TreeListColumn ColumnAt(int x)
        {
            int left = 0;
            foreach (var c in VisibleColumns)
            {
                int w = ColumnWidth(c);
                if (x >= left && x < left + w) return c;
                left += w;
            }
            return null;
        }

        int ColumnWidth(TreeListColumn c)
        {
            // DevExpress's AutoWidth resizes every visible column in proportion so that together
            // they fit the view. Here the other columns keep their set widths.
            var visible = VisibleColumns;
            // With AutoWidth the first column takes the room that the others leave.
            if (OptionsView.AutoWidth && visible.Count > 0 && c == visible[0]) return Math.Max(c.MinWidth, view.ClientSize.Width - visible.Skip(1).Sum(x => x.Width));
            return c.Width;
        }

        internal void LayoutChanged()
        {
            if (initCount > 0) return;
            header.Height = Font.Height + 8;
            header.Visible = OptionsView.ShowColumns && Columns.Count > 0;
            header.Invalidate();
            view.Invalidate();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); header.Invalidate(); view.Invalidate(); }

        void DrawHeader(Graphics g)
        {
            int left = 0;
            foreach (var c in VisibleColumns)
            {
                var r = new Rectangle(left, 0, ColumnWidth(c), header.Height);
                ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched);
                TextRenderer.DrawText(g, c.Caption, Font, Rectangle.Inflate(r, -4, 0), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                left += r.Width;
            }
        }

        internal RepositoryItem GetCellEdit(TreeListNode node, TreeListColumn column)
        {
            var e = new GetCustomNodeCellEditEventArgs(node, column, column.ColumnEdit);
            CustomNodeCellEdit?.Invoke(this, e);
            return e.RepositoryItem;
        }

        void DrawNode(DrawTreeNodeEventArgs e)
        {
            var node = e.Node.Tag as TreeListNode;
            if (node == null || e.Bounds.IsEmpty) { e.DrawDefault = true; return; }
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            int left = 0, top = e.Bounds.Top, height = e.Bounds.Height;
            if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, new Rectangle(e.Bounds.Left, top, view.ClientSize.Width - e.Bounds.Left, height));
            var visible = VisibleColumns;
            foreach (var c in visible)
            {
                int w = ColumnWidth(c);
                var cell = new Rectangle(left, top, w, height);
                if (c == visible[0]) cell = new Rectangle(e.Bounds.Left, top, Math.Max(0, w - e.Bounds.Left), height);
                left += w;
                var appearance = new AppearanceObject(Appearance.Row);
                appearance.Assign(c.AppearanceCell);
                appearance.ParentAppearance = Appearance.Row;
                if (!appearance.IsFontSet && !Appearance.Row.IsFontSet) appearance.Font = view.Font;
                // Only the font, fore color and horizontal alignment of the styled appearance are
                // used below. A back color set in NodeCellStyle is never painted, while DevExpress
                // fills the cell with it.
                var args = new GetCustomNodeCellStyleEventArgs(node, c, appearance);
                NodeCellStyle?.Invoke(this, args);
                var edit = GetCellEdit(node, c);
                if (edit is RepositoryItemCheckEdit check)
                {
                    var state = check.GetStateByValue(node.GetValue(c));
                    var box = new Rectangle(cell.Left + (cell.Width - 13) / 2, cell.Top + (cell.Height - 13) / 2, 13, 13);
                    ControlPaint.DrawCheckBox(e.Graphics, box, state == CheckState.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                    continue;
                }
                string text = edit != null && edit.GetType() != typeof(RepositoryItem) ? edit.GetDisplayText(node.GetValue(c)) : node.GetDisplayText(c);
                Color color = selected ? SystemColors.HighlightText : edit is RepositoryItemHyperLinkEdit ? Color.Blue : appearance.GetForeColor();
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
                if (appearance.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                else if (appearance.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
                TextRenderer.DrawText(e.Graphics, text, appearance.Font, cell, color, flags);
            }
            if (OptionsView.ShowHorzLines) e.Graphics.DrawLine(SystemPens.ControlLight, 0, top + height - 1, view.ClientSize.Width, top + height - 1);
        }

        /// <summary>A click on a check box cell changes the node's value through the cell editor's events.</summary>
        void OnCellClick(MouseEventArgs e)
        {
            // Only check box cells can change by mouse. No other in-place editor ever opens in
            // this stub, unlike DevExpress, which opens the column's editor for any editable cell.
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || e.Button != MouseButtons.Left) return;
            var hit = CalcHitInfo(new Point(e.X + view.Left, e.Y + view.Top));
            if (hit.Node == null || hit.Column == null || hit.HitInfoType != HitInfoType.Cell) return;
            if (!hit.Column.OptionsColumn.AllowEdit || hit.Column.OptionsColumn.ReadOnly) return;
            if (!(GetCellEdit(hit.Node, hit.Column) is RepositoryItemCheckEdit check) || check.ReadOnly) return;
            object old = hit.Node.GetValue(hit.Column);
            object value = check.GetValueByState(check.GetStateByValue(old) == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked);
            var changing = new ChangingEventArgs(old, value);
            check.RaiseEditValueChanging(check, changing);
            if (changing.Cancel) return;
            check.RaiseEditValueChanged(check, EventArgs.Empty);
            check.RaiseCheckedChanged(check);
            hit.Node.SetValue(hit.Column, value);
        }
    }

    public class TreeListHitInfo
    {
        public TreeListHitInfo(TreeListNode node, TreeListColumn column, HitInfoType hitInfoType) { Node = node; Column = column; HitInfoType = hitInfoType; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public HitInfoType HitInfoType { get; }
    }

    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) { Node = node; Column = column; Appearance = appearance; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class GetCustomNodeCellEditEventArgs : EventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem repositoryItem) { Node = node; Column = column; RepositoryItem = repositoryItem; }
        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    /// <summary>Asks a virtual node (Node) for its children.</summary>
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; }
        public IList Children { get; set; }
    }

    /// <summary>Asks a virtual node for the value of one column.</summary>
    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object CellData { get; set; }
    }

    /// <summary>Hands a virtual node the value a user entered into one column.</summary>
    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object node, TreeListColumn column, object oldCellData, object newCellData) { Node = node; Column = column; OldCellData = oldCellData; NewCellData = newCellData; }
        public object Node { get; }
        public TreeListColumn Column { get; }
        public object OldCellData { get; }
        public object NewCellData { get; }
        public bool Cancel { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class TreeListColumn
    {
        internal TreeList owner;
        bool visible;
        int visibleIndex = -1, width = 75, minWidth = 20;

        public string Name { get; set; }
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        /// <summary>The column's position in the tree list's Columns; node values are kept in that order.</summary>
        public int AbsoluteIndex => owner == null ? -1 : owner.Columns.IndexOf(this);
        public bool Visible { get => visible; set { visible = value; if (value && visibleIndex < 0) visibleIndex = int.MaxValue; if (!value) visibleIndex = -1; owner?.LayoutChanged(); } }
        public int VisibleIndex { get => visibleIndex; set { visibleIndex = value; visible = value >= 0; owner?.LayoutChanged(); } }
        public int Width { get => width; set { width = Math.Max(value, minWidth); owner?.LayoutChanged(); } }
        public int MinWidth { get => minWidth; set { minWidth = value; owner?.LayoutChanged(); } }
        public RepositoryItem ColumnEdit { get; set; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)] public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public override string ToString() => Caption;
    }

    public class TreeListColumnCollection : CollectionBase
    {
        readonly TreeList owner;
        internal TreeListColumnCollection(TreeList owner) { this.owner = owner; }
        public TreeListColumn this[int index] => (TreeListColumn)List[index];
        public TreeListColumn this[string fieldName] => List.Cast<TreeListColumn>().FirstOrDefault(c => c.FieldName == fieldName || c.Name == fieldName);
        public void AddRange(TreeListColumn[] columns) { foreach (var c in columns) List.Add(c); }
        public int IndexOf(TreeListColumn column) => List.IndexOf(column);
        protected override void OnInsertComplete(int index, object value) { ((TreeListColumn)value).owner = owner; owner.LayoutChanged(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        internal readonly TreeNode treeNode;
        internal readonly TreeListNodes owner;
        object[] values;

        internal TreeListNode(TreeListNodes owner, object[] values)
        {
            this.owner = owner;
            this.values = values ?? new object[0];
            treeNode = new TreeNode { Tag = this };
            Nodes = new TreeListNodes(owner.TreeList, this, treeNode.Nodes);
            UpdateText();
        }

        public object Tag { get; set; }
        public TreeList TreeList => owner.TreeList;
        public TreeListNodes Nodes { get; }
        public TreeListNode ParentNode => owner.ParentNode;
        /// <summary>The top-level node of this node's branch (the node itself for a top-level node).</summary>
        public TreeListNode RootNode { get { var n = this; while (n.ParentNode != null) n = n.ParentNode; return n; } }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        int IndexOf(object column)
        {
            switch (column)
            {
                case TreeListColumn c: return c.AbsoluteIndex;
                case int i: return i;
                case string s: var col = TreeList.Columns[s]; return col == null ? -1 : col.AbsoluteIndex;
                default: return -1;
            }
        }

        /// <summary>The value of a column given as a TreeListColumn, its absolute index or its field name.</summary>
        public object GetValue(object columnID) { int i = IndexOf(columnID); return i >= 0 && i < values.Length ? values[i] : null; }

        public void SetValue(object columnID, object value)
        {
            int i = IndexOf(columnID);
            if (i < 0) return;
            if (i >= values.Length) Array.Resize(ref values, Math.Max(i + 1, TreeList.Columns.Count));
            values[i] = value;
            UpdateText();
            treeNode.TreeView?.Invalidate(treeNode.Bounds.IsEmpty ? Rectangle.Empty : new Rectangle(0, treeNode.Bounds.Top, treeNode.TreeView.ClientSize.Width, treeNode.Bounds.Height));
        }

        public object this[object columnID] { get => GetValue(columnID); set => SetValue(columnID, value); }

        /// <summary>
        /// Converts with Convert.ToString and ignores the column's format settings and editor,
        /// which DevExpress applies to a node's display text.
        /// </summary>
        public string GetDisplayText(object columnID) => Convert.ToString(GetValue(columnID)) ?? "";

        void UpdateText()
        {
            var first = TreeList?.VisibleColumns.FirstOrDefault();
            treeNode.Text = Convert.ToString(first != null ? GetValue(first) : values.FirstOrDefault()) ?? "";
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        readonly TreeNodeCollection treeNodes;
        readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList, TreeListNode parentNode, TreeNodeCollection treeNodes) { TreeList = treeList; ParentNode = parentNode; this.treeNodes = treeNodes; }

        public TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];

        /// <summary>Adds a node with one value per column, in the order of the tree list's Columns.</summary>
        public TreeListNode Add(params object[] nodeData)
        {
            var node = new TreeListNode(this, nodeData);
            nodes.Add(node);
            treeNodes.Add(node.treeNode);
            return node;
        }

        public void Remove(TreeListNode node) { if (nodes.Remove(node)) treeNodes.Remove(node.treeNode); }
        public void Clear() { nodes.Clear(); treeNodes.Clear(); }
        public int IndexOf(TreeListNode node) => nodes.IndexOf(node);

        internal IEnumerable<TreeListNode> All() => nodes.SelectMany(n => new[] { n }.Concat(n.Nodes.All()));
        public IEnumerator<TreeListNode> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
