/*
 * Renders the signature block of a legal act from a "podpisy" XML element into an Aspose.Words
 * document through the shared Builder, at the document end. Execute picks one path: tagged content
 * controls in magic formatting mode, an embedded "tabela-word" child when "w-tabeli" is true, or
 * else a layout chosen by Format.VisualType. In legislator formatting mode the stamp layout is
 * always used. The table layouts insert an HTML template, move the builder into each cell and fill
 * it with the children whose "wyrownanie" matches. SetElementFormatting must fill Format before
 * any layout runs, and HasOthersElements, set first in Execute, adds a second table row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Aspose.Words;
using Aspose.Words.Markup;
using Aspose.Words.Tables;
using Aspose.Words.Drawing;
using CommonShared;
using CommonShared.Attributes;
using CommonShared.Enumerations;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common;
using VELVENEX.Export.DocumentElements.SectionUnits;
using Solmeren.Zipx.Package.Properties.Formatting;
using Solmeren.CommonClasses;

namespace VELVENEX.Export.DocumentElements.OtherElements
{
  /// <summary>
  /// Tags the class with the element name "podpisy" and TextAlignment.UNDEF, the same name the
  /// constructor passes to the base class.
  /// </summary>
  [ElementName("podpisy", TextAlignment.UNDEF)]
  public sealed class Podpisy : DocumentElement
  {
    /// <summary>
    /// Set to true in Execute when the element has a "w-porozumieniu", "kontrasygnata" or
    /// "zgodnosc-z-oryginalem" child. With it set, the initials and stamp layouts use the two-row
    /// HTML template and fill its second row. Nothing in this class sets it back to false, so it
    /// stays true for the life of the instance.
    /// </summary>
    private Boolean HasOthersElements = false;

    /// <summary>
    /// Builds a new SignatureElementFormatting on every get, so a caller can change the result
    /// without affecting later calls. SetElementFormatting falls back to it when the builder
    /// options carry no signature formatting. Properties not assigned here keep whatever the
    /// SignatureElementFormatting constructor gives them.
    /// </summary>
    public static SignatureElementFormatting DefaultFormatting
    {
      get
      {
        SignatureElementFormatting result = new SignatureElementFormatting();

        result.InsteadOf = "wz.";
        // LeftIndent and RightIndent are in centimetres and pass through CentimetersToPoints when
        // applied. SpaceAfter and SpaceBefore are assigned to ParagraphFormat unchanged, so 28
        // means 28 points.
        result.LeftIndent = 2;
        result.RightIndent = 2;
        result.SignatureFunctionBottom = false;
        result.SpaceAfter = 28;
        result.SpaceBefore = 28;
        result.UnderTheAuthorityOf = "z up.";
        result.UnderTheAuthorityOfIsBold = false;
        result.VisualType = SignatureVisualType.SHOW_ALL_SIGNATURES;
        // Number of '.' characters in the signing line of the initials layout, built with PadLeft
        // on an empty string. With the default, 40 gives a run of 40 dots.
        result.DotCount = 40;
        result.KeepWithNext = true;
        result.FirstnameInitialsOnly = false;
        result.LegislativeBodyFunctionIsBold = false;
        result.InAgreementIsBold = false;
        result.InAgreementIsItalic = true;
        result.InAgreementText = "W porozumieniu";
        result.ProofOfApprovalIsBold = false;
        result.ProofOfApprovalIsItalic = true;
        result.ProofOfApprovalText = "Za zgodność z oryginałem";

        return result;
      }
    }

    /// <summary>
    /// Assigned only by SetElementFormatting and null until then, so anything that reads it must
    /// run after Execute has called that method.
    /// </summary>
    public SignatureElementFormatting Format { get; private set; }

    /// <summary>
    /// Passes the fixed element name "podpisy", the XML node and the shared builder to the base
    /// class. No output is written until Execute runs.
    /// </summary>
    public Podpisy(XElement element, LegalActBuilder builder)
      : base("podpisy", element, builder)
    {
    }

    /// <summary>
    /// Returns this instance on every path, including a null Element, where nothing is written. The
    /// checks run in a fixed order: magic mode first, then the embedded Word table, then hidden
    /// signatures, and only then the chosen layout, the keep-with-next pass and the legislator-only
    /// certifying body.
    /// </summary>
    public override DocumentElement Execute()
    {
      if(Element.IsNotNull())
      {
        // This branch returns before HasOthersElements and Format are set, so
        // ExecuteMagicSignatures must not depend on either of them.
        if(Builder.IsMagicApplyFormatingMode)
        {
            ExecuteMagicSignatures();
            return this;
        }
        
        // One child with any of the three names is enough; how many there are does not matter.
        if(Element.VELVENEX_HasElement("w-porozumieniu") || Element.VELVENEX_HasElement("kontrasygnata") || Element.VELVENEX_HasElement("zgodnosc-z-oryginalem"))
        {
          HasOthersElements = true;
        }

        //Podpisy zawsze zapisujemy na samym końcu
        Builder.MoveToDocumentEnd();

        // The attribute text is compared with the string InTableAttribute gives for true. When a
        // "tabela-word" child exists, ExecuteElement renders it and nothing else is written. If
        // that child is absent, the normal layouts below run instead.
        if(Element.Attribute("w-tabeli").Value() == InTableAttribute.GetValue(BooleanValues.True))
        {
          XElement tabela = Element.GetChildElement("tabela-word");
          if(tabela.IsNotNull())
          {
            ExecuteElement(tabela);
            return this;
          }
        }
        
        // Loads Format here; every step below reads it.
        SetElementFormatting();

        // Hidden signatures are skipped only outside legislator formatting mode, because that mode
        // always goes on to the stamp layout.
        if (Format.HideSignatures && !Builder.IsLegislatorApplyFormatingMode)
        {
          return this;
        }

        if(Builder.IsLegislatorApplyFormatingMode)
        {
          InsertStampSignatures();
        }
        else
        {
          // A VisualType not listed in this switch writes no signatures, but the keep-with-next
          // pass and the certifying body below still run.
          switch(Format.VisualType)
          {
            case SignatureVisualType.INITIALS_GROUPED_IN_2_COLUMNS: InsertInitialsSignatures(); break;
            case SignatureVisualType.SHOW_ALL_SIGNATURES: InsertStampSignatures(); break;
            case SignatureVisualType.ONLY_SIGNATURE_TEXT: InsertSimpleSignatures(); break;
            case SignatureVisualType.ONLY_SIGNATURE_TEXT_IN_SINGLE_LINE: InsertSimpleSingleLineSignatures(); break;
          }
        }

        // Marks the paragraphs just before the last table in the current story as keep-with-next,
        // so they stay on a page with that table. Any exception is caught and ignored, so this
        // step cannot stop the certifying body from being written.
        try
        {
            if(Builder.CurrentStory.Tables.Count > 0)
            {
                Table tableX = Builder.CurrentStory.Tables[Builder.CurrentStory.Tables.Count - 1];
                if(tableX.IsNotNull())
                {
                    // Starts the backward walk at the node just before the table;
                    // keepWithNextBeforeTable decides how far it goes.
                    keepWithNextBeforeTable(tableX.PreviousSibling);
                }
            }
        }
        catch { }

        //organ poświadczający
        if (Builder.IsLegislator)
        {
          // The certifying-body child is rendered only for legislator builds, after the signatures
          // and the keep-with-next pass.
          XElement organPoswiadczajacy = Element.GetChildElement("organ-poswiadczajacy");
          if(organPoswiadczajacy.IsNotNull())
          {
            ExecuteElement(organPoswiadczajacy);
          }
        }
      }

      return this;
    }

    /// <summary>
    /// Wraps each child in tagged rich-text content controls. A single child goes straight into the
    /// section body. With several children, the method builds a borderless table of N rows and 2
    /// columns, where N is the larger of the left and right counts. For example, 3 left and 1 right
    /// children give 3 rows, and rows 2 and 3 keep the empty right cells that InsertCell created.
    /// In the multi-child case, a child whose "wyrownanie" is neither the left nor the right value
    /// is not placed at all.
    /// </summary>
    void ExecuteMagicSignatures()
    {
        // Count() counts child elements of any name. So exactly one child of any kind takes the
        // single path, whatever its alignment.
        if(Element.Elements().Count() == 1) //single
        {
            // Appends the block to the current section body, then moves the builder to the end so
            // that later output follows it.
            InsertMagicSignature(Element.Elements().FirstOrDefault(), 1, Builder.CurrentSection.Body);
            Builder.MoveToDocumentEnd();
            return;
        }

        //multi

        XElement[] leftSignatures = Element.Elements().Where((x) => x.Attribute("wyrownanie").Value() == HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left)).ToArray();
        Int32 leftCount = leftSignatures.Length;
        XElement[] rightSignatures = Element.Elements().Where((x) => x.Attribute("wyrownanie").Value() == HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Right)).ToArray();
        Int32 rightCount = rightSignatures.Length;

        Int32 count = 0;

        // count is the larger of leftCount and rightCount. When neither side has any children, the
        // loop adds no rows.
        if(leftCount > rightCount)
        {
            count = leftCount;
        }
        else
        {
            count = rightCount;
        }

        //Nx2 table
        Table htmlTable = Builder.StartTable();

        for(Int32 s = 0; s < count; s++)
        {
            Cell cellLeft = Builder.InsertCell();
            // Each cell asks for 50% of the table width, so the two columns split the width
            // evenly.
            cellLeft.CellFormat.PreferredWidth = PreferredWidth.FromPercent(50); ;

            if(s < leftCount)
            {
                // Only a cell that receives a signature loses the empty paragraph InsertCell gave
                // it; cells without a signature keep that paragraph.
                cellLeft.RemoveAllChildren();
                // Both cells of a row get the number s + 1, so the left and right blocks in row 1
                // both carry tags that start with "1_".
                InsertMagicSignature(leftSignatures[s], s + 1, cellLeft);
            }

            Cell cellRight = Builder.InsertCell();
            cellRight.CellFormat.PreferredWidth = PreferredWidth.FromPercent(50);

            if(s < rightCount)
            {
                cellRight.RemoveAllChildren();
                InsertMagicSignature(rightSignatures[s], s + 1, cellRight);
            }

            Builder.EndRow();
        }

        // Removes the table borders so that only the signature text is visible.
        htmlTable.ClearBorders();

        Builder.EndTable();
    }

    /// <summary>
    /// Builds a block-level rich-text content control with two centred paragraphs. The first holds
    /// the "funkcja" attribute in its own inline control. The second holds "imie", a space and
    /// "nazwisko", each name in its own inline control. Each tag is the number followed by a fixed
    /// suffix; for example, number 2 gives "2_attr_field_podpis_imie_user". All controls are left
    /// unlocked and show no placeholder text. In a Body, the paragraphs get a 92.3 mm left indent
    /// and the builder then moves to the document end; inside a table cell, neither happens.
    /// </summary>
    void InsertMagicSignature(XElement e, Int32 number, CompositeNode parent)
    {
        StructuredDocumentTag rootSdt = new StructuredDocumentTag(Builder.Document, SdtType.RichText, MarkupLevel.Block);
        rootSdt.Tag = number.ToString() + "_attr_field_podpis_user";
        rootSdt.Title = "Podpis";
        rootSdt.IsShowingPlaceholderText = false;
        rootSdt.LockContents = false;
        // Clears whatever the new content control starts with, so it holds only the paragraphs
        // appended below.
        rootSdt.RemoveAllChildren();

        Paragraph p1 = new Paragraph(Builder.Document);
        if(parent is Body)
        {
            // MillimeterToPoint turns 92.3 mm into about 261.6 points; this indent applies only to
            // a block placed straight in the body.
            p1.ParagraphFormat.LeftIndent = ConvertUtil.MillimeterToPoint(92.3);
        }
        p1.ParagraphFormat.Alignment = ParagraphAlignment.Center;
        p1.ParagraphFormat.SpaceBefore = 24;
        p1.ParagraphFormat.SpaceAfter = 12;

        Run funcR = new Run(Builder.Document, e.Attribute("funkcja").Value());

        StructuredDocumentTag sdtFunc = new StructuredDocumentTag(Builder.Document, SdtType.RichText, MarkupLevel.Inline);
        sdtFunc.Tag = number.ToString() + "_attr_field_podpis_funkcja_user";
        sdtFunc.Title = "Pełniona funkcja";
        sdtFunc.IsShowingPlaceholderText = false;
        sdtFunc.LockContents = false;
        sdtFunc.RemoveAllChildren();
        sdtFunc.AppendChild(funcR);

        p1.AppendChild(sdtFunc);

        rootSdt.AppendChild(p1);

        Paragraph p2 = new Paragraph(Builder.Document);
        if(parent is Body)
        {
            p2.ParagraphFormat.LeftIndent = ConvertUtil.MillimeterToPoint(92.3);
        }
        p2.ParagraphFormat.Alignment = ParagraphAlignment.Center;
        p2.ParagraphFormat.SpaceBefore = 9;
        p2.ParagraphFormat.SpaceAfter = 12;

        Run istR = new Run(Builder.Document, e.Attribute("imie").Value());
        // The space between first and last name sits outside both inline controls, so editing
        // either name in its control leaves the space in place.
        Run spaceR = new Run(Builder.Document, " ");
        Run nazwR = new Run(Builder.Document, e.Attribute("nazwisko").Value());

        StructuredDocumentTag sdt1 = new StructuredDocumentTag(Builder.Document, SdtType.RichText, MarkupLevel.Inline);
        sdt1.Tag = number.ToString() + "_attr_field_podpis_imie_user";
        sdt1.Title = "Imię";
        sdt1.IsShowingPlaceholderText = false;
        sdt1.LockContents = false;
        sdt1.RemoveAllChildren();
        sdt1.AppendChild(istR);

        StructuredDocumentTag sdt2 = new StructuredDocumentTag(Builder.Document, SdtType.RichText, MarkupLevel.Inline);
        sdt2.Tag = number.ToString() + "_attr_field_podpis_nazwisko_user";
        sdt2.Title = "Nazwisko";
        sdt2.IsShowingPlaceholderText = false;
        sdt2.LockContents = false;
        sdt2.RemoveAllChildren();
        sdt2.AppendChild(nazwR);

        p2.AppendChild(sdt1);
        p2.AppendChild(spaceR);
        p2.AppendChild(sdt2);

        rootSdt.AppendChild(p2);

        // The finished block is appended as the last child of parent, after anything the caller
        // already put there.
        parent.AppendChild(rootSdt);

        if(parent is Body)
        {
            Builder.MoveToDocumentEnd();
        }
    }

    /// <summary>
    /// Walks backwards from the node before a table and sets KeepWithNext on each paragraph it
    /// visits. The walk continues only while the visited paragraph's trimmed text is empty. It
    /// stops after the first paragraph with text, after a blank paragraph whose first child is a
    /// Shape, or at any node that is not a Paragraph. For example, with [text, empty, empty, table]
    /// all three paragraphs get KeepWithNext, and the text paragraph ends the walk.
    /// </summary>
    void keepWithNextBeforeTable(Node node)
    {
        if(node.IsNotNull() && node.NodeType == NodeType.Paragraph)
        {
            Paragraph p = node as Paragraph;
            p.ParagraphFormat.KeepWithNext = true;

            String txt = p.GetText();
            if(txt.Trim().IsNullOrEmpty())
            {
                if(p.FirstChild is Shape)
                {
                    return;
                }

                keepWithNextBeforeTable(p.PreviousSibling);
            }
        }
    }

    //INITIALS

    private void InsertInitialsSignatures()
    {
      // Initials layout; nothing is written when the element has no child elements. An HTML table
      // with $LEWA$ and $PRAWA$ cells is inserted at the document end, plus $INNE-LEWA$ and
      // $INNE-PRAWA$ cells when HasOthersElements is set. Each placeholder cell is looked up with
      // FindCellByValue, emptied and refilled by the overload below. SetOneColumn runs before the
      // table and SetTextColumns after it.
      if(Element.HasElements)
      {
        //Podpisy zawsze zapisujemy na samym końcu
        Builder.MoveToDocumentEnd();

        // The result is passed on to SignatureKeepTogether. When KeepWithNext is on, that method
        // skips its extra paragraph break if this call changed the columns.
        Boolean columnsChanged = SetOneColumn(true);

        String htmlTable = String.Empty;

        if(HasOthersElements)
        {
          htmlTable = @"<table style='font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt; font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$PRAWA$</td>
</tr>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$INNE-LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$INNE-PRAWA$</td>
</tr>
</table>";
        }
        else
        {
          htmlTable = @"<table style='font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt; font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$PRAWA$</td>
</tr>
</table>";
        }

        // The templates use single quotes inside the verbatim string; this line turns them into
        // double quotes before the font placeholders are filled. For example, a FontSize of 12
        // gives "font-size: 12pt".
        htmlTable = htmlTable.Replace(@"'", @"""");
        htmlTable = htmlTable.Replace("$FONT_FAMILY$", Builder.Options.LegalActFormatting.FontFamily);
        htmlTable = htmlTable.Replace("$FONT_SIZE$", Builder.Options.LegalActFormatting.FontSize.ToString());

        // Runs before InsertHtml, so its paragraph break, space and keep-with-next formatting
        // apply to the text in front of the table.
        SignatureKeepTogether(columnsChanged);

        Builder.InsertHtml(htmlTable);

        // The table InsertHtml just created is taken as the last entry in the story's table list.
        Table table = Builder.CurrentStory.Tables[(Builder.CurrentStory.Tables.Count - 1)];

        if(table.IsNotNull())
        {
          Cell cellLeft = DocumentElement.FindCellByValue("$LEWA$", table);

          if(cellLeft.IsNotNull())
          {
            // The builder moves into the cell before the paragraph is emptied. The overload below
            // then writes its first entry into this paragraph through Builder.CurrentParagraph.
            Builder.MoveTo(cellLeft.FirstParagraph);
            cellLeft.FirstParagraph.RemoveAllChildren();
            cellLeft.FirstParagraph.ParagraphFormat.KeepTogether = true;
            cellLeft.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;

            InsertInitialsSignatures("do-lewej", "podpis");

            // LegislativeBodyOrientation is compared as an Int32 with the enum value. If it is
            // neither LEFT nor RIGHT, this layout writes no legislative-body list.
            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.LEFT)
            {
              InsertVelvenexLegislativeBodyList();
            }
          }

          Cell cellRight = DocumentElement.FindCellByValue("$PRAWA$", table);

          if(cellRight.IsNotNull())
          {
            Builder.MoveTo(cellRight.FirstParagraph);
            cellRight.FirstParagraph.RemoveAllChildren();
            cellRight.FirstParagraph.ParagraphFormat.KeepTogether = true;
            cellRight.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;

            // The right cell first takes the "do-prawej" children, then the children whose
            // "wyrownanie" value is String.Empty. Each call starts with firstPara true, so the
            // first entry of the second call goes into the builder's current paragraph instead of
            // a new one.
            InsertInitialsSignatures("do-prawej", "podpis");
            InsertInitialsSignatures(String.Empty, "podpis");

            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.RIGHT)
            {
              InsertVelvenexLegislativeBodyList();
            }

          }

          // The second row holds only "kontrasygnata", "w-porozumieniu" and
          // "zgodnosc-z-oryginalem" children, split by the same left and right values. Children
          // whose alignment value is empty are not placed in this row.
          if(HasOthersElements)
          {
            Cell cellOtherLeft = DocumentElement.FindCellByValue("$INNE-LEWA$", table);

            if(cellOtherLeft.IsNotNull())
            {
              Builder.MoveTo(cellOtherLeft.FirstParagraph);
              cellOtherLeft.FirstParagraph.RemoveAllChildren();
              cellOtherLeft.FirstParagraph.ParagraphFormat.KeepTogether = true;
              cellOtherLeft.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;

              InsertInitialsSignatures("do-lewej", "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }

            Cell cellOtherRight = DocumentElement.FindCellByValue("$INNE-PRAWA$", table);

            if(cellOtherRight.IsNotNull())
            {
              Builder.MoveTo(cellOtherRight.FirstParagraph);
              cellOtherRight.FirstParagraph.RemoveAllChildren();
              cellOtherRight.FirstParagraph.ParagraphFormat.KeepTogether = true;
              cellOtherRight.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;

              InsertInitialsSignatures("do-prawej", "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }
          }
        }

        // SetTextColumns runs with the builder back at the document end, outside the table.
        Builder.MoveToDocumentEnd();

        SetTextColumns();
      }
    }

    /// <summary>
    /// For each child whose "wyrownanie" equals align and whose local name passes the
    /// ContainsInTable test against elementNames, writes a centred entry. The first entry goes into
    /// the current paragraph; each later one gets a new paragraph. Order: dot line, heading for the
    /// three special names, authority line, function, then title and names in one run. Text goes in
    /// as Runs on the paragraph, while line breaks are written at the builder cursor. So the two
    /// interleave in order only while that cursor sits at the end of the paragraph.
    /// </summary>
    private void InsertInitialsSignatures(String align, params String[] elementNames)
    {
      IEnumerable<XElement> signatures = Element.Elements().Where(xe => xe.Attribute("wyrownanie").Value() == align);

      Boolean firstPara = true;

      foreach(XElement element in signatures)
      {
        if(element.Name.LocalName.ContainsInTable(true, elementNames))
        {
          // firstPara makes the first match reuse the paragraph the caller emptied in the cell.
          // Every later match gets a new paragraph from InsertParagraph.
          Paragraph paragraph = firstPara ? Builder.CurrentParagraph : Builder.InsertParagraph();
          // The bookmark is inserted at the builder cursor right after the paragraph is chosen, so
          // it belongs to this entry.
          InsertBookmark(this.GetElementId(element), element.Name.LocalName);
          ParagraphFormat pf = paragraph.ParagraphFormat;
          pf.KeepTogether = true;
          pf.KeepWithNext = Format.KeepWithNext;
          pf.LeftIndent = Format.LeftIndent.CentimetersToPoints();
          pf.RightIndent = Format.RightIndent.CentimetersToPoints();
          pf.Alignment = ParagraphAlignment.Center;
          pf.SpaceBefore = Format.SpaceBefore;
          pf.SpaceAfter = Format.SpaceAfter;
          pf.FirstLineIndent = 0;

          // PadLeft on an empty string gives exactly DotCount dots, for example 40 with the
          // defaults. A DotCount of 0 gives an empty run.
          paragraph.Runs.Add(new Run(Builder.Document, String.Empty.PadLeft(Format.DotCount, '.')));

          Builder.InsertBreak(BreakType.LineBreak);

          Boolean signatureItemsAvailable = true;

          // Each of the three special names adds its heading text, then a line break. When the
          // Format text is null or empty, a fixed default is used instead.
          if(element.Name.LocalName == "w-porozumieniu")
          {

            Run porozumienieRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.InAgreementText) ? "W porozumieniu:" : Format.InAgreementText) );
            porozumienieRun.Font.Italic = Format.InAgreementIsItalic;
            porozumienieRun.Font.Bold = Format.InAgreementIsBold;
            paragraph.Runs.Add(porozumienieRun);

            Builder.InsertBreak(BreakType.LineBreak);

            signatureItemsAvailable = false;
          }

          if(element.Name.LocalName == "zgodnosc-z-oryginalem")
          {
            Run zgodnoscRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.ProofOfApprovalText) ? "Za zgodność z oryginałem:" : Format.ProofOfApprovalText) );
            zgodnoscRun.Font.Italic = Format.ProofOfApprovalIsItalic;
            zgodnoscRun.Font.Bold = Format.ProofOfApprovalIsBold;
            paragraph.Runs.Add(zgodnoscRun);

            Builder.InsertBreak(BreakType.LineBreak);

            signatureItemsAvailable = false;
          }

          if(element.Name.LocalName == "kontrasygnata")
          {
            Run kontrasygnataRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.CounterSignatureText) ? "Kontrasygnata" : Format.CounterSignatureText));
            kontrasygnataRun.Font.Italic = Format.CounterSignatureIsItalic;
            kontrasygnataRun.Font.Bold = Format.CounterSignatureIsBold;
            paragraph.Runs.Add(kontrasygnataRun);

            Builder.InsertBreak(BreakType.LineBreak);

            signatureItemsAvailable = false;
          }

          // Z UPOWAŻNIENIA
          if(element.Attribute("rodzaj-upowaznienia").Value() == "upowaznienie" && element.Attribute("z-upowaznienia").Value() != String.Empty)
          {
            // Written only when "rodzaj-upowaznienia" is "upowaznienie" and "z-upowaznienia" is
            // non-empty. With the defaults, the run is "z up.", a non-breaking space and the
            // trimmed "z-upowaznienia" value.
            Run run = new Run(Builder.Document);
            run.Font.Bold = Format.UnderTheAuthorityOfIsBold;
            run.Text = Format.UnderTheAuthorityOf + "\u00A0" + element.Attribute("z-upowaznienia").Value().Trim(); // z up.
            paragraph.Runs.Add(run);

            Builder.InsertBreak(BreakType.LineBreak);
          }

          // Zastępstwo
          if(element.Attribute("rodzaj-upowaznienia").Value() == "zastepstwo" && element.Attribute("z-upowaznienia").Value() != String.Empty)
          {
            // The "zastepstwo" case uses InsteadOf ("wz." by default), with the same bold flag as
            // the authority line.
            Run run = new Run(Builder.Document);
            run.Font.Bold = Format.UnderTheAuthorityOfIsBold;
            run.Text = Format.InsteadOf + "\u00A0" + element.Attribute("z-upowaznienia").Value().Trim();
            paragraph.Runs.Add(run);

            Builder.InsertBreak(BreakType.LineBreak);
          }

          // The function is bold only when SignatureFunctionBold is set and legislator formatting
          // mode is off. A true result means a function was written, and one more line break
          // follows it.
          if(insertSignatureFunction(element, paragraph, signatureItemsAvailable, Format.SignatureFunctionBold && (Builder.IsLegislatorApplyFormatingMode == false), 1))
          {
            Builder.InsertBreak(BreakType.LineBreak);
          }

          // fullName joins the parts with non-breaking spaces; title and last name are trimmed.
          // For example, tytul "dr", imie "abc" and nazwisko "Def" give "dr abc Def". With
          // FirstnameInitialsOnly they give "dr A. Def", because only the first character is kept
          // and upper-cased.
          String fullName = String.Empty;

          if(element.Attribute("tytul").Value() != String.Empty)
          {
            fullName += element.Attribute("tytul").Value().Trim() + "\u00A0";
          }

          if(element.Attribute("imie").Value() != String.Empty)
          {
            if(Format.FirstnameInitialsOnly)
            {
              fullName += element.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
            }
            else
            {
              fullName += element.Attribute("imie").Value() + "\u00A0";
            }
          }

          if(element.Attribute("nazwisko").Value() != String.Empty)
          {
            fullName += element.Attribute("nazwisko").Value().Trim();
          }

          if(!String.IsNullOrEmpty(fullName))
          {
            paragraph.Runs.Add(new Run(Builder.Document, fullName));
          }

          firstPara = false;
        }
      }
    }

    /// <summary>
    /// Simple layout, with no table. Each "podpis", "kontrasygnata", "w-porozumieniu" or
    /// "zgodnosc-z-oryginalem" child is written in document order as a function paragraph followed
    /// by a name paragraph. Children with other names are ignored. The legislative-body lists
    /// follow once all children are done.
    /// </summary>
    private void InsertSimpleSignatures()
    {
      foreach (XElement element in Element.Elements())
      {
        if (element.Name.LocalName == "podpis" ||
            element.Name.LocalName == "kontrasygnata" ||
            element.Name.LocalName == "w-porozumieniu" ||
            element.Name.LocalName == "zgodnosc-z-oryginalem")
        {
          // A child with an "akapit" child is rendered only through ExecuteElement, for every one
          // of its child elements, not only the "akapit" ones. No function or name is written for
          // it.
          if (element.HasElement("akapit"))
          {
            foreach (var akapit in element.Elements())
            {
              ExecuteElement(akapit);
            }
            continue;
          }

          if (element.Attribute("funkcja").Value() != String.Empty)
          {
            String functionName = element.Attribute("funkcja").Value().Trim();

            // With AddComaSeparatorInSimpleSignature set, a colon is appended unless one is
            // already there. For example, "Role" becomes "Role:" and "Role:" stays as it is.
            if(Format.AddComaSeparatorInSimpleSignature == true && functionName.EndsWith(":") == false)
              functionName += ":";

            // The function paragraph and its bookmark exist only when "funkcja" is non-empty. A
            // child without one goes straight to the name paragraph.
            Paragraph paragraph = Builder.InsertParagraph();
            InsertBookmark(this.GetElementId(element), element.Name.LocalName);
            paragraph.ParagraphFormat.KeepTogether = true;
            paragraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            paragraph.ParagraphFormat.SpaceBefore = 14;
            paragraph.ParagraphFormat.SpaceAfter = 0;
            paragraph.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.FirstLineIndent = 0;
            paragraph.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.LineSpacing = 12;

            if(element.Name.LocalName == "podpis")
            {
              // Only "podpis" children depend on the page columns: left with more than one column,
              // right otherwise. The other three names are always left-aligned here.
              if(Builder.Options.PageSetup.Columns > 1)
              {
                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
              }
              else
              {
                paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
              }
            }
            else
            {
              paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            }

            if(element.Name.LocalName == "w-porozumieniu")
            {
              Run porozumienieRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.InAgreementText) ? "W porozumieniu:" : Format.InAgreementText));
              porozumienieRun.Font.Italic = Format.InAgreementIsItalic;
              porozumienieRun.Font.Bold = Format.InAgreementIsBold;
              paragraph.Runs.Add(porozumienieRun);

              Builder.InsertBreak(BreakType.LineBreak);
            }

            if(element.Name.LocalName == "zgodnosc-z-oryginalem")
            {
              Run zgodnoscRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.ProofOfApprovalText) ? "Za zgodność z oryginałem:" : Format.ProofOfApprovalText));
              zgodnoscRun.Font.Italic = Format.ProofOfApprovalIsItalic;
              zgodnoscRun.Font.Bold = Format.ProofOfApprovalIsBold;
              paragraph.Runs.Add(zgodnoscRun);

              Builder.InsertBreak(BreakType.LineBreak);
            }
            // For "w-porozumieniu" and "zgodnosc-z-oryginalem", the heading run and a line break
            // come before the function run in the same paragraph.
            Run run = new Run(Builder.Document, functionName);
            run.Font.Bold = Format.SignatureFunctionBold;
            paragraph.Runs.Add(run);
          }

          // Unlike the stamp and initials layouts, this name has no title, and the first name is
          // trimmed before use.
          String fullName = String.Empty;

          if(element.Attribute("imie").Value() != String.Empty)
          {
            if(Format.FirstnameInitialsOnly)
            {
              fullName = element.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
            }
            else
            {
              fullName = element.Attribute("imie").Value().Trim() + "\u00A0";
            }
          }

          if(element.Attribute("nazwisko").Value() != String.Empty)
          {
            fullName += element.Attribute("nazwisko").Value().Trim();
          }

          if(!String.IsNullOrEmpty(fullName))
          {
            // KeepWithNext and KeepTogether are set on the builder's paragraph formatting before
            // InsertParagraph, and again on the returned paragraph below.
            Builder.ParagraphFormat.KeepWithNext = true;
            Builder.ParagraphFormat.KeepTogether = true;

            Paragraph paragraph = Builder.InsertParagraph();
            paragraph.ParagraphFormat.KeepTogether = true;
            paragraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            paragraph.ParagraphFormat.SpaceBefore = 0;
            paragraph.ParagraphFormat.SpaceAfter = 14;
            paragraph.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.LineSpacing = 12;

            if(element.Name.LocalName == "podpis")
            {
              // The name paragraph ignores page columns: "podpis" is always right-aligned here,
              // even when its function paragraph above was left-aligned.
              paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;
            }
            else
            {
              paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            }

            paragraph.Runs.Add(new Run(Builder.Document, fullName));

            // Italic comes from FirstAndSurnameIsItalic; bold is the inverse of
            // FirstAndSurnameIsNotBold. Both are applied to the paragraph's first run.
            paragraph.Runs[0].Font.Italic = Format.FirstAndSurnameIsItalic;
            paragraph.Runs[0].Font.Bold = !Format.FirstAndSurnameIsNotBold;
          }

          // This bookmark is inserted for every child that reaches this point, including those
          // without "funkcja". Each such child therefore gets at least one.
          InsertBookmark(this.GetElementId(element), element.Name.LocalName);
        }
      }

      //organ
      InsertVelvenexLegislativeBodyList();
    }

    /// <summary>
    /// Single-line variant of the simple layout. Each matching child gets one paragraph holding the
    /// optional heading, the function and the name in that order, instead of separate function and
    /// name paragraphs. Children with "akapit" content are rendered through ExecuteElement as in
    /// the simple layout. The legislative-body lists follow.
    /// </summary>
    private void InsertSimpleSingleLineSignatures()
    {
      foreach(XElement element in Element.Elements())
      {
        if(element.Name.LocalName == "podpis" ||
            element.Name.LocalName == "kontrasygnata" ||
            element.Name.LocalName == "w-porozumieniu" ||
            element.Name.LocalName == "zgodnosc-z-oryginalem")
        {
          if(element.HasElement("akapit"))
          {
            foreach(var akapit in element.Elements())
            {
              ExecuteElement(akapit);
            }
            continue;
          }

          // The paragraph and bookmark are created before any check, so even a child with no
          // function and no name produces an empty paragraph.
          Paragraph paragraph = Builder.InsertParagraph();
          InsertBookmark(this.GetElementId(element), element.Name.LocalName);

          // Right alignment, spacing and indents are set only when "funkcja" is non-empty.
          // Otherwise the name goes into a paragraph with whatever formatting InsertParagraph gave
          // it.
          if(element.Attribute("funkcja").Value() != String.Empty)
          {
            String functionName = element.Attribute("funkcja").Value().Trim();

            // The separator here is ": " with a trailing space, because the name run follows on
            // the same line. For example, "Role" becomes "Role: ", while "Role:" gets no space and
            // the name follows it directly.
            if(Format.AddComaSeparatorInSimpleSignature == true && functionName.EndsWith(":") == false)
              functionName += ": ";

            paragraph.ParagraphFormat.KeepTogether = true;
            paragraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            paragraph.ParagraphFormat.SpaceBefore = 14;
            paragraph.ParagraphFormat.SpaceAfter = 0;
            paragraph.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.FirstLineIndent = 0;
            paragraph.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
            paragraph.ParagraphFormat.LineSpacing = 12;
            paragraph.ParagraphFormat.Alignment = ParagraphAlignment.Right;

            if(element.Name.LocalName == "w-porozumieniu")
            {
              // The default heading texts in this layout end with a space, unlike those of the
              // other layouts.
              Run porozumienieRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.InAgreementText) ? "W porozumieniu: " : Format.InAgreementText) );
              porozumienieRun.Font.Italic = Format.InAgreementIsItalic;
              porozumienieRun.Font.Bold = Format.InAgreementIsBold;
              paragraph.Runs.Add(porozumienieRun);

              Builder.InsertBreak(BreakType.LineBreak);
            }

            if(element.Name.LocalName == "zgodnosc-z-oryginalem")
            {
              Run zgodnoscRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.ProofOfApprovalText) ? "Za zgodność z oryginałem: " : Format.ProofOfApprovalText) );
              zgodnoscRun.Font.Italic = Format.ProofOfApprovalIsItalic;
              zgodnoscRun.Font.Bold = Format.ProofOfApprovalIsBold;
              paragraph.Runs.Add(zgodnoscRun);

              Builder.InsertBreak(BreakType.LineBreak);
            }

            Run run = new Run(Builder.Document, functionName);
            run.Font.Bold = Format.SignatureFunctionBold;
            paragraph.Runs.Add(run);
          }

          String fullName = String.Empty;

          if(element.Attribute("imie").Value() != String.Empty)
          {
            if(Format.FirstnameInitialsOnly)
            {
              fullName = element.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
            }
            else
            {
              fullName = element.Attribute("imie").Value().Trim() + "\u00A0";
            }

          }

          if(element.Attribute("nazwisko").Value() != String.Empty)
          {
            fullName += element.Attribute("nazwisko").Value().Trim();
          }

          if(!String.IsNullOrEmpty(fullName))
          {
            // The name run is appended straight after the function run in the same paragraph.
            Run fullNameRun = new Run(Builder.Document, fullName);
            fullNameRun.Font.Italic = Format.FirstAndSurnameIsItalic;
            fullNameRun.Font.Bold = !Format.FirstAndSurnameIsNotBold;
            paragraph.Runs.Add(fullNameRun);
          }

        }
      }

      InsertVelvenexLegislativeBodyList();
    }

    /// <summary>
    /// When signature has an "akapit" child, each "akapit" child is built as an Akapit element,
    /// executed and added as a child of this element. The method then returns true, so the caller
    /// skips the normal stamp output. Children with other names are ignored. With no "akapit"
    /// child, nothing is written and it returns false.
    /// </summary>
    private Boolean InsertStampSignaturesMagicParagraphs(XElement signature)
    {
      if(signature.HasElement("akapit"))
      {
        foreach(var akapit in signature.Elements())
        {
          if(akapit.Name.LocalName == "akapit")
          {
            var element = new VELVENEX.Export.DocumentElements.SectionUnits.Akapit(akapit, Builder);
            element.Execute();
            AddChild(element);
          }
        }
        return true;
      }
      return false;
    }

    //STAMPS
    private void InsertStampSignatures()
    {
      // Stamp layout; legislator formatting mode always uses it. One of three HTML templates is
      // inserted at the document end: two placeholder rows when HasOthersElements is set outside
      // legislator mode, one row of blank cells in legislator mode, otherwise one placeholder row.
      // Cells are then addressed by row and column index, filled by the overload below, and any
      // remaining $INNE-LEWA$ or $INNE-PRAWA$ text is cleared.
      if (Element.HasElements)
      {
        // KeepTogether is set on the paragraph the builder is in before it moves to the document
        // end.
        Builder.CurrentParagraph.ParagraphFormat.KeepTogether = true;

        //Podpisy zawsze zapisujemy na samym końcu
        Builder.MoveToDocumentEnd();

        Boolean columnsChanged = SetOneColumn(true);

        // Only outside legislator formatting mode, and only with exactly one child: if that child
        // has "akapit" content, that content is written in place of the whole table.
        if(!Builder.IsLegislatorApplyFormatingMode && Element.Elements().Count() == 1)
        {
          XElement signature = Element.Elements().FirstOrDefault();

          if(InsertStampSignaturesMagicParagraphs(signature))
          {
            return;
          }
        }

        String htmlTable = String.Empty;

        if(HasOthersElements && (Builder.IsLegislatorApplyFormatingMode == false))
        {
          htmlTable = @"<table style='font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt; font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$PRAWA$</td>
</tr>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$INNE-LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$INNE-PRAWA$</td>
</tr>
</table>";
        }
        else if(Builder.IsLegislatorApplyFormatingMode)
        {
          htmlTable = @"<table style='font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt; font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'> </td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'> </td>
</tr>
</table>";
        }
        else
        {
          htmlTable = @"<table style='font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt; font-weight: normal; border-collapse: collapse;'
cellpadding='0' cellspacing='0' width='100%'>
<tr>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$LEWA$</td>
 <td style='width: 50%; font-family: $FONT_FAMILY$; font-size: $FONT_SIZE$pt;' valign='top'>$PRAWA$</td>
</tr>
</table>";
        }

        if(htmlTable.IsNotNull())
        {
          htmlTable = htmlTable.Replace(@"'", @"""");
          htmlTable = htmlTable.Replace("$FONT_FAMILY$", Builder.Options.LegalActFormatting.FontFamily);
          htmlTable = htmlTable.Replace("$FONT_SIZE$", Builder.Options.LegalActFormatting.FontSize.ToString());
        }

        // JESLI NAJBLIZSZE DZIECKO PARENT BODY - DAC NEW PARAGRAPH
        if(!InsertNewParagraphWhenPreviousSiblingIsTable())
        {
            // When no paragraph was added for a preceding table, a legislator build whose current
            // paragraph has visible text gets a paragraph break at the document end. The table
            // then starts in a new paragraph instead of after that text.
            String textBrakParagrafu = Builder.CurrentParagraph.IsNotNull() ? Builder.CurrentParagraph.GetText() : String.Empty;
            if(Builder.IsLegislator && textBrakParagrafu.Trim().IsNotNullOrEmpty())
          {
            Builder.MoveToDocumentEnd();
            Builder.InsertBreak(BreakType.ParagraphBreak);
          }
        }

        // EscapeFromFootnote runs before SignatureKeepTogether and InsertHtml, so both of them act
        // on the builder position it leaves.
        EscapeFromFootnote();

        SignatureKeepTogether(columnsChanged);

        Table table = null;
        if(htmlTable.IsNotNull())
        {
          Builder.InsertHtml(htmlTable);

          table = Builder.CurrentStory.Tables[(Builder.CurrentStory.Tables.Count - 1)];
        }

        if(table.IsNotNull())
        {
          // Cells are taken by position (row 0, cells 0 and 1) rather than by placeholder text.
          // This also works for the legislator template, whose cells carry no placeholder.
          Cell cellLeft = table.Rows[0].Cells[0];

          if(cellLeft.IsNotNull())
          {
            Builder.MoveTo(cellLeft.FirstParagraph);
            // The LegalActFormatting font size and family are set on the builder, so the line
            // breaks, merge fields and Write calls in this cell use that font.
            Builder.Font.Size = Builder.Options.LegalActFormatting.FontSize;
            Builder.Font.Name = Builder.Options.LegalActFormatting.FontFamily;

            // In legislator formatting mode the cell is not emptied. There the overload finds or
            // clones a row to write into.
            if(!Builder.IsLegislatorApplyFormatingMode)
            {
                cellLeft.FirstParagraph.RemoveAllChildren();

                cellLeft.FirstParagraph.ParagraphFormat.KeepTogether = true;
                cellLeft.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            }

            InsertStampSignatures("do-lewej", table, "podpis");

            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.LEFT)
            {
              InsertVelvenexLegislativeBodyList();
            }
          }
          else if(Builder.IsLegislatorApplyFormatingMode)
          {
            InsertStampSignatures("do-lewej", table, "podpis");

            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.LEFT)
            {
              InsertVelvenexLegislativeBodyList();
            }
          }

          Cell cellRight = table.Rows[0].Cells[1];

          if(cellRight.IsNotNull())
          {
            Builder.MoveTo(cellRight.FirstParagraph);
            Builder.Font.Size = Builder.Options.LegalActFormatting.FontSize;
            Builder.Font.Name = Builder.Options.LegalActFormatting.FontFamily;

            if(!Builder.IsLegislatorApplyFormatingMode)
            {
                cellRight.FirstParagraph.RemoveAllChildren();

                cellRight.FirstParagraph.ParagraphFormat.KeepTogether = true;
                cellRight.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            }

            // As in the initials layout, the right side first takes "do-prawej" children and then
            // those whose "wyrownanie" is String.Empty, with firstPara restarting for the second
            // call.
            InsertStampSignatures("do-prawej", table, "podpis");
            InsertStampSignatures(String.Empty, table, "podpis");

            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.RIGHT)
            {
              InsertVelvenexLegislativeBodyList();
            }

          }
          else if(Builder.IsLegislatorApplyFormatingMode)
          {
            InsertStampSignatures("do-prawej", table, "podpis");
            InsertStampSignatures(String.Empty, table, "podpis");

            if(Format.LegislativeBodyOrientation == (Int32) LegislativeBodyOrientation.RIGHT)
            {
              InsertVelvenexLegislativeBodyList();
            }
          }

          if(HasOthersElements)
          {
            // The other-elements row is the table's last row. In legislator mode the template has
            // one row, so this is row 0 or a row the overload has cloned in.
            Int32 lastRowIndex = table.Rows.Count - 1;

            Cell cellOtherLeft = table.Rows[lastRowIndex].Cells[0];

            if(cellOtherLeft.IsNotNull())
            {
              Builder.MoveTo(cellOtherLeft.FirstParagraph);
              Builder.Font.Size = Builder.Options.LegalActFormatting.FontSize;
              Builder.Font.Name = Builder.Options.LegalActFormatting.FontFamily;

              if(!Builder.IsLegislatorApplyFormatingMode)
              {
                cellOtherLeft.FirstParagraph.RemoveAllChildren();

                cellOtherLeft.FirstParagraph.ParagraphFormat.KeepTogether = true;
                cellOtherLeft.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
              }

              InsertStampSignatures("do-lewej", table, "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }
            else if(Builder.IsLegislatorApplyFormatingMode)
            {
              InsertStampSignatures("do-lewej", table, "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }

            Cell cellOtherRight = table.Rows[lastRowIndex].Cells[1];

            if(cellOtherRight.IsNotNull())
            {
              Builder.MoveTo(cellOtherRight.FirstParagraph);
              Builder.Font.Size = Builder.Options.LegalActFormatting.FontSize;
              Builder.Font.Name = Builder.Options.LegalActFormatting.FontFamily;

              if(!Builder.IsLegislatorApplyFormatingMode)
              {
                cellOtherRight.FirstParagraph.RemoveAllChildren();

                cellOtherRight.FirstParagraph.ParagraphFormat.KeepTogether = true;
                cellOtherRight.FirstParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
              }

              InsertStampSignatures("do-prawej", table, "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }
            else if(Builder.IsLegislatorApplyFormatingMode)
            {
              InsertStampSignatures("do-prawej", table, "kontrasygnata", "w-porozumieniu", "zgodnosc-z-oryginalem");
            }
          }

          // The table is removed when GetText returns an empty string.
          String tekst = table.GetText();
          if(String.IsNullOrEmpty(tekst) || tekst == "")
          {
            table.Remove();
          }

          // Empties any first paragraph whose trimmed text still contains $INNE-LEWA$ or
          // $INNE-PRAWA$, so that placeholder text does not reach the output.
          foreach(Row row in table.Rows)
          {
              foreach(Cell cell in row.Cells)
              {
                  var para = cell.FirstParagraph;
                  if(para.IsNotNull())
                  {
                      if(para.GetText().Trim().Contains("$INNE-LEWA$") || para.GetText().Trim().Contains("$INNE-PRAWA$"))
                      {
                          para.RemoveAllChildren();
                      }
                  }
              }
          }
        }

        Builder.MoveToDocumentEnd();

        SetTextColumns();
      }
    }

    /// <summary>
    /// Non-legislator builds get both list kinds: "lista" children through InsertList, then
    /// "organ-poswiadczajacy" children through InsertList2. Legislator builds get only InsertList,
    /// and only in legislator formatting mode, where it converts "lista" into certifying-body
    /// elements. Other legislator builds get nothing here.
    /// </summary>
    private void InsertVelvenexLegislativeBodyList()
    {
      if(!Builder.IsLegislator)
      {
        InsertList();
        InsertList2();
        return;
      }

      if(Builder.IsLegislatorApplyFormatingMode)
      {
        InsertList();
        return;
      }
    }

    /// <summary>
    /// Prepares the builder in front of a signature table. With Format.KeepWithNext set, it adds a
    /// paragraph break unless the columns were just changed or legislator formatting mode is on. It
    /// then writes a space, resets the formatting and sets KeepWithNext on the builder's paragraph
    /// formatting. Without KeepWithNext, it only resets the formatting.
    /// </summary>
    private void SignatureKeepTogether(Boolean columnsChanged)
    {
      if(Format.KeepWithNext)
      {
        if(!columnsChanged && !Builder.IsLegislatorApplyFormatingMode)
        {
          Builder.InsertBreak(BreakType.ParagraphBreak);
        }

        Builder.WriteSpace(true);

        ResetFormatting();
        Builder.ParagraphFormat.KeepWithNext = true;
      }
      else
      {
        ResetFormatting();
      }
    }

    /// <summary>
    /// Writes one centred stamp for each child whose "wyrownanie" equals align and whose name
    /// passes the ContainsInTable test against elementNames. Order: heading, authority lines,
    /// function, three line breaks, then the name. InsteadOfUnderFunction moves the authority lines
    /// below the name, and SignatureFunctionBottom moves the function there. In legislator
    /// formatting mode, the parts are merge fields written into a table cell; otherwise they are
    /// runs in the current or a new paragraph.
    /// </summary>
    private void InsertStampSignatures(String align, Table table, params String[] elementNames)
    {
      // Children whose "wyrownanie" differs from align are dropped before indexing. The index i
      // below counts every remaining child, matching or not, so merge field numbers can skip
      // values.
      IEnumerable<XElement> signatures = Element.Elements().Where(xe => xe.Attribute("wyrownanie").Value() == align);

      XElement[] allSigns = signatures.ToArray();

      Boolean funcIsBold = Format.SignatureFunctionBold && (Builder.IsLegislatorApplyFormatingMode == false);

      Boolean firstPara = true;

      for(Int32 i = 0; i < allSigns.Length; i++)
      {
        XElement element = allSigns[i];

        // For example, i = 2 gives "SIGNATURE_0_2_", so the last-name field is
        // "SIGNATURE_0_2_LASTNAME".
        String SIGNATURE = "SIGNATURE_0_" + i.ToString() + "_";

        if(element.Name.LocalName.ContainsInTable(true, elementNames))
        {
          Paragraph paragraph = null;

          // Legislator mode takes the first row whose first cell (for "do-lewej") or last cell
          // (for any other align) is non-null. If that cell has text after trimming and
          // RemoveEscapes, row 0 is cloned, appended and its end cells emptied, and the signature
          // goes into the clone. Otherwise it goes into that cell. On the blank template, the
          // first left signature therefore writes into row 0 and the second gets a cloned row.
          if(Builder.IsLegislatorApplyFormatingMode)
          {
            if(table.IsNotNull())
            {
              Cell cell = null;
              foreach(Row row in table.Rows)
              {
                //Note 
                // - row.FirstCell dla '<td></td>' zwraca <td> 
                // - row.FirstCell dla '<td align="right"></td><td align="left"></td>' zwraca pusty <td>
                // - row.FirstCell dla '<td align="right"></td><td align="left">coś</td>' zwraca <td align="right">

                Cell c = align == "do-lewej" ? row.FirstCell : row.LastCell;

                if(c.IsNotNull())
                {
                  //Note
                  // - GET TEXT zwraca tekst <td>, jak z ukośnikiem '/' to usuwa '\'
                  // - GET TEXT może zwrócić ukośnik '/'

                  String cellText = c.GetText().Trim().RemoveEscapes();

                  if(cellText.IsNotNullOrEmpty())
                  {
                    // Clone(true) copies row 0 with its content. Each end cell is therefore cut
                    // down to one emptied paragraph before anything is written into it.
                    Row newRow = table.Rows[0].Clone(true) as Row;
                    table.Rows.Add(newRow);

                    newRow.FirstCell.FirstParagraph.RemoveAllChildren();
                    while(newRow.FirstCell.Paragraphs.Count > 1)
                    {
                      newRow.FirstCell.Paragraphs[newRow.FirstCell.Paragraphs.Count - 1].Remove();
                    }

                    newRow.LastCell.FirstParagraph.RemoveAllChildren();
                    while(newRow.LastCell.Paragraphs.Count > 1)
                    {
                      newRow.LastCell.Paragraphs[newRow.LastCell.Paragraphs.Count - 1].Remove();
                    }

                    cell = align == "do-lewej" ? newRow.FirstCell : newRow.LastCell;

                    break;
                  }
                  else
                  {
                    cell = c;
                  }
                  break;
                }
              }

              if(cell.IsNotNull())
              {
                paragraph = cell.FirstParagraph;
                Builder.MoveTo(paragraph);
              }
            }
          }
          else
          {
            paragraph = firstPara ? Builder.CurrentParagraph : Builder.InsertParagraph();
          }

          // The bookmark is placed before the "akapit" check, so children rendered as Akapit
          // elements also get one.
          InsertBookmark(this.GetElementId(element), element.Name.LocalName);

          if(InsertStampSignaturesMagicParagraphs(element))
          {
            continue;
          }

          // Alignment, spacing and indents are set on the chosen paragraph itself. In legislator
          // mode, Builder was moved into that paragraph, so the merge fields written below land in
          // it too.
          ParagraphFormat pf = paragraph.ParagraphFormat;
          pf.KeepTogether = true;
          pf.KeepWithNext = Format.KeepWithNext;
          pf.FirstLineIndent = 0;
          pf.LeftIndent = Format.LeftIndent.CentimetersToPoints();
          pf.RightIndent = Format.RightIndent.CentimetersToPoints();
          pf.Alignment = ParagraphAlignment.Center;
          pf.SpaceBefore = Format.SpaceBefore;
          pf.SpaceAfter = Format.SpaceAfter;

          Boolean signatureItemsAvailable = true;

          if(element.Name.LocalName == "w-porozumieniu")
          {
            Boolean insert = true;

            // Consecutive "w-porozumieniu" children share one heading; only the first of a run
            // prints it. For the second child, signatureItemsAvailable stays true, so its function
            // still gets a leading line break.
            if(i > 0 && allSigns[i - 1].Name.LocalName == "w-porozumieniu")
            {
              insert = false;
            }

            if(insert)
            {
              String text = String.IsNullOrEmpty(Format.InAgreementText) ? "W porozumieniu:" : Format.InAgreementText;

              if(Builder.IsLegislatorApplyFormatingMode)
              {
                // In legislator mode the heading is a merge field ending in "SIGNATURETYPE",
                // carrying the text and the bold and italic flags. All three heading kinds use
                // that same suffix.
                Builder.InsertMergeField(SIGNATURE + "SIGNATURETYPE", text, Format.InAgreementIsBold, Format.InAgreementIsItalic);
                Builder.InsertBreak(BreakType.LineBreak);

                signatureItemsAvailable = false;
              }
              else
              {
                Run porozumienieRun = new Run(Builder.Document, (String.IsNullOrEmpty(Format.InAgreementText) ? "W porozumieniu:" : Format.InAgreementText));
                porozumienieRun.Font.Italic = Format.InAgreementIsItalic;
                porozumienieRun.Font.Bold = Format.InAgreementIsBold;
                paragraph.Runs.Add(porozumienieRun);

                Builder.InsertBreak(BreakType.LineBreak);

                signatureItemsAvailable = false;
              }
            }
          }

          if(element.Name.LocalName == "zgodnosc-z-oryginalem")
          {
            Boolean insert = true;

            // As with "w-porozumieniu", a heading is printed only when the previous aligned child
            // has a different name.
            if(i > 0 && allSigns[i - 1].Name.LocalName == "zgodnosc-z-oryginalem")
            {
              insert = false;
            }

            if(insert)
            {
              String text = (String.IsNullOrEmpty(Format.ProofOfApprovalText) ? "Za zgodność z oryginałem:" : Format.ProofOfApprovalText);

              if(Builder.IsLegislatorApplyFormatingMode)
              {
                Builder.InsertMergeField(SIGNATURE + "SIGNATURETYPE", text, Format.ProofOfApprovalIsBold, Format.ProofOfApprovalIsItalic);
                Builder.InsertBreak(BreakType.LineBreak);

                signatureItemsAvailable = false;
              }
              else
              {
                Run zgodnoscRun = new Run(Builder.Document, text);
                zgodnoscRun.Font.Italic = Format.ProofOfApprovalIsItalic;
                zgodnoscRun.Font.Bold = Format.ProofOfApprovalIsBold;
                paragraph.Runs.Add(zgodnoscRun);

                Builder.InsertBreak(BreakType.LineBreak);

                signatureItemsAvailable = false;
              }
            }
          }

          if(element.Name.LocalName == "kontrasygnata")
          {
            // Unlike the other two headings, "kontrasygnata" prints its heading for every such
            // child, including consecutive ones.
            String text = String.IsNullOrEmpty(Format.CounterSignatureText) ? "Kontrasygnata" : Format.CounterSignatureText;

            if(Builder.IsLegislatorApplyFormatingMode)
            {
              Builder.InsertMergeField(SIGNATURE + "SIGNATURETYPE", text, Format.CounterSignatureIsBold, Format.CounterSignatureIsItalic);
              Builder.InsertBreak(BreakType.LineBreak);

              signatureItemsAvailable = false;
            }
            else
            {
              Run kontrasygnataRun = new Run(Builder.Document, text);
              kontrasygnataRun.Font.Italic = Format.CounterSignatureIsItalic;
              kontrasygnataRun.Font.Bold = Format.CounterSignatureIsBold;
              paragraph.Runs.Add(kontrasygnataRun);

              Builder.InsertBreak(BreakType.LineBreak);

              signatureItemsAvailable = false;
            }
          }

          // The authority and substitution lines go above the function, unless
          // InsteadOfUnderFunction is set; in that case they follow the name after a line break.
          if(!Format.InsteadOfUnderFunction)
          {
            // Z UPOWAŻNIENIA
            InsertUnderTheAuthorityOf(element, SIGNATURE, paragraph);

            // Zastępstwo
            InsertInsteadOf(element, SIGNATURE, paragraph);
          }

          if(!Format.SignatureFunctionBottom)
          {
            // The leading break before the function is skipped for the first paragraph and after a
            // heading. When SignatureFunctionBottom is set, the function goes below the name
            // instead and always gets that break.
            insertSignatureFunction(element, paragraph, signatureItemsAvailable && (!firstPara), funcIsBold, i);
          }

          // These three line breaks are always written, even when nothing was written above them.
          Builder.InsertBreak(BreakType.LineBreak);
          Builder.InsertBreak(BreakType.LineBreak);
          Builder.InsertBreak(BreakType.LineBreak);

          String fullName = String.Empty;

          // In legislator mode, each name part is its own merge field followed by a non-breaking
          // space written through Builder; bold is the inverse of FirstAndSurnameIsNotBold.
          // Otherwise the parts collect in fullName and become a single run.
          if(element.Attribute("tytul").Value() != String.Empty)
          {
            if(Builder.IsLegislatorApplyFormatingMode)
            {
              Builder.InsertMergeField(SIGNATURE + "TITLE", element.Attribute("tytul").Value(), !Format.FirstAndSurnameIsNotBold, Format.FirstAndSurnameIsItalic);
              Builder.Write('\u00A0'.ToString());
            }
            else
            {
              fullName += element.Attribute("tytul").Value().Trim() + "\u00A0";
            }
          }

          if(element.Attribute("imie").Value() != String.Empty)
          {
            if(Builder.IsLegislatorApplyFormatingMode)
            {
              Builder.InsertMergeField(SIGNATURE + "FIRSTNAME", element.Attribute("imie").Value(), !Format.FirstAndSurnameIsNotBold, Format.FirstAndSurnameIsItalic);
              Builder.Write('\u00A0'.ToString());
            }
            else if(Format.FirstnameInitialsOnly)
            {
              fullName += element.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
            }
            else
            {
              fullName += element.Attribute("imie").Value() + "\u00A0";
            }
          }

          if(element.Attribute("nazwisko").Value() != String.Empty)
          {
            if(Builder.IsLegislatorApplyFormatingMode)
            {
              Builder.InsertMergeField(SIGNATURE + "LASTNAME", element.Attribute("nazwisko").Value(), !Format.FirstAndSurnameIsNotBold, Format.FirstAndSurnameIsItalic);
              Builder.Write('\u00A0'.ToString());
            }
            else
            {
              fullName += element.Attribute("nazwisko").Value().Trim();
            }
          }

          if(!String.IsNullOrEmpty(fullName))
          {
            Run fullNameRun = new Run(Builder.Document, fullName);
            fullNameRun.Font.Bold = !Format.FirstAndSurnameIsNotBold;
            fullNameRun.Font.Italic = Format.FirstAndSurnameIsItalic;
            paragraph.Runs.Add(fullNameRun);
          }

          if(Format.InsteadOfUnderFunction)
          {
            Builder.InsertBreak(BreakType.LineBreak);

            // Z UPOWAŻNIENIA
            InsertUnderTheAuthorityOf(element, SIGNATURE, paragraph);

            // Zastępstwo
            InsertInsteadOf(element, SIGNATURE, paragraph);
          }

          if(Format.SignatureFunctionBottom)
          {
            insertSignatureFunction(element, paragraph, true, funcIsBold, i);
          }
        }

        // firstPara turns false after the first child with this align, even if that child did not
        // pass the name test. A later match then gets a new paragraph.
        firstPara = false;
      }
    }

    /// <summary>
    /// Writes the substitution line only when "rodzaj-upowaznienia" is "zastepstwo" and
    /// "z-upowaznienia" is non-empty. In legislator mode it writes an "AUTHORITYTYPE" merge field
    /// holding InsteadOf, a non-breaking space and an "APPROVEDBY" field with the trimmed value.
    /// Otherwise it writes one run on p. A line break follows either way. Italic is always false,
    /// and bold follows UnderTheAuthorityOfIsBold.
    /// </summary>
    private void InsertInsteadOf(XElement signature, String SIGNATURE, Paragraph p)
    {
      if(signature.Attribute("rodzaj-upowaznienia").Value() == "zastepstwo" && signature.Attribute("z-upowaznienia").Value() != String.Empty)
      {
        if(Builder.IsLegislatorApplyFormatingMode)
        {
          Builder.InsertMergeField(SIGNATURE + "AUTHORITYTYPE", Format.InsteadOf, Format.UnderTheAuthorityOfIsBold, false);
          Builder.Write('\u00A0'.ToString());
          Builder.InsertMergeField(SIGNATURE + "APPROVEDBY", signature.Attribute("z-upowaznienia").Value().Trim(), Format.UnderTheAuthorityOfIsBold, false);
          Builder.InsertBreak(BreakType.LineBreak);
        }
        else
        {
          Run run = new Run(Builder.Document);
          run.Font.Bold = Format.UnderTheAuthorityOfIsBold;
          run.Text = Format.InsteadOf + "\u00A0" + signature.Attribute("z-upowaznienia").Value().Trim(); // zastępstwo
          p.Runs.Add(run);

          Builder.InsertBreak(BreakType.LineBreak);
        }

      }
    }

    /// <summary>
    /// Same structure as InsertInsteadOf, but for "upowaznienie" and using UnderTheAuthorityOf.
    /// "rodzaj-upowaznienia" has a single value, so a signature matches at most one of the two
    /// methods and gets at most one AUTHORITYTYPE and APPROVEDBY pair.
    /// </summary>
    private void InsertUnderTheAuthorityOf(XElement signature, String SIGNATURE, Paragraph p)
    {
      if(signature.Attribute("rodzaj-upowaznienia").Value() == "upowaznienie" && signature.Attribute("z-upowaznienia").Value() != String.Empty)
      {
        if(Builder.IsLegislatorApplyFormatingMode)
        {
          Builder.InsertMergeField(SIGNATURE + "AUTHORITYTYPE", Format.UnderTheAuthorityOf, Format.UnderTheAuthorityOfIsBold, false);
          Builder.Write('\u00A0'.ToString());
          Builder.InsertMergeField(SIGNATURE + "APPROVEDBY", signature.Attribute("z-upowaznienia").Value().Trim(), Format.UnderTheAuthorityOfIsBold, false);
          Builder.InsertBreak(BreakType.LineBreak);
        }
        else
        {
          Run run = new Run(Builder.Document);
          run.Font.Bold = Format.UnderTheAuthorityOfIsBold;
          run.Text = Format.UnderTheAuthorityOf + "\u00A0" + signature.Attribute("z-upowaznienia").Value().Trim(); // z up.
          p.Runs.Add(run);

          Builder.InsertBreak(BreakType.LineBreak);
        }
      }
    }

    /// <summary>
    /// Writes the signature's function and returns whether it wrote anything. Outside legislator
    /// formatting mode, a "funkcja" child element takes precedence and is rendered by
    /// ExecuteElement. Otherwise a non-empty "funkcja" attribute is used, as a merge field in
    /// legislator mode or as a run on p elsewhere. insertBreakLine puts a line break before the
    /// function. With no usable source, nothing is written and the method returns false.
    /// </summary>
    private Boolean insertSignatureFunction(XElement signature, Paragraph p, Boolean insertBreakLine, Boolean bold, Int32 signatureIndex)
    {
      // For example, signatureIndex 1 gives "SIGNATURE_0_1_", so the field name built below is
      // "SIGNATURE_0_1__FUNCTION", with two underscores.
      String SIGNATURE = "SIGNATURE_0_" + signatureIndex.ToString() + "_";
      
      if(signature.VELVENEX_HasElement("funkcja") && !Builder.IsLegislatorApplyFormatingMode)
      {
          if(insertBreakLine)
          {
              Builder.InsertBreak(BreakType.LineBreak);
          }
          ExecuteElement(signature.VELVENEX_GetElement("funkcja"));
          return true;
      }

      if (signature.Attribute("funkcja").Value().IsNotNullOrEmpty())
      {
          if(insertBreakLine)
          {
              Builder.InsertBreak(BreakType.LineBreak);
          }

          
          if (Builder.IsLegislatorApplyFormatingMode)
          {
              String value = signature.Attribute("funkcja").Value();                
              // In legislator mode the child element is consulted only when the attribute is
              // non-empty; when it is, the child's text replaces the attribute value.
              XElement xFunkcja = signature.GetChildElement("funkcja");
              if(xFunkcja.IsNotNull())
              {
                  try
                  {
                      // The child is serialized, each "<nl />" or "<nl/>" is replaced by "|", and
                      // the text of the reparsed element is taken. For example, "A<nl />B" becomes
                      // "A|B". If parsing fails, the attribute value is kept.
                      value = XElement.Parse(xFunkcja.ToString().Replace("<nl />", "|").Replace("<nl/>", "|")).Value();
                  }
                  catch{
                  }
              }

              Builder.InsertMergeField(SIGNATURE + "_FUNCTION", value, bold , false);
          }
          else
          {
              Run run = new Run(Builder.Document, signature.Attribute("funkcja").Value());
              run.Font.Bold = bold;
              p.Runs.Add(run);
          }
        return true;
      }
      return false;
    }

    /// <summary>
    /// Renders the "lista" children. In legislator formatting mode they are converted by
    /// convertListToList2, and each result runs as an OrganPoswiadczajacy element, with no
    /// paragraph written here. Otherwise each "lista" gets a paragraph with its bookmark and
    /// optional function line. One right-aligned italic paragraph follows for each of its children
    /// that has a non-empty name.
    /// </summary>
    private void InsertList()
    {
      var organ = Element.Elements().Where(xe => xe.Name.LocalName == "lista");

      if (Builder.IsLegislatorApplyFormatingMode)
      {
          organ = convertListToList2(organ);

          if(organ.IsNotNull() && organ.Count() > 0)
          {
              foreach(XElement organ2 in organ)
              {
                  var element = new OrganPoswiadczajacy(organ2, Builder);
                  element.Execute();
              }
          }

          return;
      }

      foreach (XElement element in organ)
      {
        // The paragraph and bookmark are added even when "funkcja" is empty, in which case the
        // paragraph gets no formatting of its own.
        Paragraph a = Builder.InsertParagraph();
        InsertBookmark(this.GetElementId(element), element.Name.LocalName);

        if(element.Name.LocalName == "lista")
        {
          if(element.Attribute("funkcja").Value() != String.Empty)
          {
            String functionName = element.Attribute("funkcja").Value().Trim();

            if(Format.AddComaSeparatorInSimpleSignature == true && functionName.EndsWith(":") == false)
              functionName += ":";

            a.ParagraphFormat.KeepTogether = true;
            a.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
            a.ParagraphFormat.SpaceBefore = 14;
            a.ParagraphFormat.SpaceAfter = 0;
            a.ParagraphFormat.FirstLineIndent = 0;
            a.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
            a.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
            a.ParagraphFormat.LineSpacing = 12;

            // The function is left-aligned with more than one page column. With a single column it
            // is right-aligned for the two text-only visual types and left-aligned for the others.
            if(Builder.Options.PageSetup.Columns > 1)
            {
              a.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            }
            else
            {
              if(Format.VisualType == SignatureVisualType.ONLY_SIGNATURE_TEXT || Format.VisualType == SignatureVisualType.ONLY_SIGNATURE_TEXT_IN_SINGLE_LINE)
              {
                a.ParagraphFormat.Alignment = ParagraphAlignment.Right;  
              }
              else
              {
                a.ParagraphFormat.Alignment = ParagraphAlignment.Left;
              }
            }

            Run run = new Run(Builder.Document, functionName);
            run.Font.Bold = Format.LegislativeBodyFunctionIsBold;
            a.Runs.Add(run);
          }

          //funkcje z listy

          foreach(XElement signatory in element.Elements())
          {
            // Names in this list have no title; the first name is not trimmed, the last name is.
            String fullName = String.Empty;

            if(signatory.Attribute("imie").Value() != String.Empty)
            {
              if(Format.FirstnameInitialsOnly)
              {
                fullName = signatory.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
              }
              else
              {
                fullName = signatory.Attribute("imie").Value() + "\u00A0";
              }
            }

            if(signatory.Attribute("nazwisko").Value() != String.Empty)
            {
              fullName += signatory.Attribute("nazwisko").Value().Trim();
            }

            if(!String.IsNullOrEmpty(fullName))
            {
              Paragraph s = Builder.InsertParagraph();
              s.ParagraphFormat.KeepTogether = true;
              s.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
              s.ParagraphFormat.SpaceBefore = 0;
              s.ParagraphFormat.SpaceAfter = 0;
              s.ParagraphFormat.FirstLineIndent = 0;
              s.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
              s.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
              s.ParagraphFormat.LineSpacing = 12;
              s.ParagraphFormat.Alignment = ParagraphAlignment.Right;

              s.Runs.Add(new Run(Builder.Document, fullName));

              s.Runs[0].Font.Italic = true;
            }
          }
        }
      }
    }

    /// <summary>
    /// Maps each "lista" element to a new "organ-poswiadczajacy" element. Its "organ" attribute
    /// takes the list's "funkcja", and its "data" attribute takes the current local time. Each list
    /// child becomes a "podpis" child with the left value in "wyrownanie-w-poziomie", copies of
    /// "imie", "nazwisko", "tytul" and "funkcja", and a "funkcja" child element with the same text.
    /// The input elements are not modified, and an empty input gives an empty list.
    /// </summary>
    private IEnumerable<XElement> convertListToList2(IEnumerable<XElement> signatures)
    {
        List<XElement> newSigns = new List<XElement>();

        if(signatures.IsNotNull() && signatures.Count() > 0)
        {
            foreach(XElement sign in signatures)
            {
                XElement organ = new XElement("organ-poswiadczajacy", 
                    new XAttribute("organ", sign.Attribute("funkcja").Value()),
                    new XAttribute("data", DateTime.Now)
                    );

                foreach(var sig in sign.Elements())
                {
                    organ.Add(new XElement("podpis", 
                        new XAttribute("wyrownanie-w-poziomie", HorizontalJustificationAttribute.GetValue(HorizontalJustificationValues.Left)),
                        new XAttribute("imie", sig.Attribute("imie").Value()),
                        new XAttribute("nazwisko", sig.Attribute("nazwisko").Value()),
                        new XAttribute("tytul", sig.Attribute("tytul").Value()),
                        new XAttribute("funkcja", sig.Attribute("funkcja").Value()),
                        new XElement("funkcja", new XText(sig.Attribute("funkcja").Value()))
                        ));
                }

                newSigns.Add(organ);
            }
        }

        return newSigns;
    }

    /// <summary>
    /// Renders each "organ-poswiadczajacy" child as a paragraph with its bookmark and, when "organ"
    /// is non-empty, the organ name with 14-point spacing. Each of its children then becomes an
    /// item paragraph indented 0.5 cm past LeftIndent, holding its function (if
    /// ShowLegislativeBodyFunctions is set) and its name.
    /// </summary>
    private void InsertList2()
    {
      // alignment is set only when an organ has a non-empty "organ" attribute, and its value
      // carries over between organs. An organ without a name therefore reuses the previous organ's
      // alignment, or Left if it comes first.
      ParagraphAlignment alignment = ParagraphAlignment.Left;

      var organs = Element.Elements().Where(xe => xe.Name.LocalName == "organ-poswiadczajacy");

      if(organs.IsNotNull() && organs.Count() > 0)
      {
          foreach (XElement element in organs)
          {
            Paragraph organParagraph = Builder.InsertParagraph();
            InsertBookmark(this.GetElementId(element), element.Name.LocalName);

                 if (element.Attribute("organ").Value() != String.Empty)
                 {
                     String functionName = element.Attribute("organ").Value().Trim();

                     if (Format.AddComaSeparatorInSimpleSignature == true && functionName.EndsWith(":") == false)
                         functionName += ":";

                     organParagraph.ParagraphFormat.KeepTogether = true;
                     organParagraph.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                     organParagraph.ParagraphFormat.SpaceBefore = 14;
                     organParagraph.ParagraphFormat.SpaceAfter = 14;
                     organParagraph.ParagraphFormat.FirstLineIndent = 0;
                     organParagraph.ParagraphFormat.LeftIndent = Format.LeftIndent.CentimetersToPoints();
                     organParagraph.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                     organParagraph.ParagraphFormat.LineSpacing = 12;

                     if (Builder.Options.PageSetup.Columns > 1)
                     {
                         alignment = ParagraphAlignment.Left;
                         organParagraph.ParagraphFormat.Alignment = alignment;
                     }
                     else
                     {
                         if (Format.VisualType == SignatureVisualType.ONLY_SIGNATURE_TEXT || Format.VisualType == SignatureVisualType.ONLY_SIGNATURE_TEXT_IN_SINGLE_LINE)
                         {
                             alignment = ParagraphAlignment.Right;
                             organParagraph.ParagraphFormat.Alignment = alignment;
                         }
                         else
                         {
                             alignment = ParagraphAlignment.Left;
                             organParagraph.ParagraphFormat.Alignment = alignment;
                         }
                     }

                     Run run = new Run(Builder.Document, functionName);
                     run.Font.Bold = Format.LegislativeBodyFunctionIsBold;
                     organParagraph.Runs.Add(run);
                 }

                 XElement[] signatories = element.Elements().ToArray();

                 for (Int32 i = 0; i < signatories.Length; i++)
                 {
                     XElement signatory = signatories[i];

                     String function = signatory.Attribute("funkcja").Value();

                     Paragraph organItem = null;

                     if (Format.ShowLegislativeBodyFunctions)
                     {
                         // A function equal to the previous child's is not printed again. For
                         // example, with functions ["Role", "Role"], "Role" appears once, and the
                         // second child's name gets its own paragraph.
                         Boolean insertFunction = function != String.Empty;
                         if (insertFunction && i > 0 && signatories[i - 1].Attribute("funkcja").Value() == function)
                         {
                             insertFunction = false;
                         }

                         if (insertFunction)
                         {
                             organItem = Builder.InsertParagraph();
                             organItem.ParagraphFormat.KeepTogether = true;
                             organItem.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                             organItem.ParagraphFormat.SpaceBefore = Format.LegislativeBodyItemSpaceBefore;
                             organItem.ParagraphFormat.SpaceAfter = Format.LegislativeBodyItemSpaceAfter;
                             organItem.ParagraphFormat.FirstLineIndent = 0;
                             // With the default LeftIndent of 2, this is 2.5 cm, about 70.9
                             // points.
                             organItem.ParagraphFormat.LeftIndent = (Format.LeftIndent + 0.5).CentimetersToPoints();
                             organItem.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                             organItem.ParagraphFormat.LineSpacing = 12;
                             organItem.ParagraphFormat.Alignment = alignment;

                             XElement xFunction = signatory.VELVENEX_GetElement("funkcja");

                             if (xFunction.IsNotNull())
                             {
                                 // The "funkcja" child is rendered by ExecuteElement at the
                                 // builder cursor. Then, if AddComaSeparatorInSimpleSignature is
                                 // set and the paragraph's last child is a Run, a run that is a
                                 // single non-breaking space becomes ":"; otherwise a ":" run is
                                 // appended.
                                 ExecuteElement(xFunction);
                                 if (organItem.LastChild is Run && Format.AddComaSeparatorInSimpleSignature == true)
                                 {
                                     if ((organItem.LastChild as Run).Text == '\u00A0'.ToString())
                                     {
                                         (organItem.LastChild as Run).Text = ":";
                                     }
                                     else
                                     {
                                         organItem.Runs.Add(new Run(Builder.Document, ":"));
                                     }
                                 }
                             }
                             else
                             {
                                 if (Format.AddComaSeparatorInSimpleSignature == true && function.EndsWith(":") == false)
                                     function += ":";

                                 organItem.Runs.Add(new Run(Builder.Document, function));
                             }
                         }
                     }

                     String fullName = String.Empty;

                     if (signatory.Attribute("tytul").Value() != String.Empty)
                     {
                         fullName += signatory.Attribute("tytul").Value().Trim() + "\u00A0";
                     }

                     if (signatory.Attribute("imie").Value() != String.Empty)
                     {
                         if (Format.FirstnameInitialsOnly)
                         {
                             fullName += signatory.Attribute("imie").Value().Substring(0, 1).ToUpper() + ".\u00A0";
                         }
                         else
                         {
                             fullName += signatory.Attribute("imie").Value() + "\u00A0";
                         }
                     }

                     if (signatory.Attribute("nazwisko").Value() != String.Empty)
                     {
                         fullName += signatory.Attribute("nazwisko").Value().Trim();
                     }

                     if (!String.IsNullOrEmpty(fullName))
                     {
                         // When no function paragraph was created for this item, the name starts a
                         // new paragraph. Otherwise the name joins the function paragraph, which
                         // gets the same formatting again.
                         if (organItem.IsNull())
                         {
                             organItem = Builder.InsertParagraph();
                         }

                         organItem.ParagraphFormat.KeepTogether = true;
                         organItem.ParagraphFormat.KeepWithNext = Format.KeepWithNext;
                         organItem.ParagraphFormat.SpaceBefore = Format.LegislativeBodyItemSpaceBefore;
                         organItem.ParagraphFormat.SpaceAfter = Format.LegislativeBodyItemSpaceAfter;
                         organItem.ParagraphFormat.FirstLineIndent = 0;
                         organItem.ParagraphFormat.LeftIndent = (Format.LeftIndent + 0.5).CentimetersToPoints();
                         organItem.ParagraphFormat.RightIndent = Format.RightIndent.CentimetersToPoints();
                         organItem.ParagraphFormat.LineSpacing = 12;
                         organItem.ParagraphFormat.Alignment = alignment;

                         // Any non-empty function, printed or skipped, prefixes the name with a
                         // non-breaking space. For example, function "Role:" and name "abc Def"
                         // read "Role:" followed by a non-breaking space and "abc Def".
                         if(function != String.Empty)
                         {
                             fullName = '\u00A0' + fullName;
                         }

                         Run run = new Run(Builder.Document, fullName);
                         run.Font.Italic = Format.LegislativeBodyItemIsItalic;

                         // Legislator formatting mode forces the name to non-bold; elsewhere
                         // LegislativeBodyItemIsBold decides.
                         if(Builder.IsLegislatorApplyFormatingMode)
                         {
                             run.Font.Bold = false;
                         }
                         else
                         {
                             run.Font.Bold = Format.LegislativeBodyItemIsBold;
                         }
                                                  
                         organItem.Runs.Add(run);
                     }
                 }
          }
      }
    }

    /// <summary>
    /// Takes the signature formatting from Builder.Options.Podpisy and falls back to
    /// DefaultFormatting when it is null.
    /// </summary>
    private void SetElementFormatting()
    {
      Format = Builder.Options.Podpisy;

      if(Format.IsNull())
      {
        Format = DefaultFormatting;
      }
    }
  }
}
