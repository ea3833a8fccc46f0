// Stand-in for ICSharpCode.TextEditor: a plain text box in place of the editor control, holding only the members
// this project's callers use (VELVENEX.UI.Viewer SetForm shows an act's XML read-only).
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
    using ICSharpCode.TextEditor.Document;

    public class TextEditorControl : UserControl
    {
        private readonly TextBox textBox = new TextBox
        {
            Multiline = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
            Dock = DockStyle.Fill,
            Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9.75F)
        };

        public TextEditorControl()
        {
            Document = new Document.TextDocument(this);
            Controls.Add(textBox);
        }

        public Document.TextDocument Document { get; }

        public bool IsReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public void LoadFile(string fileName)
        {
            // Line ends are normalised so the text box shows one line per line of the file.
            textBox.Text = File.ReadAllText(fileName, Encoding.UTF8).Replace("\r\n", "\n").Replace("\n", "\r\n");
        }

        /// <summary>
        /// Display options of the editor; the text box shows no markers, rulers or line numbers, and tabs are
        /// turned into spaces on loading when asked for.
        /// </summary>
        public ITextEditorProperties TextEditorProperties { get; } = new DefaultTextEditorProperties();

        /// <summary>
        /// Loads a file; with autodetectEncoding its byte order mark chooses the encoding (UTF-8 without one). There
        /// is no highlighting to load.
        /// </summary>
        public void LoadFile(string fileName, bool autoLoadHighlighting, bool autodetectEncoding)
        {
            string text = autodetectEncoding ? File.ReadAllText(fileName) : File.ReadAllText(fileName, Encoding.UTF8);
            if (TextEditorProperties.ConvertTabsToSpaces)
                text = text.Replace("\t", new string(' ', TextEditorProperties.TabIndent));
            textBox.Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n");
        }
    }
}

namespace ICSharpCode.TextEditor.Document
{
    public interface ITextEditorProperties
    {
        bool ShowEOLMarker { get; set; }
        bool ShowHorizontalRuler { get; set; }
        bool ShowInvalidLines { get; set; }
        bool ShowLineNumbers { get; set; }
        bool ShowVerticalRuler { get; set; }
        bool ConvertTabsToSpaces { get; set; }
        int TabIndent { get; set; }
    }

    public class DefaultTextEditorProperties : ITextEditorProperties
    {
        public bool ShowEOLMarker { get; set; }
        public bool ShowHorizontalRuler { get; set; }
        public bool ShowInvalidLines { get; set; }
        public bool ShowLineNumbers { get; set; } = true;
        public bool ShowVerticalRuler { get; set; } = true;
        public bool ConvertTabsToSpaces { get; set; }
        public int TabIndent { get; set; } = 4;
    }

    public class TextDocument
    {
        private readonly TextEditorControl owner;

        internal TextDocument(TextEditorControl owner)
        {
            this.owner = owner;
        }

        public bool ReadOnly
        {
            get { return owner.IsReadOnly; }
            set { owner.IsReadOnly = value; }
        }
    }
}
