/*
 * Renders a "wyspa" element in one of three ways, tried in this order. For typ "lws" with an
 * existing file, it copies the file to a name ending in ".xlsx" beside it and inserts a hyperlink
 * to the copy. For w-tresci "tak", it writes a bold, right-aligned note that names the file.
 * Otherwise, if "nazwa" is set, it appends that file as a document and keeps its formatting. Every
 * file name is resolved through CombineWithBasePath, which throws for paths that lead outside the
 * base folder.
 */
using VELVENEX.Editor.Jaltavel.DocBuilder.Common;
using System;
using System.Xml.Linq;
using System.IO;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Attachments
{
	[ElementName("wyspa")]
	public class IslandElement : DocumentElement
	{
		public IslandElement(XElement xmlElement, DocumentElementBuilder builder)
			: base("wyspa", xmlElement, builder)
		{
		}
		public override JaltavelStyles GetStyle()
		{
			return JaltavelStyles.NONE;
		}

		public override DocumentElement Execute()
		{
			// When the "lws" file does not exist, execution falls through to the other two cases.
			if (XmlElement.Attribute("typ") != null && XmlElement.Attribute("typ").Value == "lws")
			{
				var fileName = this.CombineWithBasePath(XmlElement.Attribute("nazwa").Value);
				var newFileName = this.CombineWithBasePath(Path.GetFileNameWithoutExtension(XmlElement.Attribute("nazwa").Value) + ".xlsx");
				if (File.Exists(fileName))
				{
					// For "plan.xls" the copy is "plan.xlsx". If the name already ends in ".xlsx",
					// both paths are equal and the copy is skipped, because File.Copy throws when
					// the source and target are the same file.
					if (fileName != newFileName)
						File.Copy(fileName, newFileName, true);

					Builder.InsertParagraph();
					Builder.PushFont();                                  // PushFont
					Builder.Font.StyleIdentifier = Aspose.Words.StyleIdentifier.Hyperlink;
					// The link shows the name without its extension and points to the full path of
					// the copy.
					Builder.InsertHyperlink(Path.GetFileNameWithoutExtension(XmlElement.Attribute("nazwa").Value), newFileName, false);
					Builder.PopFont();
					return this;
				}
			}

			if (XmlElement.Attribute("w-tresci") != null)
			{
				if (XmlElement.Attribute("w-tresci").Value == "tak")
				{
					string islandName = string.Empty;
					if (XmlElement.Attribute("nazwa") != null)
						islandName = XmlElement.Attribute("nazwa").Value;

					var illandAnchor = Builder.InsertParagraph();
					Builder.Font.Bold = true;
					illandAnchor.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
					var islandAnchorInfo = $"Plik \"{islandName}\" znajduje się w pliku zipx";
					Builder.Write(islandAnchorInfo);
					// The new paragraph takes over the bold and right alignment, so both are reset
					// here for the content that follows.
					Builder.InsertParagraph();
					Builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
					Builder.Font.Bold = false;
					return this;
				}
			}

			if (XmlElement.Attribute("nazwa") != null)
			{
				string islandName = XmlElement.Attribute("nazwa").Value;
				var islandElementShema = new Aspose.Words.Document(this.CombineWithBasePath(islandName));
				Builder.Document.AppendDocument(islandElementShema, Aspose.Words.ImportFormatMode.KeepSourceFormatting);
			}
			// Moves the cursor after any appended content so that later elements are written below
			// it. This also runs when no file was appended.
			Builder.MoveToDocumentEnd();

			return this;
		}

		public override bool AddNewParagraph()
		{
			return false;
		}

		/// <summary>
		/// Path.Combine returns a rooted name unchanged, so absolute names are checked as well. An
		/// empty base path means the current directory. A separator is added to the end of the base
		/// so that "C:\base" does not accept "C:\base2\x". The comparison ignores case. The
		/// combined path is returned, not the normalised full path.
		/// </summary>
		private string CombineWithBasePath(string name)
		{
			var basePath = Builder.BasePath;
			var combined = Path.Combine(basePath, name);
			var baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
			if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
				baseFull += Path.DirectorySeparatorChar;
			var full = Path.GetFullPath(string.IsNullOrEmpty(combined) ? "." : combined);
			if (!full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
				throw new UnauthorizedAccessException("The file name must point inside the base folder: " + name);
			return combined;
		}
	}
}
