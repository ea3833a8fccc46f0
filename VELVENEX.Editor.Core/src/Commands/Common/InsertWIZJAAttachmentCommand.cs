/*
 * Reads an HTML file, whose path is the first parameter, as Windows-1250 text, deletes the file,
 * adjusts the markup and pastes it into the document. The charset declaration is rewritten and
 * matching right-aligned attachment paragraphs are stripped before pasting. Afterwards each table
 * met in the paragraphs between the caret paragraph before and after the paste gets the
 * auto-fit-to-window toggle once, and the caret is restored.
 */
using DevExpress.XtraRichEdit.API.Native;
using Model = DevExpress.XtraRichEdit.Model;

using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel;

#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

#endregion

namespace VELVENEX.Editor.Core.Commands.Common
{
	public class InsertWIZJAAttachmentCommand : EditorCommand
	{
		public InsertWIZJAAttachmentCommand(EditorControl control) : base(control) { }


		public override EditorCommandId Id
		{
			get { return EditorCommandId.InsertWIZJAAttachmentCommandId; }
		}

		public override void Execute(params EditorCommandParameter[] parameters)
		{
			Encoding edw1250 = Encoding.GetEncoding(1250);

			string path = parameters[0].Value.ToString();

			// The text is decoded from code page 1250, encoded back to 1250 bytes, converted to
			// UTF-16 bytes and turned into a string again.
			Byte[] converted = Encoding.Convert(edw1250, Encoding.Unicode, edw1250.GetBytes(File.ReadAllText(path, edw1250)));
			string txt = new string(Encoding.Unicode.GetChars(converted));

			try
			{
				// Failure to delete the source file is ignored, so the paste still goes ahead.
				File.Delete(path);
			}
			catch
			{ }

			txt = txt.Replace(@"charset=windows-1250", "charset=utf8");

			// Removes each right-aligned paragraph containing zał that is directly followed by
			// <br>; without Singleline the dots stop at line breaks, so a match must sit on one
			// line, and the lazy quantifiers end it at the first closing </p>.
			txt = Regex.Replace(txt, @"<p\salign=""right"".+?zał.+?</p><br>", "", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Compiled | RegexOptions.IgnorePatternWhitespace);

			// Paragraph indexes taken before and after the paste bound the range whose tables are
			// adjusted.
			int start = Control.CurrentParagraph.Index;

			PasteHtml(txt);

			int end = Control.CurrentParagraph.Index;

			Paragraph par = Control.Document.Paragraphs[start];
			// All paragraphs of one table map to the same model table, so this list ensures each
			// table is toggled only once.
			List<Model.Table> processedTables = new List<Model.Table>();
			DocumentPosition cp = Control.Document.CaretPosition;

			while (par != null && par.Index < end)
			{
				var t = ModelDocument.GetCurrentTable(par);
				if (t != null && !processedTables.Contains(t))
				{
					var tableParagraph = Control.Document.Paragraphs[((DevExpress.Utils.IConvertToInt<Model.ParagraphIndex>)t.StartParagraphIndex).ToInt()];
					// The toggle acts at the caret, so the caret is moved to the table's first
					// paragraph; the caret saved earlier is put back after the loop.
					Control.Document.CaretPosition = tableParagraph.Range.Start;
					Control.ExecuteCommand(DevExpress.XtraRichEdit.Commands.RichEditCommandId.ToggleTableAutoFitWindow);

					processedTables.Add(t);
				}

				par = Control.Document.Paragraphs[par.Index + 1];
			}

			Control.Document.CaretPosition = cp;

			base.Execute(parameters);
		}
	}
}
