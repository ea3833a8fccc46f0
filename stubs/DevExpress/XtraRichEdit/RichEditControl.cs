// Stand-in for DevExpress XtraRichEdit (RichEditControl: a WinForms editor showing the document's text with caret, selection, keys, mouse and commands; RichEditDocumentServer), written for this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Services;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.API.Native.Implementation;
using DevExpress.XtraRichEdit.Commands;
using ModelDocument = DevExpress.XtraRichEdit.Model.DocumentModel;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Imitates the DevExpress rich-text editor and its windowless document server, both of which
    /// wrap a model document behind a NativeDocument that loads, saves and edits it. The control
    /// lays out the paragraphs into lines itself, wrapping at spaces. It paints the text,
    /// selection, caret and spelling underlines from that layout, and rebuilds the layout after
    /// content changes or resizes. Mouse clicks move the caret, extend the selection, raise
    /// hyperlink clicks and open a small cut, copy and paste menu. BeginUpdate and EndUpdate nest,
    /// and painting is skipped while any update is open.
    /// </summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(Hyperlink hyperlink, Keys modifierKeys) { Hyperlink = hyperlink; ModifierKeys = modifierKeys; }
        public Hyperlink Hyperlink { get; private set; }
        public Keys ModifierKeys { get; private set; }
        public bool Handled { get; set; }
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);

    public enum RichEditMenuType { Text, TableCell, Hyperlink }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, RichEditMenuType menuType) { Menu = menu; MenuType = menuType; }
        public DXPopupMenu Menu { get; set; }
        public RichEditMenuType MenuType { get; private set; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }
    public enum RichEditRulerVisibility { Auto, Visible, Hidden }

    /// <summary>A document without a window: load, edit through Document, save.</summary>
    public class RichEditDocumentServer : IDisposable
    {
        readonly ModelDocument model = new ModelDocument();
        readonly NativeDocument document;

        public RichEditDocumentServer()
        {
            document = new NativeDocument(model);
            model.ContentChanged += (s, e) => { Modified = true; ContentChanged?.Invoke(this, EventArgs.Empty); };
        }

        internal ModelDocument DocumentModel { get { return model; } }
        public Document Document { get { return document; } }
        public bool Modified { get; set; }
        public string Text { get { return document.Text; } set { document.Text = value; } }
        public string RtfText { get { return document.RtfText; } set { document.RtfText = value; } }
        public string HtmlText { get { return document.HtmlText; } set { document.HtmlText = value; } }
        public string WordMLText { get { return document.WordMLText; } set { document.WordMLText = value; } }
        public byte[] OpenXmlBytes { get { return document.OpenXmlBytes; } set { document.OpenXmlBytes = value; } }
        public event EventHandler ContentChanged;

        public void CreateNewDocument() { model.Clear(); Modified = false; }
        /// <summary>Empties the document; the flag asks for a DocumentClosing event, which a server without a window has no handler for.</summary>
        public bool CreateNewDocument(bool raiseDocumentClosing) { CreateNewDocument(); return true; }
        public bool LoadDocument(string fileName) { return LoadDocument(fileName, DocumentFormat.Undefined); }
        public bool LoadDocument(string fileName, DocumentFormat format) { document.LoadDocument(fileName, format); Modified = false; return true; }
        public bool LoadDocument(Stream stream, DocumentFormat format) { document.LoadDocument(stream, format); Modified = false; return true; }
        public bool LoadDocument(byte[] buffer, DocumentFormat format) { return LoadDocument(new MemoryStream(buffer), format); }
        public void SaveDocument(string fileName, DocumentFormat format) { document.SaveDocument(fileName, format); Modified = false; }
        public void SaveDocument(Stream stream, DocumentFormat format) { document.SaveDocument(stream, format); Modified = false; }
        public void BeginUpdate() { model.BeginUpdate(); }
        public void EndUpdate() { model.EndUpdate(); }
        /// <summary>
        /// Dispose does nothing in this stub, whereas the DevExpress server releases its document
        /// model when disposed.
        /// </summary>
        public void Dispose() { }
    }

    /// <summary>
    /// The editor control: shows the paragraphs with their formatting, a caret and a selection; keys go to a registered
    /// IKeyboardHandlerService first, then to the editing this control does itself.
    /// </summary>
    [ToolboxItem(true)]
    public class RichEditControl : Control, IRichEditControl, IServiceProvider, DevExpress.XtraRichEdit.SpellChecker.IRichEditSpellCheckTarget
    {
        readonly ModelDocument model = new ModelDocument();
        readonly NativeDocument document;
        readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
        readonly List<LayoutLine> lines = new List<LayoutLine>();
        int selectionAnchor = -1;
        int scrollY;
        int updateCount;
        bool layoutValid;
        ISpellChecker spellChecker;
        List<Tuple<int, int>> misspelled;
        readonly ToolTip linkTip = new ToolTip();
        string linkTipText;

        public RichEditControl()
        {
            document = new NativeDocument(model);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.ResizeRedraw, true);
            BackColor = SystemColors.Window;
            Cursor = Cursors.IBeam;
            model.ContentChanged += OnModelChanged;
            document.SelectionChanged += (s, e) => { Invalidate(); SelectionChanged?.Invoke(this, EventArgs.Empty); };
            document.DocumentLoaded += (s, e) => { layoutValid = false; Invalidate(); DocumentLoaded?.Invoke(this, EventArgs.Empty); };
            services[typeof(IKeyboardHandlerService)] = new Services.RichEditKeyboardHandlerService(this);
        }

        internal ModelDocument DocumentModel { get { return model; } }
        [Browsable(false)]
        public Document Document { get { return document; } }
        [DefaultValue(false)]
        public bool ReadOnly { get; set; }
        /// <summary>
        /// Setting Modified raises no event here; ModifiedChanged fires only from OnModelChanged
        /// when content first changes, whereas DevExpress raises it whenever the flag's value
        /// changes.
        /// </summary>
        [Browsable(false)]
        public bool Modified { get; set; }
        public float DpiX { get { using (var g = CreateGraphics()) return g.DpiX; } }
        public float DpiY { get { using (var g = CreateGraphics()) return g.DpiY; } }
        public bool CanUndo { get { return model.History.CanUndo; } }
        public bool CanRedo { get { return model.History.CanRedo; } }
        public bool IsUpdateLocked { get { return updateCount > 0; } }
        public override string Text { get { return document.Text; } set { document.Text = value; } }
        [Browsable(false)]
        public string RtfText { get { return document.RtfText; } set { document.RtfText = value; } }
        [Browsable(false)]
        public string HtmlText { get { return document.HtmlText; } set { document.HtmlText = value; } }
        [Browsable(false)]
        public string WordMLText { get { return document.WordMLText; } set { document.WordMLText = value; } }
        [Browsable(false)]
        public byte[] OpenXmlBytes { get { return document.OpenXmlBytes; } set { document.OpenXmlBytes = value; } }
        [Browsable(false)]
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        /// <summary>A border of the control's edge, drawn unless NoBorder.</summary>
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
        BorderStyles borderStyle;

        /// <summary>
        /// The spell checker of the editor. In its as-you-type mode the words it finds wrong are underlined;
        /// the CheckSpelling command selects the next such word after the caret.
        /// </summary>
        [Browsable(false)]
        public ISpellChecker SpellChecker
        {
            get { return spellChecker; }
            set
            {
                if (spellChecker != null) { spellChecker.SpellCheckModeChanged -= OnSpellCheckerChanged; spellChecker.WordAdded -= OnSpellCheckerWordAdded; spellChecker.CustomDictionaryChanged -= OnSpellCheckerChanged; }
                spellChecker = value;
                if (spellChecker != null) { spellChecker.SpellCheckModeChanged += OnSpellCheckerChanged; spellChecker.WordAdded += OnSpellCheckerWordAdded; spellChecker.CustomDictionaryChanged += OnSpellCheckerChanged; }
                OnSpellCheckerChanged(this, EventArgs.Empty);
            }
        }

        void OnSpellCheckerChanged(object sender, EventArgs e) { misspelled = null; Invalidate(); }
        void OnSpellCheckerWordAdded(object sender, WordAddedEventArgs e) { OnSpellCheckerChanged(sender, e); }
        /// <summary>
        /// Stored only: layout and painting in this stub ignore it, whereas DevExpress scales the
        /// shown document by it.
        /// </summary>
        public float ZoomFactor { get; set; } = 1f;
        /// <summary>
        /// Stored only: this stub always draws the same continuous text, unlike DevExpress, which
        /// changes the display between its view types.
        /// </summary>
        public DevExpress.XtraRichEdit.Controls.RichEditViewType ActiveViewType { get; set; }
        public API.Layout.DocumentLayout DocumentLayout { get { return new API.Layout.DocumentLayout(this); } }
        internal int LineCount { get { EnsureLayout(); return lines.Count; } }
        string DevExpress.XtraRichEdit.SpellChecker.IRichEditSpellCheckTarget.GetText() { return document.Text; }

        /// <summary>Where a position is shown, in client pixels.</summary>
        public Layout.CaretPositionInfo GetPositionBounds(DocumentPosition pos)
        {
            EnsureLayout();
            var line = LineAt(pos.ToInt());
            return line == null ? null : new Layout.CaretPositionInfo(new Rectangle(line.XOf(pos.ToInt()), line.Y - scrollY, 1, line.Height));
        }

        public event EventHandler ContentChanged;
        public event EventHandler SelectionChanged;
        public event EventHandler DocumentLoaded;
        /// <summary>Raised before a document is loaded or a new one is created.</summary>
        public event EventHandler InitializeDocument;
        public event EventHandler EmptyDocumentCreated;
        public event EventHandler ModifiedChanged;
        public event HyperlinkClickEventHandler HyperlinkClick;
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        void OnModelChanged(object sender, EventArgs e)
        {
            layoutValid = false;
            misspelled = null;
            bool wasModified = Modified;
            Modified = true;
            if (updateCount == 0) Invalidate();
            ContentChanged?.Invoke(this, EventArgs.Empty);
            if (!wasModified) ModifiedChanged?.Invoke(this, EventArgs.Empty);
        }

        public void BeginUpdate() { updateCount++; model.BeginUpdate(); }
        public void EndUpdate()
        {
            model.EndUpdate();
            if (updateCount > 0) updateCount--;
            if (updateCount == 0) Invalidate();
        }

        public void CreateNewDocument()
        {
            InitializeDocument?.Invoke(this, EventArgs.Empty);
            model.Clear();
            Options.DocumentSaveOptions.CurrentFileName = null;
            Options.DocumentSaveOptions.CurrentFormat = Options.DocumentSaveOptions.DefaultFormat;
            document.CaretPosition = document.CreatePosition(0);
            Modified = false;
            layoutValid = false;
            Invalidate();
            EmptyDocumentCreated?.Invoke(this, EventArgs.Empty);
        }

        public bool LoadDocument(string fileName) { return LoadDocument(fileName, DocumentFormat.Undefined); }
        public bool LoadDocument(string fileName, DocumentFormat format)
        {
            InitializeDocument?.Invoke(this, EventArgs.Empty);
            document.LoadDocument(fileName, format);
            Remember(fileName, Formats.DocumentIO.Detect(fileName, format));
            return true;
        }
        public bool LoadDocument(Stream stream, DocumentFormat format) { InitializeDocument?.Invoke(this, EventArgs.Empty); document.LoadDocument(stream, format); Remember(null, format); return true; }
        public void SaveDocument(string fileName, DocumentFormat format) { document.SaveDocument(fileName, format); Remember(fileName, Formats.DocumentIO.Detect(fileName, format)); }
        public void SaveDocument(Stream stream, DocumentFormat format) { document.SaveDocument(stream, format); Modified = false; }

        /// <summary>Saves to the file last loaded or saved, in its format; without such a file nothing is written and false comes back.</summary>
        public bool SaveDocument()
        {
            var o = Options.DocumentSaveOptions;
            if (string.IsNullOrEmpty(o.CurrentFileName)) return false;
            SaveDocument(o.CurrentFileName, o.CurrentFormat != DocumentFormat.Undefined ? o.CurrentFormat : o.DefaultFormat);
            return true;
        }

        void Remember(string fileName, DocumentFormat format)
        {
            Options.DocumentSaveOptions.CurrentFileName = fileName;
            Options.DocumentSaveOptions.CurrentFormat = format;
            Modified = false;
        }

        public void Undo() { model.History.Undo(); document.CaretPosition = document.CreatePosition(document.CaretPosition.ToInt()); }
        public void Redo() { model.History.Redo(); document.CaretPosition = document.CreatePosition(document.CaretPosition.ToInt()); }
        public void Copy() { document.Copy(); }
        public void Cut() { if (!ReadOnly) document.Cut(); }
        public void Paste() { if (!ReadOnly) document.Paste(); }
        public void SelectAll() { document.SelectAll(); }
        public void DeselectAll() { document.CaretPosition = document.CaretPosition; }
        public void ScrollToCaret() { EnsureLayout(); var l = LineAt(document.CaretPosition.ToInt()); if (l != null && (l.Y < scrollY || l.Y + l.Height > scrollY + ClientSize.Height)) { scrollY = Math.Max(0, l.Y - ClientSize.Height / 2); Invalidate(); } }

        #region services and commands
        public T GetService<T>() where T : class { object s; return services.TryGetValue(typeof(T), out s) ? (T)s : null; }
        object IServiceProvider.GetService(Type serviceType) { object s; return services.TryGetValue(serviceType, out s) ? s : base.GetService(serviceType); }
        public void AddService<T>(T service) where T : class { services[typeof(T)] = service; }
        public void RemoveService<T>() where T : class { services.Remove(typeof(T)); }
        public T ReplaceService<T>(T service) where T : class { var old = GetService<T>(); services[typeof(T)] = service; return old; }

        public RichEditCommand CreateCommand(RichEditCommandId id) { return new RichEditIdCommand(this, id); }

        /// <summary>Runs a built-in action; ids that need a dialog of the real editor do nothing here.</summary>
        public void ExecuteCommand(RichEditCommandId id)
        {
            var sel = document.Selection;
            if (id == RichEditCommandId.CopySelection) Copy();
            else if (id == RichEditCommandId.CutSelection) Cut();
            else if (id == RichEditCommandId.PasteSelection) Paste();
            else if (id == RichEditCommandId.SelectAll) SelectAll();
            else if (id == RichEditCommandId.Undo) Undo();
            else if (id == RichEditCommandId.Redo) Redo();
            else if (id == RichEditCommandId.BackSpaceKey) Backspace();
            else if (id == RichEditCommandId.DeleteForward) DeleteForward();
            else if (id == RichEditCommandId.InsertParagraph) TypeText("\r");
            else if (id == RichEditCommandId.InsertPageBreak) TypeText("\f");
            else if (id == RichEditCommandId.ToggleFontBold) { var cp = document.BeginUpdateCharacters(sel); cp.Bold = !(cp.Bold ?? false); document.EndUpdateCharacters(cp); }
            else if (id == RichEditCommandId.ToggleFontItalic) { var cp = document.BeginUpdateCharacters(sel); cp.Italic = !(cp.Italic ?? false); document.EndUpdateCharacters(cp); }
            else if (id == RichEditCommandId.ToggleFontUnderline) { var cp = document.BeginUpdateCharacters(sel); cp.Underline = (cp.Underline ?? UnderlineType.None) == UnderlineType.None ? UnderlineType.Single : UnderlineType.None; document.EndUpdateCharacters(cp); }
            else if (id == RichEditCommandId.ClearFormatting) { var cp = document.BeginUpdateCharacters(sel); cp.Reset(); document.EndUpdateCharacters(cp); }
            else if (id == RichEditCommandId.ToggleTableFixedColumnWidth || id == RichEditCommandId.ToggleTableAutoFitWindow)
            {
                var cell = document.Tables.GetTableCell(document.CaretPosition);
                if (cell != null) cell.Table.TableLayout = id == RichEditCommandId.ToggleTableFixedColumnWidth ? TableLayoutType.Fixed : TableLayoutType.Autofit;
            }
            else if (id == RichEditCommandId.InsertTableRowBelow)
            {
                var cell = document.Tables.GetTableCell(document.CaretPosition);
                if (cell != null) cell.Table.Rows.InsertAfter(cell.Row.Index);
            }
            else if (id == RichEditCommandId.InsertTableColumnToTheRight)
            {
                var cell = document.Tables.GetTableCell(document.CaretPosition);
                if (cell != null) Tables.Native.TableEditing.InsertColumnRight(document.PieceTable, cell.Inner);
            }
            else if (id == RichEditCommandId.MergeTableCells)
            {
                var a = document.Tables.GetTableCell(sel.Start);
                var b = document.Tables.GetTableCell(document.CreatePosition(Math.Max(sel.Start.ToInt(), sel.End.ToInt() - 1)));
                if (a != null && b != null && a.Table.Equals(b.Table)) a.Table.MergeCells(a, b);
            }
            else if (id == RichEditCommandId.ViewComments)
                Options.Comments.Visibility = Options.Comments.Visibility == RichEditCommentVisibility.Visible ? RichEditCommentVisibility.Hidden : RichEditCommentVisibility.Visible;
            else if (id == RichEditCommandId.CheckSpelling) SelectNextMisspelling();
        }

        public bool CanExecuteCommand(RichEditCommandId id) { return !ReadOnly || id == RichEditCommandId.CopySelection || id == RichEditCommandId.SelectAll; }
        #endregion

        #region editing
        internal void TypeText(string text)
        {
            if (ReadOnly) return;
            model.BeginUpdate();
            try
            {
                var sel = document.Selection;
                int at = sel.Start.ToInt();
                if (sel.Length > 0) document.Delete(sel);
                var r = document.InsertText(document.CreatePosition(at), text);
                document.CaretPosition = r.End;
            }
            finally { model.EndUpdate(); }
        }

        void Backspace()
        {
            if (ReadOnly) return;
            var sel = document.Selection;
            if (sel.Length > 0) { int s = sel.Start.ToInt(); document.Delete(sel); document.CaretPosition = document.CreatePosition(s); return; }
            int pos = document.CaretPosition.ToInt();
            if (pos == 0) return;
            document.Delete(document.CreateRange(pos - 1, 1));
            document.CaretPosition = document.CreatePosition(pos - 1);
        }

        void DeleteForward()
        {
            if (ReadOnly) return;
            var sel = document.Selection;
            if (sel.Length > 0) { int s = sel.Start.ToInt(); document.Delete(sel); document.CaretPosition = document.CreatePosition(s); return; }
            int pos = document.CaretPosition.ToInt();
            if (pos >= document.PieceTable.DocumentEndLogPosition - 1) return;
            document.Delete(document.CreateRange(pos, 1));
            document.CaretPosition = document.CreatePosition(pos);
        }

        void MoveCaret(int to, bool extend)
        {
            to = document.Clamp(to);
            if (extend)
            {
                if (selectionAnchor < 0 || document.Selection.Length == 0) selectionAnchor = document.CaretPosition.ToInt();
                document.SetSelection(selectionAnchor, to);
            }
            else { selectionAnchor = -1; document.CaretPosition = document.CreatePosition(to); }
            ScrollToCaret();
        }

        /// <summary>The editing keys of this editor; keys already handled by a service do nothing.</summary>
        internal void HandleKeyDown(KeyEventArgs e)
        {
            if (e.Handled) return;
            int pos = document.CaretPosition.ToInt();
            bool shift = e.Shift;
            switch (e.KeyCode)
            {
                case Keys.Left: MoveCaret(pos - 1, shift); break;
                case Keys.Right: MoveCaret(pos + 1, shift); break;
                case Keys.Up: case Keys.Down:
                    {
                        EnsureLayout();
                        var line = LineAt(pos);
                        int i = line != null ? lines.IndexOf(line) + (e.KeyCode == Keys.Up ? -1 : 1) : -1;
                        if (line != null && i >= 0 && i < lines.Count) MoveCaret(lines[i].HitTest(line.XOf(pos), this), shift);
                        break;
                    }
                case Keys.Home: { EnsureLayout(); var l = LineAt(pos); MoveCaret(e.Control || l == null ? 0 : l.Start, shift); break; }
                case Keys.End: { EnsureLayout(); var l = LineAt(pos); MoveCaret(e.Control || l == null ? document.PieceTable.DocumentEndLogPosition - 1 : l.End, shift); break; }
                case Keys.Back: Backspace(); break;
                case Keys.Delete: DeleteForward(); break;
                case Keys.Enter: TypeText(e.Shift ? "\v" : "\r"); break;
                case Keys.Tab: TypeText("\t"); break;
                default:
                    if (!e.Control) return;
                    switch (e.KeyCode)
                    {
                        case Keys.C: case Keys.Insert: Copy(); break;
                        case Keys.X: Cut(); break;
                        case Keys.V: Paste(); break;
                        case Keys.A: SelectAll(); break;
                        case Keys.Z: Undo(); break;
                        case Keys.Y: Redo(); break;
                        case Keys.B: ExecuteCommand(RichEditCommandId.ToggleFontBold); break;
                        case Keys.I: ExecuteCommand(RichEditCommandId.ToggleFontItalic); break;
                        case Keys.U: ExecuteCommand(RichEditCommandId.ToggleFontUnderline); break;
                        default: return;
                    }
                    break;
            }
            e.Handled = true;
            e.SuppressKeyPress = true;
        }

        internal void HandleKeyPress(KeyPressEventArgs e)
        {
            if (e.Handled || char.IsControl(e.KeyChar)) return;
            TypeText(e.KeyChar.ToString());
            e.Handled = true;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down: case Keys.Tab: case Keys.Enter: return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var service = GetService<IKeyboardHandlerService>();
            if (service != null) service.OnKeyDown(e); else HandleKeyDown(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            var service = GetService<IKeyboardHandlerService>();
            if (service != null) service.OnKeyUp(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            var service = GetService<IKeyboardHandlerService>();
            if (service != null) service.OnKeyPress(e); else HandleKeyPress(e);
        }

        #endregion

        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            int pos = PositionAt(e.Location);
            // A right click outside the selection moves the caret there, so the menu (spelling suggestions) is of that word.
            if (e.Button == MouseButtons.Right && (pos < document.Selection.Start.ToInt() || pos > document.Selection.End.ToInt())) MoveCaret(pos, false);
            if (e.Button == MouseButtons.Left)
            {
                MoveCaret(pos, (ModifierKeys & Keys.Shift) != 0);
                selectionAnchor = pos;
                var link = document.Hyperlinks.FirstOrDefault(h => pos >= h.Range.Start.ToInt() && pos < h.Range.End.ToInt());
                if (link != null && (ModifierKeys & Keys.Modifiers) == Options.Hyperlinks.ModifierKeys)
                {
                    var args = new HyperlinkClickEventArgs(link, ModifierKeys);
                    // Handled is never read afterwards, so this stub never opens the link;
                    // DevExpress follows the link itself when handlers leave Handled false.
                    HyperlinkClick?.Invoke(this, args);
                }
            }
            else if (e.Button == MouseButtons.Right && BehaviorOptions.Allowed(Options.Behavior.ShowPopupMenu))
            {
                var type = document.Hyperlinks.Any(h => pos >= h.Range.Start.ToInt() && pos < h.Range.End.ToInt()) ? RichEditMenuType.Hyperlink
                    : document.Tables.GetTableCell(document.CreatePosition(pos)) != null ? RichEditMenuType.TableCell : RichEditMenuType.Text;
                var args = new PopupMenuShowingEventArgs(CreatePopupMenu(), type);
                PopupMenuShowing?.Invoke(this, args);
                if (args.Menu != null && args.Menu.Items.Count > 0) args.Menu.ShowPopup(this, e.Location);
            }
        }

        /// <summary>The editor's own menu: cut, copy and paste of the selection.</summary>
        DXPopupMenu CreatePopupMenu()
        {
            var menu = new DXPopupMenu();
            bool selected = document.Selection.Length > 0;
            menu.Items.Add(new DXMenuItem("Wytnij", (s, a) => Cut()) { Enabled = selected && !ReadOnly });
            menu.Items.Add(new DXMenuItem("Kopiuj", (s, a) => Copy()) { Enabled = selected });
            menu.Items.Add(new DXMenuItem("Wklej", (s, a) => Paste()) { Enabled = !ReadOnly });
            return menu;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && selectionAnchor >= 0) document.SetSelection(selectionAnchor, PositionAt(e.Location));
            string tip = null;
            if (Options.Hyperlinks.ShowToolTip)
            {
                int pos = PositionAt(e.Location);
                var link = document.Hyperlinks.FirstOrDefault(h => pos >= h.Range.Start.ToInt() && pos < h.Range.End.ToInt());
                if (link != null) tip = string.IsNullOrEmpty(link.ToolTip) ? link.NavigateUri : link.ToolTip;
            }
            if (tip != linkTipText) { linkTipText = tip; linkTip.SetToolTip(this, tip); }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            EnsureLayout();
            int total = lines.Count > 0 ? lines[lines.Count - 1].Y + lines[lines.Count - 1].Height : 0;
            scrollY = Math.Max(0, Math.Min(Math.Max(0, total - ClientSize.Height / 2), scrollY - e.Delta / 2));
            Invalidate();
        }

        int PositionAt(Point p)
        {
            EnsureLayout();
            int y = p.Y + scrollY;
            var line = lines.FirstOrDefault(l => y < l.Y + l.Height) ?? lines.LastOrDefault();
            return line == null ? 0 : line.HitTest(p.X, this);
        }
        #endregion

        #region layout and painting
        const int Margin = 8;

        /// <summary>A laid-out line: pieces of text of one paragraph, each with its font and start position.</summary>
        class LayoutLine
        {
            public int Start, End, Y, Height, X;
            public List<Tuple<int, string, Font, Model.CharacterFormattingInfo>> Pieces = new List<Tuple<int, string, Font, Model.CharacterFormattingInfo>>();

            public int XOf(int pos)
            {
                int x = X;
                foreach (var p in Pieces)
                {
                    if (pos < p.Item1 + p.Item2.Length) return x + Measure(p.Item2.Substring(0, Math.Max(0, pos - p.Item1)), p.Item3);
                    x += Measure(p.Item2, p.Item3);
                }
                return x;
            }

            public int HitTest(int x, RichEditControl c)
            {
                int best = Start, bestDist = int.MaxValue;
                for (int pos = Start; pos <= End; pos++)
                {
                    int d = Math.Abs(XOf(pos) - x);
                    if (d < bestDist) { bestDist = d; best = pos; }
                }
                return best;
            }
        }

        static int Measure(string text, Font font)
        {
            if (text.Length == 0) return 0;
            return TextRenderer.MeasureText(text.Replace('\t', ' ') + ".", font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width
                - TextRenderer.MeasureText(".", font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix).Width;
        }

        static Font FontOf(Model.CharacterFormattingInfo f)
        {
            var style = FontStyle.Regular;
            if (f.FontBold) style |= FontStyle.Bold;
            if (f.FontItalic) style |= FontStyle.Italic;
            if (f.FontUnderlineType != Model.UnderlineType.None) style |= FontStyle.Underline;
            if (f.FontStrikeoutType != Model.StrikeoutType.None) style |= FontStyle.Strikeout;
            float size = Math.Max(1f, f.DoubleFontSize / 2f * (f.Script != Model.CharacterFormattingScript.Normal ? 0.6f : 1f));
            try { return new Font(f.FontName ?? "Times New Roman", size, style, GraphicsUnit.Point); }
            catch (ArgumentException) { return new Font(FontFamily.GenericSerif, size, style, GraphicsUnit.Point); }
        }

        LayoutLine LineAt(int pos) { return lines.FirstOrDefault(l => pos >= l.Start && pos <= l.End) ?? lines.LastOrDefault(); }

        /// <summary>Breaks the paragraphs into lines at spaces to fit the width; field codes that are hidden are skipped.</summary>
        void EnsureLayout()
        {
            if (layoutValid) return;
            layoutValid = true;
            lines.Clear();
            var pt = document.PieceTable;
            pt.EnsureLayout();
            int width = Math.Max(50, ClientSize.Width - 2 * Margin);
            int y = Margin;
            var hidden = pt.fields.Where(f => f.IsAlive && !f.ShowCodes).Select(f => Tuple.Create(f.CodeStart, f.CodeEnd)).ToList();
            var fonts = new Dictionary<Model.CharacterFormattingInfo, Font>();
            foreach (var par in pt.paragraphs)
            {
                int indent = par.cell != null ? 24 * (par.cell.IndexInRow + 1) : (int)(par.info.LeftIndent * 96f / 300f);
                var line = new LayoutLine { Start = par.logPosition, Y = y, X = Margin + indent };
                int x = 0, lineHeight = 16;
                int at = par.logPosition;
                foreach (var run in par.runs)
                {
                    int runStart = at;
                    at += run.text.Length;
                    if (run is Model.ParagraphRun || run is Model.FieldCodeStartRun || run is Model.FieldCodeEndRun || run is Model.FieldResultEndRun) continue;
                    if (hidden.Any(h => runStart >= h.Item1 && runStart < h.Item2)) continue;
                    Font font;
                    if (!fonts.TryGetValue(run.info, out font)) fonts[run.info] = font = FontOf(run.info);
                    lineHeight = Math.Max(lineHeight, font.Height);
                    string text = run is Model.InlinePictureRun ? "[]" : run.text;
                    int i = 0;
                    while (i < text.Length)
                    {
                        int j = i;
                        while (j < text.Length && text[j] != ' ' && text[j] != '\v') j++;
                        if (j < text.Length) j++;
                        string word = text.Substring(i, j - i);
                        int w = Measure(word, font);
                        if (x + w > width - indent && x > 0 || (i > 0 && text[i - 1] == '\v'))
                        {
                            line.End = runStart + i;
                            line.Height = lineHeight;
                            lines.Add(line);
                            y += lineHeight;
                            line = new LayoutLine { Start = runStart + i, Y = y, X = Margin + indent };
                            x = 0;
                        }
                        line.Pieces.Add(Tuple.Create(runStart + i, word, font, run.info));
                        x += w;
                        i = j;
                    }
                }
                line.End = par.logPosition + par.length - 1;
                line.Height = lineHeight;
                lines.Add(line);
                y += lineHeight + (int)((par.info.SpacingAfter + par.info.SpacingBefore) * 96f / 300f);
            }
        }

        protected override void OnResize(EventArgs e) { layoutValid = false; base.OnResize(e); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (updateCount > 0) return;
            EnsureLayout();
            var g = e.Graphics;
            var sel = document.Selection;
            int s = sel.Start.ToInt(), t = sel.End.ToInt();
            var wrong = spellChecker != null && spellChecker.SpellCheckMode == SpellCheckMode.AsYouType ? Misspelled() : null;
            foreach (var line in lines)
            {
                int y = line.Y - scrollY;
                if (y > ClientSize.Height || y + line.Height < 0) continue;
                if (t > s && t > line.Start && s <= line.End)
                {
                    int x1 = line.XOf(Math.Max(s, line.Start)), x2 = line.XOf(Math.Min(t, line.End));
                    g.FillRectangle(SystemBrushes.Highlight, x1, y, Math.Max(2, x2 - x1), line.Height);
                }
                int x = line.X;
                foreach (var p in line.Pieces)
                {
                    var color = p.Item4.ForeColor.IsEmpty ? ForeColor : p.Item4.ForeColor;
                    if (!p.Item4.BackColor.IsEmpty) g.FillRectangle(new SolidBrush(p.Item4.BackColor), x, y, Measure(p.Item2, p.Item3), line.Height);
                    TextRenderer.DrawText(g, p.Item2.Replace('\t', ' ').Replace('\v', ' '), p.Item3, new Point(x, y + line.Height - p.Item3.Height), color, TextFormatFlags.NoPadding | TextFormatFlags.NoPrefix);
                    x += Measure(p.Item2, p.Item3);
                }
                if (wrong != null) UnderlineMisspelled(g, line, y, wrong);
            }
            // Every style other than NoBorder gives the same solid line in this stub, while
            // DevExpress draws each BorderStyles value in its own look.
            if (borderStyle != BorderStyles.NoBorder) ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (Focused && sel.Length == 0)
            {
                var caretLine = LineAt(document.CaretPosition.ToInt());
                if (caretLine != null)
                {
                    int cx = caretLine.XOf(document.CaretPosition.ToInt());
                    g.DrawLine(SystemPens.WindowText, cx, caretLine.Y - scrollY, cx, caretLine.Y - scrollY + caretLine.Height);
                }
            }
        }

        /// <summary>A red wave under the parts of a line's text that the spell checker finds wrong.</summary>
        static void UnderlineMisspelled(Graphics g, LayoutLine line, int y, List<Tuple<int, int>> wrong)
        {
            foreach (var w in wrong)
            {
                int a = Math.Max(w.Item1, line.Start), b = Math.Min(w.Item1 + w.Item2, line.End);
                if (b <= a) continue;
                int x1 = line.XOf(a), x2 = line.XOf(b), baseY = y + line.Height - 2;
                var points = new List<Point>();
                for (int x = x1, k = 0; x <= x2; x += 2, k++) points.Add(new Point(x, baseY + (k % 2 == 0 ? 0 : 2)));
                if (points.Count > 1) g.DrawLines(Pens.Red, points.ToArray());
            }
        }

        /// <summary>The stretches of the text the spell checker finds wrong (start, length), worked out once per change.</summary>
        List<Tuple<int, int>> Misspelled()
        {
            if (misspelled != null) return misspelled;
            var found = new List<Tuple<int, int>>();
            string text = document.PieceTable.TextBuffer.ToString();
            int i = 0;
            while (i < text.Length)
            {
                var r = spellChecker.CheckText(this, text, i, spellChecker.Culture);
                if (r == null || !r.HasError || r.Length <= 0 || r.Index < i) break;
                found.Add(Tuple.Create(r.Index, r.Length));
                i = r.Index + r.Length;
            }
            return misspelled = found;
        }

        /// <summary>Selects the first word after the caret that the spell checker finds wrong.</summary>
        void SelectNextMisspelling()
        {
            if (spellChecker == null) return;
            string text = document.PieceTable.TextBuffer.ToString();
            var r = spellChecker.CheckText(this, text, document.CaretPosition.ToInt(), spellChecker.Culture);
            if (r != null && r.HasError && r.Length > 0)
            {
                document.Selection = document.CreateRange(r.Index, r.Length);
                ScrollToCaret();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) linkTip.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
        #endregion
    }
}
