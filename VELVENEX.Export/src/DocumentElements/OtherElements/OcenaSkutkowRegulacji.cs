/*
 * Renders the "osr" element in one of two ways: by appending a separate DOCX file named in its
 * nazwa attribute, or by running its child nodes. Execute settles the formatting first. If
 * ExecuteMacros returns false, it may import that file and return early. Otherwise it chooses the
 * breaks, an optional page-number restart and the font, and then calls ExecuteNodes.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Solmeren.Zipx.Package.Properties.Formatting;
using Aspose.Words;
using Aspose.Words.Loading;
using CommonShared.Attributes;
using CommonShared.Enumerations;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("osr")]
	public class OcenaSkutkowRegulacji : AttachementBase
	{
		public JustificationElementFormatting Format { get; private set; }

		public OcenaSkutkowRegulacji(XElement element, LegalActBuilder builder) : base("osr", element, builder)
		{
		}

		public override DocumentElement Execute()
		{
			SetElementFormatting();

			// An empty header font family or a header size of zero falls back to the act-wide font
			// settings.
			if (Format.HeaderFontFamily.IsNullOrEmpty()) Format.HeaderFontFamily = Builder.Options.LegalActFormatting.FontFamily;

			if (Format.HeaderFontSize == 0) Format.HeaderFontSize = Builder.Options.LegalActFormatting.FontSize;

			if (!ExecuteMacros())
			{
				var nazwa = Element.Attribute("nazwa").Value();
				var przypisy = Element.HasElement(true, "przypis");
				// The file is imported only when all of these hold: IsLegislatorApplyFormatingMode
				// is false, nazwa is non-empty, LikeAttachment is off and no przypis element is
				// found.
				if (!Builder.IsLegislatorApplyFormatingMode && nazwa.IsNotNullOrEmpty() && !Format.LikeAttachment &&
				    !przypisy)
				{
					var filePath = Path.Combine(Builder.BasePath, nazwa);

					// A nazwa such as ..\x.docx resolves outside BasePath, so the element is
					// skipped and nothing is rendered for it.
					if (!IsInsideFolder(Builder.BasePath, filePath)) return this;

					if (!filePath.FileExists()) return this;

					// Returning here means ExecuteNodes is never reached for an imported file.
					Builder.Document.AppendDocument(new Document(filePath, new Aspose.Words.Loading.LoadOptions { LoadFormat = LoadFormat.Docx }),
						ImportFormatMode.KeepSourceFormatting);
					return this;
				}
			}

			var shouldBreakSection = false;

			var previousSybling = PreviousElement;

			if (previousSybling.IsNotNull())
			{
				// Because && binds tighter than ||, the VisualType test applies only to podpisy. A
				// tabela or tabela-word predecessor flags a section break on its own.
				if (previousSybling.Name.LocalName == "tabela" ||
				    previousSybling.Name.LocalName == "tabela-word" ||
				    previousSybling.Name.LocalName == "podpisy" &&
				    (Builder.Options.Podpisy.VisualType == SignatureVisualType.GraphicsWithoutContent ||
				     Builder.Options.Podpisy.VisualType == SignatureVisualType.TableWithoutContent))
				{
					shouldBreakSection = true;
				}
			}
			else
			{
				// When there is no preceding element, a paragraph break is written and a section
				// break is flagged.
				Builder.InsertBreak(BreakType.ParagraphBreak);
				shouldBreakSection = true;
			}

			// Attachments have to have page orientation attribute
			if (!Builder.IsLegislatorApplyFormatingMode && Builder.LegalActType != LegalActType.DeclarationOfTheAuthorities && GetAttachmentPageOrientation().IsNotNullOrEmpty() && !Builder.IsSingleAttachmentFile)
				InsertSectionBreak(shouldBreakSection);

			if (Builder.Options.Footer.RestartPageNumberingForAttachments)
				Builder.InsertField("MERGEFIELD RestartPageNumbering \\* MERGEFORMAT", string.Empty);

			SetDifferentFont(Format.FontFamily, Format.FontSize);

			ExecuteNodes();

			return this;
		}

		public override DocumentOutlineItem GetDocumentOutlineItem()
		{
			var parentOutline = default(DocumentOutlineItem);
			if (Parent.IsNotNull()) parentOutline = Parent.GetDocumentOutlineItem();

			var name = string.Empty;
			if (parentOutline.IsNotNull()) name = parentOutline.Name;

			// With no parent name, Trim removes the leading space, so the result is just "Ocena
			// Skutków Regulacji".
			name = (name + " Ocena Skutków Regulacji").Trim();

			return new DocumentOutlineItem
			{
				Level = GetLevel(),
				Name = name
			};
		}

		private static bool IsInsideFolder(string basePath, string filePath)
		{
			var root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
			// The trailing separator keeps C:\docs2\a.docx from matching root C:\docs. The
			// comparison below also ignores case.
			if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;

			return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		private void SetElementFormatting()
		{
			// If the options' Uzasadnienie formatting is null, the fallback is centered bold caps
			// with no indents.
			Format = Builder.Options.Uzasadnienie;

			if (Format.IsNull())
				Format = new JustificationElementFormatting
				{
					Alignment = TextAlignment.Center, IsBold = true, IsCaps = true,
					LeftIndent = 0, LetterSpacing = LetterSpacingType.Normal, LikeAttachment = false,
					RightIndent = 0, StartFromNewPage = false
				};
		}
	}
}
