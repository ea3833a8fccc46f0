// Stand-in for DevExpress XtraRichEdit (document formats: choosing the format, walking a range for export), written for this project.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.Model;

namespace DevExpress.XtraRichEdit
{
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, Doc, ePub, FlatOpenXml }
}

namespace DevExpress.XtraRichEdit.Formats
{
    internal static class DocumentIO
    {
        internal static DocumentFormat Detect(string fileName, DocumentFormat format)
        {
            if (format != DocumentFormat.Undefined) return format;
            switch ((Path.GetExtension(fileName) ?? "").ToLowerInvariant())
            {
                case ".docx": case ".dotx": case ".docm": return DocumentFormat.OpenXml;
                case ".rtf": return DocumentFormat.Rtf;
                case ".htm": case ".html": return DocumentFormat.Html;
                case ".mht": return DocumentFormat.Mht;
                case ".xml": return DocumentFormat.WordML;
                case ".odt": return DocumentFormat.OpenDocument;
                case ".doc": return DocumentFormat.Doc;
                default: return DocumentFormat.PlainText;
            }
        }

        internal static byte[] ContentBytes(string content, DocumentFormat format)
        {
            if (format == DocumentFormat.OpenXml || format == DocumentFormat.OpenDocument || format == DocumentFormat.Doc)
                return Convert.FromBase64String(content);
            return Encoding.UTF8.GetBytes(content);
        }

        static string ReadText(Stream stream)
        {
            using (var r = new StreamReader(stream, Encoding.UTF8, true, 4096, true)) return r.ReadToEnd();
        }

