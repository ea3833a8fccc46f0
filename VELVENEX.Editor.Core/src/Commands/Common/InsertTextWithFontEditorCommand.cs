/*
 * Inserts text at the caret and formats just the inserted range with the bold flag, font name and
 * point size of a supplied System.Drawing.Font, then places the caret after it. Both values come
 * from parameters by id, and the first match of each is used. Nothing happens when there is no
 * control or document.
 */
using DevExpress.XtraRichEdit.API.Native;

using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;

using System;
using System.Linq;

namespace VELVENEX.Editor.Core.Commands.Common
{
	/// <summary>
	/// Wstawienie tekstu z czcionką do edytora.
	/// </summary>
	public sealed class InsertTextWithFontEditorCommand : EditorCommand
	{
		/// <summary>
		/// Kod identyfikacyjny komendy.
		/// </summary>
		public override EditorCommandId Id
		{
			get
			{
				return EditorCommandId.InsertTextWithFontEditorCommandId;
			}
		}


		/// <summary>
		/// Ctr.
		/// </summary>
		public InsertTextWithFontEditorCommand(EditorControl control) : base(control) { }

		public override void Execute(params EditorCommandParameter[] parameters)
		{
			if (Control != null && Control.Document != null)
			{
				var font = null as System.Drawing.Font;
				var text = string.Empty;

				try
				{
					// A missing font parameter makes First throw, which is reported as
					// ArgumentNullException for font.
					font = parameters.Where(x => x.Id == EditorCommandParameterId.FontEditorCommandParameterId).First().Value as System.Drawing.Font;
				}
				catch
				{
					throw new ArgumentNullException("font");
				}

				try
				{
					// Both a missing text parameter and a null value end in ArgumentNullException
					// for text.
					text = (parameters.Where(x => x.Id == EditorCommandParameterId.TextEditorCommandParameterId).First().Value).ToString();
				}
				catch
				{
					throw new ArgumentNullException("text");
				}

				DocumentPosition start = Control.Document.CaretPosition;

				DocumentRange r = Control.Document.InsertText(start, text);
				// Properties are changed inside a begin/end update over exactly the inserted
				// range, so surrounding text keeps its formatting.
				CharacterProperties cp = Control.Document.BeginUpdateCharacters(r);

				cp.Bold = font.Bold;
				cp.FontName = font.OriginalFontName;
				cp.FontSize = font.SizeInPoints;

				Control.Document.EndUpdateCharacters(cp);
				Control.Document.CaretPosition = r.End;
			}
		}
	}
}
