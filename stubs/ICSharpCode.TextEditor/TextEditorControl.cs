// Stand-in for ICSharpCode.TextEditor: a plain text box in place of the editor control, holding only the members
// this project's callers use (027 SetForm shows an act's XML read-only).
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ICSharpCode.TextEditor
{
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
    }
}

namespace ICSharpCode.TextEditor.Document
{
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
