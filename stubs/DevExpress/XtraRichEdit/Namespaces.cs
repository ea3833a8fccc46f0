// Stand-in for DevExpress XtraRichEdit (importers, exporters, the keyboard service, layout and spell-check hooks of the editor), written for this project.
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Services;

namespace DevExpress.XtraRichEdit.Import
{
    /// <summary>Reads a stream of a format into a new document server.</summary>
    public static class DocumentImporter
    {
        public static RichEditDocumentServer Import(Stream stream, DocumentFormat format)
        {
            var server = new RichEditDocumentServer();
            server.LoadDocument(stream, format);
            return server;
        }
    }
}

namespace DevExpress.XtraRichEdit.Import.Rtf
{
    public static class RtfImporter
    {
        /// <summary>The plain text of an RTF string.</summary>
        public static string GetPlainText(string rtf)
        {
            var server = new RichEditDocumentServer();
            server.RtfText = rtf;
            return server.Text;
        }
    }
}

namespace DevExpress.XtraRichEdit.Export
{
    /// <summary>Writes a document in a format to a stream.</summary>
    public static class DocumentExporter
    {
        public static void Export(API.Native.Document document, Stream stream, DocumentFormat format) { document.SaveDocument(stream, format); }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    /// <summary>The editor's own editing keys, the keyboard service a RichEditControl starts with.</summary>
    public class RichEditKeyboardHandlerService : IKeyboardHandlerService
    {
        readonly RichEditControl control;
        public RichEditKeyboardHandlerService(RichEditControl control) { this.control = control; }
        public void OnKeyDown(KeyEventArgs e) { control.HandleKeyDown(e); }
        public void OnKeyUp(KeyEventArgs e) { }
        public void OnKeyPress(KeyPressEventArgs e) { control.HandleKeyPress(e); }
    }
}

namespace DevExpress.XtraRichEdit.Utils
{
    public static class ClipboardHtml
    {
        /// <summary>The HTML fragment of the clipboard's "HTML Format" text.</summary>
        public static string GetFragment(string clipboardHtml) { return Formats.HtmlFormat.FromClipboard(clipboardHtml); }
    }
}

namespace DevExpress.XtraRichEdit.API.Layout
{
    /// <summary>The laid-out lines of an editor.</summary>
    public class DocumentLayout
    {
        readonly RichEditControl control;
        internal DocumentLayout(RichEditControl control) { this.control = control; }
        public int LineCount { get { return control.LineCount; } }
    }
}

namespace DevExpress.XtraRichEdit.Layout
{
    /// <summary>Where a document position is shown in an editor, in client pixels.</summary>
    public class CaretPositionInfo
    {
        public CaretPositionInfo(System.Drawing.Rectangle bounds) { Bounds = bounds; }
        public System.Drawing.Rectangle Bounds { get; private set; }
    }
}

namespace DevExpress.XtraRichEdit.Controls
{
    public enum RichEditViewType { Simple, Draft, PrintLayout }
}

namespace DevExpress.XtraRichEdit.SpellChecker
{
    /// <summary>What an editor hands a spell checker: the text of its document.</summary>
    public interface IRichEditSpellCheckTarget
    {
        string GetText();
    }

    /// <summary>Ties a spell checker to one editor; callers register this type for their editor controls.</summary>
    public class RichEditSpellCheckController
    {
        public RichEditSpellCheckController(RichEditControl control) { Control = control; }
        public RichEditControl Control { get; private set; }
    }
}
