/*
 * Renders the metadata header of a legal act from an XML element into a Word document through the
 * shared Builder. Execute reads the act's status, number, issuing authority and date from
 * attributes or child elements. It then picks one of four layouts from the header options and the
 * builder's formatting modes. The judgment and decision layouts insert an HTML table of
 * placeholder cells, then find each cell, clear it and write into it. The standard layout writes
 * inline text, or content controls in magic formatting mode. All layouts share the date, number
 * and footnote writers, which re-read the partnership-agreement state from the builder on each
 * call.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Aspose.Words;
using Aspose.Words.Notes;
using Aspose.Words.Tables;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Extensions;
using VELVENEX.Export.Properties;

// Disable XML documentation warnings.
// ReSharper disable once CheckNamespace
#pragma warning disable 1591

namespace VELVENEX.Export.DocumentElements.OtherElements
{
	[ElementName("metryczka")]
    [ElementName("metryka")]
	public sealed class Metryczka: DocumentElement
	{
		/// <summary>
		/// Type description taken from the element's "opis-typu" attribute. When it is non-empty,
		/// the standard headers use it instead of the builder's legal act type description.
		/// </summary>
		public string LegalActDescription
		{
			get
			{
				// The value is cached on the first non-empty read. Because the test is
				// IsNullOrEmpty, an empty or missing attribute is read again on every access.
				if (String.IsNullOrEmpty(m_LegalActDescription) && Element.IsNotNull())
				{
					m_LegalActDescription = Element.Attribute("opis-typu").Value();
				}

				return m_LegalActDescription;
			}
		}
		private string m_LegalActDescription = string.Empty;

		/// <summary>
		/// The base always receives "metryka" as the name, whichever of the two element names this
		/// instance was built from.
		/// </summary>
		public Metryczka(XElement element, Aspose.Words.LegalActBuilder builder):
			base("metryka", element, builder)
		{
		}

		/// <summary>
		/// Writes the whole header at the builder's current position and returns this instance. The
		/// amendment list is rendered before the visibility check, so it still appears when the
		/// header itself is hidden.
		/// </summary>
		public override DocumentElement Execute()
		{
			var options = Builder.Options.LegalActHeader;

			// The title line spacing is applied before the null check, so it also affects the
			// current paragraph when there is no element.
			Builder.CurrentParagraph.ParagraphFormat.LineSpacing = GetLineSpacing(Builder.Options.Title.LineSpacing);

			if (Element.IsNotNull())
			{
				// When a sibling element precedes this one, a paragraph break is inserted first so
				// the header starts in its own paragraph.
				if (Element.PreviousNode is XElement)
				{
					Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
				}

				if (Element.VELVENEX_HasElement("lista-aktow-zmieniajacych"))
					ExecuteElement(Element.VELVENEX_GetElement("lista-aktow-zmieniajacych")); 

				// A "widoczny" value equal to the false description stops here. In that case no
				// bookmark, header or text columns are written.
				var isHiddenElement = Element.Attribute("widoczny").Value().Equals(BooleanValues.False.GetDescription());
				if (isHiddenElement)
				{
					return this;
				}

				InsertBookmark();

				var parentName = Element.Parent.Name.LocalName;
				if (!String.IsNullOrEmpty(parentName))
				{
					var status = LegalActStatus.Accepted;
					try
					{
						// A missing "status-aktu" attribute defaults to the Project description
						// and so yields Project. If the lookup throws, status keeps its initial
						// Accepted value.
						status = (LegalActStatus)typeof(LegalActStatus).GetEnumByDescriptionAttributeString(Element.Attribute("status-aktu").Value(LegalActStatus.Project.GetDescription()));
					}
					catch
					{
					}

					var number = Element.Attribute("numer").Value("");
					string authority = null;
                    string authorityLocativeForm = null;
                   
					// The authority can come from a child element, spelled with or without the
					// diacritic, or from the "organ-wydajacy" and "organ-wydajacy-m" attributes.
					// With the attributes, a missing value becomes an empty string rather than
					// null.
					if (Element.VELVENEX_HasElement("organ-wydajacy") || Element.VELVENEX_HasElement("organ-wydający"))
					{
						if(Element.VELVENEX_HasElement("organ-wydający"))
                        {
                            var ew = Element.VELVENEX_GetElement("organ-wydający");
                            // The child is renamed in place to the plain spelling. This lets the
                            // lookup below, the ExecuteElements calls, the magic header and
                            // WriteLegislativeBodyFootnote all find it under one name.
                            ew.Name = XName.Get("organ-wydajacy", Element.Name.NamespaceName);
                        }

                        var element = Element.VELVENEX_GetElement("organ-wydajacy");
						if(element.IsNotNull())
						{
							authority = element.VELVENEX_InnerText().Trim();
                            // The "w-mianowniku" attribute becomes authorityLocativeForm, which
                            // only the decision and judgment layouts receive.
                            authorityLocativeForm = element.Attribute("w-mianowniku").Value();
						}
					}
					else
					{
						authority = Element.Attribute("organ-wydajacy").Value("");
                        authorityLocativeForm = Element.Attribute("organ-wydajacy-m").Value("");
					}

                    // Without a "data" attribute, the parsed text is DateTime.MinValue formatted
                    // as a short date. Only the standard header passes this date on to
                    // WriteStandardDate.
                    var date = new XmlDateTime(Element.Attribute("data").Value(DateTime.MinValue.ToShortDateStringPL())).Date;

					// The decision, judgment and law layouts apply only outside legislator
					// formatting mode. Any other type, or legislator mode, falls through to the
					// standard header.
					if (options.Type == CommonShared.Enumerations.LegalActHeaderType.Standard)
					{
						this.CreateStandardHeader(options, status, number, authority, date);
					}
					else if (options.Type == CommonShared.Enumerations.LegalActHeaderType.Decision && !Builder.IsLegislatorApplyFormatingMode)
					{						
                        this.CreateDecisionHeader(options, status, number, authorityLocativeForm, date);
					}
					else if (options.Type == CommonShared.Enumerations.LegalActHeaderType.Judgment && !Builder.IsLegislatorApplyFormatingMode)
					{
                        this.CreateJudgmentHeader(options, status, number, authorityLocativeForm, date);
					}
					else if (options.Type == CommonShared.Enumerations.LegalActHeaderType.Law && !Builder.IsLegislatorApplyFormatingMode)
					{
						this.CreateLawHeader(options, status, number, authority, date);
					}
					else
					{
						this.CreateStandardHeader(options, status, number, authority, date);
					}
                }

				// Text columns are set after every visible element, even when the parent name is
				// empty and no header was written.
				this.SetTextColumns();
			}

			return this;
		}

		#region JudgmentHeader

		/// <summary>
		/// Builds a three-row, full-width table holding the case signature, the act type block and
		/// the date. The status, date and legislativeBodyName arguments are not read here. The date
		/// comes from the builder's LegalActDate through the three-argument WriteStandardDate
		/// overload.
		/// </summary>
		private void CreateJudgmentHeader(Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions options, LegalActStatus status, string number, string legislativeBodyName, DateTime date)
		{
			// When the project note is visible, the table is placed after a new paragraph at the
			// document end.
			if (Builder.Options.ProjectNote.Visible)
			{
				Builder.MoveToDocumentEnd();
				Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			}

			string htmlTable = @"<table style='font-weight: normal; border: 0px; collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 100%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$NR$</td>
</tr>
<tr>
 <td style='width: 100%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$TYP$</td>
</tr>
<tr>
 <td style='width: 100%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$DATA$</td>
</tr>
</table>";

			// The template uses single quotes inside the verbatim string. Turning them into double
			// quotes yields the HTML that InsertHtml receives; the font values are substituted
			// afterwards.
			htmlTable = htmlTable.Replace("'", "\"");
			htmlTable = htmlTable.Replace("$FONT_FAMILY$", Builder.Options.LegalActFormatting.FontFamily);
			htmlTable = htmlTable.Replace("$FONT_SIZE$", Builder.Options.LegalActFormatting.FontSize.ToString());

			Builder.InsertHtml(htmlTable);

			// The table is assumed to be the last one in the current story, because InsertHtml has
			// just added it there.
			var table = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
			if (table.IsNotNull())
			{
				// Each placeholder cell is found by its text. The builder moves into it and its
				// paragraph is emptied before writing, which removes the placeholder. The
				// builder's font state carries over from one cell to the next.
				var cellNr = FindCellByValue("$NR$", table);
				if (cellNr.IsNotNull())
				{
					Builder.MoveTo(cellNr.FirstParagraph);

					cellNr.FirstParagraph.RemoveAllChildren();
					cellNr.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
					cellNr.FirstParagraph.ParagraphFormat.LineSpacing = GetLineSpacing(Builder.Options.Title.LineSpacing);

					if (!String.IsNullOrEmpty(number))
					{
						Builder.Font.Bold = options.Number.IsBold; ;
						Builder.Font.AllCaps = options.Number.IsCaps;
						// Non-breaking spaces keep the signature together. For example, number "II
						// K 1/20" is written as "Sygn. akt II K 1/20" on one unbroken line.
						Builder.Write("Sygn.\u00A0akt\u00A0" + number);
						Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					}
				}

				var cellTyp = FindCellByValue("$TYP$", table);
				if (cellTyp.IsNotNull())
				{
					Builder.MoveTo(cellTyp.FirstParagraph);

					cellTyp.FirstParagraph.RemoveAllChildren();
					cellTyp.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
					cellTyp.FirstParagraph.ParagraphFormat.LineSpacing = GetLineSpacing(Builder.Options.Title.LineSpacing);

					if (options.ShowEmblem)
					{
						// The emblem image is 45 by 48 here and 36 by 39 in the decision header.
						var image = Builder.InsertImage(Resources.orzel, 45, 48);
						image.ImageData.SourceFullName = "Zalacznik_Godlo.png";
						Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					}

					Builder.Font.Bold = options.LegalActType.IsBold;
					Builder.Font.AllCaps = options.LegalActType.IsCaps;
					Builder.Write(Builder.LegalActType.GetDescription());

					Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					Builder.Write("W IMIENIU RZECZYPOSPOLITEJ POLSKIEJ");
				}

				var cellData = FindCellByValue("$DATA$", table);
				if (cellData.IsNotNull())
				{
					Builder.MoveTo(cellData.FirstParagraph);

					cellData.FirstParagraph.RemoveAllChildren();
					cellData.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;
					cellData.FirstParagraph.ParagraphFormat.LineSpacing = GetLineSpacing(Builder.Options.Title.LineSpacing);

					WriteStandardDate(Builder, Aspose.Words.BreakType.LineBreak, false);
				}
			}

			// The builder is moved back to the document end, past the table, so later elements
			// follow the header.
			Builder.MoveToDocumentEnd();
		}

		#endregion

		#region DecisionHeader

		/// <summary>
		/// Builds a two-column table: authority and number on the left, city and date on the right.
		/// Full-width rows then hold the "concerned" text, the act type and the title. Only the
		/// first two rows get the configured font in their HTML style. legislativeBodyName here is
		/// the authority's "w-mianowniku" value.
		/// </summary>
		private void CreateDecisionHeader(Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions options, LegalActStatus status, string number, string legislativeBodyName, DateTime date)
		{
			if (Builder.Options.ProjectNote.Visible)
			{
				Builder.MoveToDocumentEnd();
				Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			}

            string htmlTable = @"<table style='font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$PRAWA$</td>
</tr>
<tr>
 <td colspan='2' style='width: 100%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$CONCERNED$</td>
</tr>
<tr>
 <td colspan='2' style='width: 100%;' valign='top'>$TYP$</td>
</tr>
<tr>
 <td colspan='2' style='width: 100%; padding-bottom: 5pt;' valign='top'>$TYTUL$</td>
</tr>
</table>";

			htmlTable = htmlTable.Replace("'", "\"");
			htmlTable = htmlTable.Replace("$FONT_FAMILY$", Builder.Options.LegalActFormatting.FontFamily);
			htmlTable = htmlTable.Replace("$FONT_SIZE$", Builder.Options.LegalActFormatting.FontSize.ToString());

			Builder.InsertHtml(htmlTable);

			var table = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
			if (table.IsNotNull())
			{
				var cellLeft = FindCellByValue("$LEWA$", table);
				if (cellLeft.IsNotNull())
				{
					Builder.MoveTo(cellLeft.FirstParagraph);

					cellLeft.FirstParagraph.RemoveAllChildren();
					cellLeft.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;

					if (options.ShowEmblem)
					{
						var image = Builder.InsertImage(Resources.orzel, 36, 39);
						image.ImageData.SourceFullName = "Zalacznik_Godlo.png";
						Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					}

					// A name starting with "PREZES" in any case is split over two lines. For
					// example, "Prezes Urzędu Miasta" becomes "Prezes", a line break, then "Urzędu
					// Miasta" in its original case. Every other name is written upper-cased on one
					// line.
					if (legislativeBodyName.ToUpper().StartsWith("PREZES"))
					{
						Builder.Font.Bold = options.LegislativeBody.IsBold;
						Builder.Font.AllCaps = options.LegislativeBody.IsCaps;
						Builder.Write("Prezes");
						Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
						Builder.Write(legislativeBodyName.Substring("PREZES".Length).Trim());
					}
					else
					{
						Builder.Font.Bold = options.LegislativeBody.IsBold;
						Builder.Font.AllCaps = options.LegislativeBody.IsCaps;
						Builder.Write(legislativeBodyName.Trim().ToUpper());
					}

					#region Zakres numeracji przypisów

					// A footnote mark for the authority, if any, directly follows the name and
					// comes before the number line.
					WriteLegislativeBodyFootnote();

					#endregion

					Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					Builder.Font.Bold = options.Number.IsBold; ;
					Builder.Font.AllCaps = options.Number.IsCaps;

					if (!String.IsNullOrEmpty(number))
					{
						// The bare number without the "Nr" prefix is allowed only outside
						// legislator formatting mode.
						if (options.Number.DontShowPrefix && !Builder.IsLegislatorApplyFormatingMode)
                        {
							Builder.Write(number);
                        }
                        else
                        {
                            Builder.Write("Nr\u00A0"+number);
                        }

						Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
					}
				}

				var cellDate = FindCellByValue("$PRAWA$", table);
				if (cellDate.IsNotNull())
				{
					Builder.MoveTo(cellDate.FirstParagraph);

					cellDate.FirstParagraph.RemoveAllChildren();
					cellDate.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Right;

					// The four-argument call binds to the prefix overload, so the city and a comma
					// replace the "z dnia" lead-in. The date itself is the builder's LegalActDate.
					WriteStandardDate(Builder, Aspose.Words.BreakType.LineBreak, false, options.CityName + ",\u00A0");
				}

				var cellType = FindCellByValue("$TYP$", table);
				if (cellType.IsNotNull())
				{
					Builder.MoveTo(cellType.FirstParagraph);

					cellType.FirstParagraph.RemoveAllChildren();
					cellType.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
					cellType.FirstParagraph.ParagraphFormat.SpaceAfter = 0;
					cellType.FirstParagraph.ParagraphFormat.SpaceBefore = 14;

					Builder.Font.Bold = options.LegalActType.IsBold;
					Builder.Font.AllCaps = options.LegalActType.IsCaps;
					Builder.Write(Builder.LegalActType.GetDescription());
				}

				var cellTitle = FindCellByValue("$TYTUL$", table);
				if (cellTitle.IsNotNull())
				{
					Builder.MoveTo(cellTitle.FirstParagraph);

					cellTitle.FirstParagraph.RemoveAllChildren();

					// The title cell is filled by the base ExecuteElements with these two element
					// names, at the cell's cleared first paragraph.
					ExecuteElements(
						"lista-aktow-zmieniajacych",
						"organ-wydajacy");

				}

                var cellConcerned = FindCellByValue("$CONCERNED$", table);
                if (cellConcerned.IsNotNull())
                {
                    Builder.MoveTo(cellConcerned.FirstParagraph);
                    cellConcerned.FirstParagraph.RemoveAllChildren();
                    cellConcerned.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
                    cellConcerned.FirstParagraph.ParagraphFormat.SpaceAfter = 0;
                    cellConcerned.FirstParagraph.ParagraphFormat.SpaceBefore = 2;
                    // The project note's left indent is stored in centimetres and converted to
                    // points for the paragraph format.
                    cellConcerned.FirstParagraph.ParagraphFormat.LeftIndent = Builder.Options.ProjectNote.LeftIndent.CentimetersToPoints();

                    Builder.Font.Bold = true;
                    Builder.Font.AllCaps = false;
                    // A null Concerned setting is replaced on the options with an empty string, so
                    // Write always receives a string.
                    if (Builder.Options.LegalActHeader.Concerned.IsNull())
                    {
                        Builder.Options.LegalActHeader.Concerned = string.Empty;
                    }
                    Builder.Write(Builder.Options.LegalActHeader.Concerned);
                }
            }

            Builder.MoveToDocumentEnd();
		}

		#endregion

		#region StandardHeader

		/// <summary>
		/// Writes, in this order: an optional number paragraph, the type description, the optional
		/// trailing number, the authority line, the date paragraph, an optional number after the
		/// header, and finally the child elements. In legislator mode only the AfterTitle test can
		/// pass, so the number is written there once whatever position is configured.
		/// </summary>
		private void CreateStandardHeader(Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions options, LegalActStatus status, string number, string legislativeBodyName, DateTime date)
		{
			if (Builder.IsMagicApplyFormatingMode)
			{
				// Magic formatting mode uses a separate layout of content controls and skips every
				// option below.
				this.InsertStandardMagicHeader(number, legislativeBodyName, date);
				return;
			}

            var isPartnershipAgreement = false;
			var placeOfAgreement = string.Empty;
			getPartnershipAgreementInfo(Builder, ref isPartnershipAgreement, ref placeOfAgreement);
            if (isPartnershipAgreement)
            {
                // For a partnership agreement the authority line is hidden by switching it off on
                // the options object itself.
                options.LegislativeBody.Visible = false;
            }
            
			if (options.Number.NumberPosition == CommonShared.Enumerations.LegalActNumberPosition.BeforeHeader && !Builder.IsLegislatorApplyFormatingMode)
			{
				Builder.CurrentParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;
				WriteStandardNumber(options, status, number);
				Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			}

			Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;

			if (options.Alignment == CommonShared.Enumerations.TextAlignment.Default)
			{
				Builder.CurrentParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
			}
			else
			{
				Builder.CurrentParagraph.ParagraphFormat.Alignment = CommonTools.TextAlignmentToParagraphAlignment(options.Alignment);
			}

			Builder.Font.AllCaps = options.LegalActType.IsCaps;
			Builder.Bold = options.LegalActType.IsBold;
			SetDifferentFont(options.LegalActType.FontFamily, options.LegalActType.FontSize);

			// Example: with "opis-typu" set to a custom description, that text is written. With it
			// empty, the builder's act type description is written instead.
			var description = String.IsNullOrEmpty(this.LegalActDescription) ? Builder.LegalActType.GetDescription() : this.LegalActDescription;

			Builder.Write(description);

			if (options.Number.NumberPosition == CommonShared.Enumerations.LegalActNumberPosition.AfterTitle || Builder.IsLegislatorApplyFormatingMode)
			{
				WriteStandardNumber(options, status, number);
			}

			// The authority line needs both the visibility option and a non-empty name. The name
			// is the trimmed child text or the attribute value taken in Execute.
			if (options.LegislativeBody.Visible && !String.IsNullOrEmpty(legislativeBodyName))
			{
				Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);

				if (options.LegislativeBody.AdditionalBreakLine)
				{
					Builder.InsertBreak(Aspose.Words.BreakType.LineBreak);
				}

				SetDifferentFont(options.LegislativeBody.FontFamily, options.LegislativeBody.FontSize);
				Builder.Font.AllCaps = options.LegislativeBody.IsCaps;
				Builder.Bold = options.LegislativeBody.IsBold;

				Builder.Write(legislativeBodyName);

				#region Zakres numeracji przypisów

				WriteLegislativeBodyFootnote();

				#endregion
			}

			// This is the only layout that passes the metadata date. When that date equals
			// DateTime.MinValue, WriteStandardDate falls back to the builder's LegalActDate.
			WriteStandardDate(Builder, Aspose.Words.BreakType.ParagraphBreak, false, null, date);

			if (options.Number.NumberPosition == CommonShared.Enumerations.LegalActNumberPosition.AfterHeader && !Builder.IsLegislatorApplyFormatingMode)
			{
                Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
				WriteStandardNumber(options, status, number);
			}

			ExecuteElements(
				"lista-aktow-zmieniajacych",
				"organ-wydajacy");
		}

		/// <summary>
		/// Builds the header from inline rich-text and date content controls, identified by their
		/// Tag values. Each run is wrapped in a control and appended directly to the current
		/// paragraph. MoveToDocumentEnd then puts the builder after the appended nodes, so the next
		/// break or write follows them.
		/// </summary>
		private void InsertStandardMagicHeader(string number, string legislativeBodyName, DateTime date)
		{
			Builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
			Builder.CurrentParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
			Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 18;
			Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 12;

			var legalActDescription = String.IsNullOrEmpty(this.LegalActDescription) ? Builder.LegalActType.GetDescription() : this.LegalActDescription;

			var run = new Aspose.Words.Run(Builder.Document, legalActDescription);
			run.Font.Bold = true;
			run.Font.AllCaps = true;

			var sdt = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.RichText, Aspose.Words.Markup.MarkupLevel.Inline);
			sdt.Tag = "attr_field_typ_dokumentu";
			sdt.Title = "Typ dokumentu";
			sdt.IsShowingPlaceholderText = false;
			sdt.LockContents = false;
			sdt.RemoveAllChildren();
			sdt.AppendChild(run);
			Builder.CurrentParagraph.AppendChild(sdt);

			Builder.MoveToDocumentEnd();

			// The " Nr " text stays outside the control, so only the number itself is editable as
			// the document number field.
			if (number.IsNotNullOrEmpty())
			{
				var textNr = new Aspose.Words.Run(Builder.Document, " Nr ");
				textNr.Font.Bold = true;
				textNr.Font.AllCaps = true;

				var number1 = new Aspose.Words.Run(Builder.Document, number);
				number1.Font.Bold = true;
				number1.Font.AllCaps = true;

				var sdt2 = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.RichText, Aspose.Words.Markup.MarkupLevel.Inline);
				sdt2.Tag = "attr_field_nr_dokumentu";
				sdt2.Title = "Nr dokumentu";
				sdt2.IsShowingPlaceholderText = false;
				sdt2.LockContents = false;
				sdt2.RemoveAllChildren();
				sdt2.AppendChild(number1);

				Builder.CurrentParagraph.AppendChild(textNr);
				Builder.CurrentParagraph.AppendChild(sdt2);

				Builder.MoveToDocumentEnd();
			}
			else if (Builder.Options.LegalActHeader.Number.ShowAlways)
			{
				var textNr = new Aspose.Words.Run(Builder.Document, " Nr ");
				textNr.Font.Bold = true;
				textNr.Font.AllCaps = true;

				var number1 = new Aspose.Words.Run(Builder.Document, "..........");
				number1.Font.Bold = true;
				number1.Font.AllCaps = true;

				var sdt2 = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.RichText, Aspose.Words.Markup.MarkupLevel.Inline);
				sdt2.Tag = "attr_field_nr_dokumentu";
				sdt2.Title = "Nr dokumentu";
				sdt2.IsShowingPlaceholderText = false;
				sdt2.LockContents = false;
				sdt2.RemoveAllChildren();
				sdt2.AppendChild(number1);

				Builder.CurrentParagraph.AppendChild(textNr);
				Builder.CurrentParagraph.AppendChild(sdt2);

				Builder.MoveToDocumentEnd();
			}

			Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 12;
			Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 12;

			if (legislativeBodyName.IsNotNullOrEmpty())
			{
				var authority1 = new Aspose.Words.Run(Builder.Document, legislativeBodyName);
				authority1.Font.Bold = true;
				authority1.Font.AllCaps = true;

				var authority2 = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.RichText, Aspose.Words.Markup.MarkupLevel.Inline);
				authority2.Tag = "attr_field_organ_wydajacy";
				authority2.Title = "Organ wydający";
				authority2.IsShowingPlaceholderText = false;
				authority2.LockContents = false;
				authority2.RemoveAllChildren();
				authority2.AppendChild(authority1);

				Builder.CurrentParagraph.AppendChild(authority2);

				Builder.MoveToDocumentEnd();

				// Footnotes on the authority are rendered right after its control by executing
				// each "przypis" child. Other children of the authority element are ignored here.
				var organWydajacy = Element.Elements().Where(x => x.Name.LocalName == "organ-wydajacy").FirstOrDefault();
				if (organWydajacy.IsNotNull() && organWydajacy.HasElements)
				{
					foreach (var itm in organWydajacy.Elements())
					{
						if (itm.Name.LocalName == "przypis")
						{
							ExecuteElement(itm);
						}

					}
				}

				Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
				Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 12;
				Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 12;
			}

			var textData = new Aspose.Words.Run(Builder.Document, "z dnia ");
			textData.Font.Bold = false;
			textData.Font.AllCaps = false;

			// An empty date shows dots, while FullDate still receives the date value.
			// DateDisplayFormat controls how the control shows a date once one is picked.
			var date1 = new Aspose.Words.Run(Builder.Document, date.IsEmpty() ? "........" : date.GetDateName(string.Empty));
			date1.Font.Bold = false;
			date1.Font.AllCaps = false;


			var date2 = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.Date, Aspose.Words.Markup.MarkupLevel.Inline);
			date2.Tag = "attr_field_data_dokumentu_user";
			date2.Title = "Data dokumentu";
			date2.IsShowingPlaceholderText = false;
			date2.LockContents = false;
			date2.DateDisplayFormat = "d MMMM yyyy";
			date2.DateDisplayLocale = 1045;
			date2.CalendarType = Aspose.Words.Markup.SdtCalendarType.Default;
			date2.FullDate = date;
			date2.RemoveAllChildren();
			date2.AppendChild(date1);

			Builder.CurrentParagraph.AppendChild(textData);
			Builder.CurrentParagraph.AppendChild(date2);

			Builder.MoveToDocumentEnd();

			Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
			Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 12;
			Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 12;

			// The subject control holds the whole text value of the "tytul" child. Any "przypis"
			// children are then executed after it, so their marks follow the title text.
			var title = Element.Elements().Where(x => x.Name.LocalName == "tytul").FirstOrDefault();
			if (title.IsNotNull())
			{
				var textTitle1 = new Aspose.Words.Run(Builder.Document, title.Value());
				textTitle1.Font.Bold = true;
				textTitle1.Font.AllCaps = false;

				var textTitle2 = new Aspose.Words.Markup.StructuredDocumentTag(Builder.Document, Aspose.Words.Markup.SdtType.RichText, Aspose.Words.Markup.MarkupLevel.Inline);
				textTitle2.Tag = "attr_field_przedmiot_regulacji";
				textTitle2.Title = "Przedmiot regulacji";
				textTitle2.IsShowingPlaceholderText = false;
				textTitle2.LockContents = false;
				textTitle2.RemoveAllChildren();
				textTitle2.AppendChild(textTitle1);

				Builder.CurrentParagraph.AppendChild(textTitle2);

				Builder.MoveToDocumentEnd();

				if (title.HasElements)
				{
					foreach (var itm in title.Elements())
					{
						if (itm.Name.LocalName == "przypis")
						{
							ExecuteElement(itm);
						}

					}
				}

				Builder.InsertBreak(Aspose.Words.BreakType.ParagraphBreak);
				Builder.CurrentParagraph.ParagraphFormat.SpaceBefore = 12;
				Builder.CurrentParagraph.ParagraphFormat.SpaceAfter = 12;
			}
		}

		#endregion

		#region LawHeader

		/// <summary>
		/// Writes only the type description and the builder's LegalActDate, then the child
		/// elements. The number, status, date and authority arguments are not written. Alignment
		/// and font go through the builder's current paragraph format rather than CurrentParagraph.
		/// </summary>
		private void CreateLawHeader(Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions options, LegalActStatus status, string number, string legislativeBodyName, DateTime date)
		{
			if (options.Alignment == CommonShared.Enumerations.TextAlignment.Default)
			{
				Builder.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Center;
			}
			else
			{
				Builder.ParagraphFormat.Alignment = CommonTools.TextAlignmentToParagraphAlignment(options.Alignment);
			}

			Builder.Font.AllCaps = options.LegalActType.IsCaps;
			Builder.Bold = options.LegalActType.IsBold;

			Builder.Write(Builder.LegalActType.GetDescription());

			WriteStandardDate(Builder, Aspose.Words.BreakType.ParagraphBreak, false);

			ExecuteElements(
				"lista-aktow-zmieniajacych",
				"organ-wydajacy");
		}

		#endregion

		/// <summary>
		/// Adds the authority's footnote at the builder position. A "przypis-organu-wydajacego"
		/// child comes first; otherwise any "przypis" children of the authority element are
		/// executed. When footnotes are supported but no matching text is found, nothing is
		/// written.
		/// </summary>
		private void WriteLegislativeBodyFootnote()
		{
			if (Element.VELVENEX_HasElement("przypis-organu-wydajacego"))
			{
				var footnoteXElement = Element.VELVENEX_GetElement("przypis-organu-wydajacego");
				if (footnoteXElement.IsNotNull())
				{
					if (Builder.FootnoteSupported)
					{
						//szukamy argumentu w xml
						var footnoteArgumentXElement = Builder.Xml.VELVENEX_GetDescendantWhereAttributeValue("ref", GetElementId(footnoteXElement));

						if (footnoteArgumentXElement.IsNull())
						{
							//szukamy argumentu w xml - sprawdzenie numeru odwolania
							footnoteArgumentXElement = Builder.Xml.VELVENEX_GetDescendantWhereAttributeValue("tresc-przypisu", "nr", footnoteXElement.Attribute("nr").Value());
						}

						if (footnoteArgumentXElement.IsNotNull())
						{
							var contentType = FootnoteContentType.Explanations.GetValue();
							// The "typ" attribute is read from the header element, not from the
							// footnote. When it is missing or equals the Explanations value, a
							// footnote is made; any other value makes an endnote.
							var type = Element.Attribute("typ").Value(contentType) == contentType ? FootnoteType.Footnote : FootnoteType.Endnote;

							// The reference mark is the number, a closing parenthesis and a
							// non-breaking space. For example, nr "1" gives the mark "1)" followed
							// by a non-breaking space.
							var footnote = Builder.InsertFootnote(type, footnoteArgumentXElement.Value().Trim(), string.Format("{0}){1}", footnoteXElement.Attribute("nr").Value(), '\u00A0'));
							footnote.FirstParagraph.ParagraphFormat.Alignment = Aspose.Words.ParagraphAlignment.Left;

							return;
						}
					}
					else
					{						
						// Without footnote support, only a superscript mark such as "1)" is added.
						// Its number defaults to "1" when "nr" is missing.
						var contentRun = new Aspose.Words.Run(Builder.Document, footnoteXElement.Attribute("nr").Value("1") + ")");
						contentRun.Font.Superscript = true;
						Builder.CurrentParagraph.Runs.Add(contentRun);
						return;												
					}
				}
			}
			else if (Element.VELVENEX_HasElement("organ-wydajacy"))
			{
				foreach (var itm in Element.VELVENEX_GetElement("organ-wydajacy").Elements())
				{
					if (itm.Name.LocalName == "przypis")
					{
						this.ExecuteElement(itm);
					}
				}
			}
		}

		/// <summary>
		/// Uses the builder's LegalActDate and an optional explicit font. A call with exactly four
		/// arguments whose fourth is a string binds to the prefix overload instead. C# prefers the
		/// candidate that needs no default values.
		/// </summary>
		internal static void WriteStandardDate(Aspose.Words.LegalActBuilder builder, Aspose.Words.BreakType breakType, bool inAttachment, string fontFamily = null, int fontSize = 0)
		{
			WriteStandardDate(builder, breakType, inAttachment, null, DateTime.MinValue, fontFamily, fontSize);
		}

		private static void WriteStandardDate(Aspose.Words.LegalActBuilder builder, Aspose.Words.BreakType breakType, bool inAttachment, string prefix)
		{
			WriteStandardDate(builder, breakType, inAttachment, prefix, DateTime.MinValue);
		}

		/// <summary>
		/// Inserts a break and writes a single run holding the date line. When the date is empty
		/// and no placeholder is requested, no break is inserted and an empty run is still added.
		/// customDate wins over the builder's date unless it equals DateTime.MinValue.
		/// </summary>
		private static void WriteStandardDate(Aspose.Words.LegalActBuilder builder, Aspose.Words.BreakType breakType, bool inAttachment, string prefix, DateTime customDate, string fontFamily = null, int fontSize = 0)
		{
			var isPartnershipAgreement = false;
			var placeOfAgreement = string.Empty;
			getPartnershipAgreementInfo(builder, ref isPartnershipAgreement, ref placeOfAgreement);

			var options = builder.Options.LegalActHeader;

			var date = customDate != DateTime.MinValue ? customDate : builder.LegalActDate;
			// Project-status acts can be forced to show a blank date placeholder even when a date
			// exists, except in legislator formatting mode.
			var emptyDateAndNumberInProjectStatus = builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus && builder.LegalActStatus == LegalActStatus.Project && !builder.IsLegislatorApplyFormatingMode;

			// A font family and size are used only as a pair. If either is missing, both come from
			// the legal act formatting. For example, "Arial" with size 0 is replaced entirely. The
			// attachment header size, or the date's own font pair, may then override this.
			if (String.IsNullOrEmpty(fontFamily) || fontSize == 0)
			{
				fontFamily = builder.Options.LegalActFormatting.FontFamily;
				fontSize = builder.Options.LegalActFormatting.FontSize;

				if (inAttachment && builder.Options.Zalacznik.MinistryAutoHeader && builder.Options.Zalacznik.MinistryAutoHeaderFontSize != 0)
				{
					fontSize = builder.Options.Zalacznik.MinistryAutoHeaderFontSize;
				}
				else if (!String.IsNullOrEmpty(options.Date.FontFamily) && options.Date.FontSize != 0)
				{
					fontSize = options.Date.FontSize;
					fontFamily = options.Date.FontFamily;
				}
			}

			var date_text = string.Empty;
			var run = new Aspose.Words.Run(builder.Document).SetFontSize(fontSize).SetFontFamily(fontFamily);

			// Caps and bold come from the date options only outside attachments. Partnership
			// agreements are always bold there.
			if (!inAttachment)
			{
				run.Font.AllCaps = options.Date.IsCaps;
				run.Font.Bold = options.Date.IsBold || isPartnershipAgreement;
			}

			// Legislator mode always uses "r.". For a partnership agreement the place of agreement
			// follows it, separated by a space.
			var where_text = options.Date.WithoutYearShortcut ? "roku" : "r.";
			if (builder.IsLegislatorApplyFormatingMode)
			{
				where_text = "r.";
            }

			if (isPartnershipAgreement && !string.IsNullOrEmpty(placeOfAgreement))
			{
				where_text += " " + placeOfAgreement;
			}
            
			if (date == DateTime.MinValue || emptyDateAndNumberInProjectStatus)
			{
				if (options.Date.ShowAlways || emptyDateAndNumberInProjectStatus)
				{
					builder.InsertBreak(breakType);
					builder.ParagraphFormat.SpaceAfter = options.Date.SpaceAfter;
					builder.ParagraphFormat.SpaceBefore = options.Date.SpaceBefore;
					if (isPartnershipAgreement)
					{
						date_text += "zawarta w dniu ";
					}
					else if (String.IsNullOrEmpty(prefix))
					{
						date_text += "z dnia ";
					}
					else
					{
						date_text += prefix;
					}

					var emptySpaceForWithoutYear = string.Empty;
                    if (options.DateEmptySpace == CommonShared.Enumerations.EmptySpaceType.ASCII)
					{
						// Example: ASCII filler with DateEmptySpaceCount 10 gives "z dnia", ten
						// dots, a non-breaking space, the current year, a non-breaking space and
						// "r.". When WithoutYearWhenDateIsEmpty is set, four dots replace the
						// year. Any other filler type adds no filler characters.
						date_text += string.Empty.PadRight(options.DateEmptySpaceCount, '.');
						emptySpaceForWithoutYear += string.Empty.PadRight(4, '.');
                    }

                    if (options.DateEmptySpace == CommonShared.Enumerations.EmptySpaceType.NonBreaking)
					{
						date_text += string.Empty.PadRight(options.DateEmptySpaceCount, '\u00A0');
						emptySpaceForWithoutYear += string.Empty.PadRight(4, '\u00A0');
					}

					// The placeholder year is the current system year, not the act's year.
					var yearStr = options.Date.WithoutYearWhenDateIsEmpty ? emptySpaceForWithoutYear : DateTime.Now.Year.ToString();
					date_text += "\u00A0" + yearStr + "\u00A0" + where_text;
				}
			}
            else
            {
                builder.InsertBreak(breakType);
			    builder.ParagraphFormat.SpaceAfter = options.Date.SpaceAfter;
			    builder.ParagraphFormat.SpaceBefore = options.Date.SpaceBefore;
				if (isPartnershipAgreement)
				{
					date_text += date.GetDateName("zawarta w dniu", where_text);
				}
                else if (String.IsNullOrEmpty(prefix))
                {
                    date_text += date.GetDateName("z dnia", where_text);
                }
                else
                {
                    date_text += date.GetDateName(prefix, where_text);
                }
            }

			run.Text = date_text;
			builder.CurrentParagraph.Runs.Add(run);
		}

		/// <summary>
		/// Sets the flag only for partnership agreements outside legislator and magic formatting
		/// modes. The place comes from the act mark's "miejsce-zawarcia" attribute. Any exception
		/// leaves both values as they were on entry, which for every caller here is false and
		/// empty.
		/// </summary>
		private static void getPartnershipAgreementInfo(Aspose.Words.LegalActBuilder builder, ref bool isPartnershipAgreement, ref string placeOfAgreement)
		{
			try
			{
				if (builder.LegalActType == CommonShared.Enumerations.LegalActType.PartnershipAgreement && !builder.IsLegislatorApplyFormatingMode && !builder.IsMagicApplyFormatingMode)
				{
					isPartnershipAgreement = true;
					if (builder.LegalActMark.IsNotNull())
					{
						placeOfAgreement = builder.LegalActMark.Attribute("miejsce-zawarcia").Value();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the number with its own font settings at the builder position. The leading " Nr "
		/// or space is left out only for the BeforeHeader position outside legislator mode, where
		/// the number starts its own paragraph.
		/// </summary>
		private void WriteStandardNumber(Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions options, LegalActStatus status, string number)
		{
			var isPartnershipAgreement = false;
			var placeOfAgreement = string.Empty;
			getPartnershipAgreementInfo(Builder, ref isPartnershipAgreement, ref placeOfAgreement);

			SetDifferentFont(options.Number.FontFamily, options.Number.FontSize);
			Builder.Font.AllCaps = options.Number.IsCaps;
			Builder.Bold = options.Number.IsBold;

			var emptyDateAndNumberInProjectStatus = Builder.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus && Builder.LegalActStatus == LegalActStatus.Project && !Builder.IsLegislatorApplyFormatingMode;

			if (isPartnershipAgreement)
			{
				emptyDateAndNumberInProjectStatus = false;
				// A partnership agreement never shows a number placeholder. ShowAlways is switched
				// off on the options object itself and the project-status rule is ignored.
				options.Number.ShowAlways = false;
			}
			
			if (String.IsNullOrEmpty(number) || emptyDateAndNumberInProjectStatus)
			{
				if (options.Number.ShowAlways || emptyDateAndNumberInProjectStatus)
				{
					// The empty case writes a prefix only when the number is not placed before the
					// header. The configured count of dots or non-breaking spaces then follows.
					if (options.Number.NumberPosition != CommonShared.Enumerations.LegalActNumberPosition.BeforeHeader)
					{
						if (options.Number.DontShowPrefix && !Builder.IsLegislatorApplyFormatingMode)
                        {
							Builder.Write(" ");
                        }
                        else
                        {
                            Builder.Write(" Nr ");
                        }
					}

					if (options.NumberEmptySpace == CommonShared.Enumerations.EmptySpaceType.ASCII)
					{
						Builder.Write(string.Empty.PadRight(options.NumberEmptySpaceCount, '.'));
					}

					if (options.NumberEmptySpace == CommonShared.Enumerations.EmptySpaceType.NonBreaking)
					{
						Builder.Write(string.Empty.PadRight(options.NumberEmptySpaceCount, '\u00A0'));
					}
				}
			}
			else
			{
				// Example: number "12" is written as " Nr 12", as " 12" when DontShowPrefix
				// applies outside legislator mode, or as "12" alone in the BeforeHeader position.
				if (options.Number.NumberPosition != CommonShared.Enumerations.LegalActNumberPosition.BeforeHeader || Builder.IsLegislatorApplyFormatingMode)
				{
					if (options.Number.DontShowPrefix && !Builder.IsLegislatorApplyFormatingMode)
					{
						Builder.Write(" " + number);
					}
					else
					{
						Builder.Write(" Nr " + number);
					}
				}
				else
				{
					Builder.Write(number);
				}
			}
		}
	}
}