        /// <summary>Reads a document. An unknown content, or WordML (which the export writes as OpenXml under a .xml name), is told by its first bytes (a zip is DOCX, "{\rtf" is RTF).</summary>
        internal static DocumentModel Load(Stream stream, DocumentFormat format)
        {
            // A Doc file is never read as the binary Word 97-2003 format here. Its bytes are
            // sniffed and read as DOCX, ODT, RTF, WordML, HTML or plain text, whereas DevExpress
            // has its own importer for binary .doc.
            if (format == DocumentFormat.Undefined || format == DocumentFormat.Doc || format == DocumentFormat.WordML)
            {
                var ms = new MemoryStream();
                stream.CopyTo(ms);
                var bytes = ms.ToArray();
                string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 64));
                if (bytes.Length > 1 && bytes[0] == 'P' && bytes[1] == 'K') format = IsOdt(bytes) ? DocumentFormat.OpenDocument : DocumentFormat.OpenXml;
                else if (head.TrimStart().StartsWith("{\\rtf")) format = DocumentFormat.Rtf;
                else if (head.Contains("<?xml") && Encoding.UTF8.GetString(bytes).Contains("wordml")) format = DocumentFormat.WordML;
                else if (head.TrimStart().StartsWith("<")) format = DocumentFormat.Html;
                else format = DocumentFormat.PlainText;
                stream = new MemoryStream(bytes);
            }
            switch (format)
            {
                case DocumentFormat.OpenXml: return OpenXmlFormat.Import(stream);
                case DocumentFormat.Rtf: return RtfFormat.Import(ReadText(stream));
                // Mht is read here as plain HTML text, so its MIME parts are not decoded.
                // DevExpress unpacks the MIME HTML archive and its embedded resources.
                case DocumentFormat.Html: case DocumentFormat.Mht: return HtmlFormat.Import(ReadText(stream));
                case DocumentFormat.WordML: case DocumentFormat.FlatOpenXml: return WordMLFormat.Import(ReadText(stream));
                case DocumentFormat.OpenDocument: return OdtFormat.Import(stream);
                default: return PlainTextFormat.Import(ReadText(stream));
            }
        }

        static bool IsOdt(byte[] bytes)
        {
            try
            {
                using (var zip = new System.IO.Compression.ZipArchive(new MemoryStream(bytes), System.IO.Compression.ZipArchiveMode.Read))
                    return zip.GetEntry("content.xml") != null && zip.GetEntry("word/document.xml") == null;
            }
            catch (InvalidDataException) { return false; }
        }

        internal static void Save(DocumentModel model, Stream stream, DocumentFormat format)
        {
            var pt = model.MainPieceTable;
            int end = pt.DocumentEndLogPosition;
            switch (format)
            {
                // Doc is written here as a DOCX zip, whereas DevExpress writes the binary Word
                // 97-2003 format for it.
                case DocumentFormat.OpenXml: case DocumentFormat.Doc: case DocumentFormat.Undefined: OpenXmlFormat.Export(pt, 0, end, stream); return;
                case DocumentFormat.OpenDocument: OdtFormat.Export(pt, 0, end, stream); return;
            }
            string text;
            switch (format)
            {
                case DocumentFormat.Rtf: text = RtfFormat.Export(pt, 0, end); break;
                // Mht is written here as bare HTML with no MIME wrapper or separate image parts,
                // whereas DevExpress writes a MIME HTML archive.
                case DocumentFormat.Html: case DocumentFormat.Mht: text = HtmlFormat.Export(pt, 0, end); break;
                // FlatOpenXml is written here as Word 2003 XML in the 2003 wordml namespace,
                // whereas DevExpress writes the flat single-XML package form of OpenXml.
                case DocumentFormat.WordML: case DocumentFormat.FlatOpenXml: text = WordMLFormat.Export(pt, 0, end); break;
                default: text = pt.GetVisibleText(0, end - 1); break;
            }
            var bytes = new UTF8Encoding(format != DocumentFormat.Rtf).GetBytes(text);
            if (format == DocumentFormat.Rtf) bytes = Encoding.ASCII.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    /// <summary>A paragraph of a range to export: its runs clipped to the range.</summary>
    internal class ExportParagraph
    {
        internal Paragraph Paragraph;
        internal List<KeyValuePair<TextRunBase, string>> Runs = new List<KeyValuePair<TextRunBase, string>>();
    }

    /// <summary>A table of a range to export: rows of cells of paragraphs.</summary>
    internal class ExportTable
    {
        internal Table Table;
        internal List<List<KeyValuePair<TableCell, List<ExportParagraph>>>> Rows = new List<List<KeyValuePair<TableCell, List<ExportParagraph>>>>();
    }

    internal static class ExportWalker
    {
        /// <summary>The paragraphs and tables of a range, in order; each item is an ExportParagraph or an ExportTable.</summary>
        internal static List<object> Blocks(PieceTable pt, int start, int end)
        {
            pt.EnsureLayout();
            var result = new List<object>();
            ExportTable currentTable = null;
            foreach (var p in pt.paragraphs)
            {
                if (p.logPosition >= end || p.logPosition + p.length <= start) continue;
                var ep = new ExportParagraph { Paragraph = p };
                int at = p.logPosition;
                foreach (var r in p.runs)
                {
                    int rs = at, re = at + r.text.Length;
                    at = re;
                    if (re <= start || rs >= end || r is ParagraphRun) continue;
                    ep.Runs.Add(new KeyValuePair<TextRunBase, string>(r, r.text.Substring(Math.Max(0, start - rs), Math.Min(re, end) - Math.Max(rs, start))));
                }
                var cell = p.cell;
                if (cell == null) { currentTable = null; result.Add(ep); continue; }
                if (currentTable == null || currentTable.Table != cell.Table)
                {
                    currentTable = new ExportTable { Table = cell.Table };
                    result.Add(currentTable);
                }
                var rowList = currentTable.Rows.LastOrDefault();
                if (rowList == null || rowList[0].Key.Row != cell.Row) { rowList = new List<KeyValuePair<TableCell, List<ExportParagraph>>>(); currentTable.Rows.Add(rowList); }
                if (rowList.Count == 0 || rowList[rowList.Count - 1].Key != cell) rowList.Add(new KeyValuePair<TableCell, List<ExportParagraph>>(cell, new List<ExportParagraph>()));
                rowList[rowList.Count - 1].Value.Add(ep);
            }
            return result;
        }

        internal static IEnumerable<ExportParagraph> AllParagraphs(List<object> blocks)
        {
            foreach (var b in blocks)
            {
                var p = b as ExportParagraph;
                if (p != null) { yield return p; continue; }
                foreach (var row in ((ExportTable)b).Rows)
                    foreach (var cell in row)
                        foreach (var cp in cell.Value) yield return cp;
            }
        }
    }

    internal static class PlainTextFormat
    {
        internal static DocumentModel Import(string text)
        {
            var b = new ModelBuilder(new DocumentModel());
            var lines = (text ?? "").Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            var info = b.Model.DefaultCharacterFormatting;
            for (int i = 0; i < lines.Length; i++)
            {
                b.AddText(lines[i], info);
                if (i < lines.Length - 1) b.EndParagraph(null);
            }
            return b.Finish();
        }
    }
}
