/*
 * Turns the positions of one budget attachment element into data for an HTML table, choosing the
 * layout from the attachment's name. For the four tiered names, each "Pozycja" element is merged
 * into a department, chapter, paragraph and type tree keyed by symbols, and each new type gets its
 * amount. For "przychody" and "rozchody", each position becomes a flat paragraph with an amount.
 * LoadXML must run before RenderHTML, since both read the Name that the base load sets, and
 * RenderHTML only walks the collections LoadXML fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
namespace VELVENEX.Editor.Import.Budget.Documents.PlanningDocument.Attachments.IE
{
    public class Attachment : AttachmentBase
    {
        /// <summary>
        /// Roots of the tiered tree, one department per distinct symbol, kept in first-seen order.
        /// </summary>
        private List<Department> departments;
        /// <summary>
        /// Flat rows for the two flat attachment kinds; one entry per position, duplicates
        /// included.
        /// </summary>
        private List<Paragraph> paragraphs;

        public Attachment(PlanningDocument planningDocument)
            : base(planningDocument)
        {
            this.departments = new List<Department>();
            this.paragraphs = new List<Paragraph>();
        }

        public override void LoadXML(XElement element)
        {
            // Runs first because the switch below reads Name, which the base load sets from the
            // element name.
            base.LoadXML(element);

            Department department;
            Chapter chapter;
            string P4;
            Paragraph paragraph;
            Type type;

            // Names other than the six listed fall to the default branch, so each of their
            // positions is skipped and nothing is stored.
            foreach (var xPosition in element.Elements("Pozycja"))
            {
                switch (this.Name.ToLower())
                {
                    case "planfinansowydochodownazadaniazlecone":
                    case "planfinansowywydatkownazadaniazlecone":
                    case "dochody":
                    case "wydatki":
                        var deparmentSymbol = xPosition.GetElement(true, "dzial", true).Value();
                        if (String.IsNullOrEmpty(deparmentSymbol))
                            continue;

                        // Find-or-create keeps symbols unique within each level, which
                        // SingleOrDefault relies on, since it throws when more than one item
                        // matches. If the chapter symbol then turns out empty, the new department
                        // still stays in the list, with no chapters.
                        department = this.departments.Where(c => c.Symbol == deparmentSymbol).SingleOrDefault();
                        if (department == null)
                        {
                            department = new Department();
                            department.Symbol = deparmentSymbol;
                            departments.Add(department);
                        }

                        var chapterSymbol = xPosition.GetElement(true, "rozdzial", true).Value();
                        if (String.IsNullOrEmpty(chapterSymbol))
                            continue;

                        chapter = department.Chapters.Where(c => c.Symbol == chapterSymbol).SingleOrDefault();
                        if (chapter == null)
                        {
                            chapter = new Chapter();
                            chapter.Symbol = chapterSymbol;
                            department.Chapters.Add(chapter);
                        }

                        var paragraphSymbol = xPosition.GetElement(true, "paragraf", true).Value();
                        // P4 is read here but stored only when the paragraph is first created, so
                        // later positions with the same paragraph symbol keep the first P4.
                        P4 = xPosition.GetElement(true, "P4", true).Value();

                        if (String.IsNullOrEmpty(paragraphSymbol))
                            continue;

                        paragraph = chapter.Paragraphs.Where(c => c.Symbol == paragraphSymbol).SingleOrDefault();
                        if (paragraph == null)
                        {
                            paragraph = new Paragraph();
                            paragraph.Symbol = paragraphSymbol;
                            paragraph.P4 = P4;
                            chapter.Paragraphs.Add(paragraph);
                        }

                        var typeSymbol = xPosition.GetElement(true, "rodzaj", true).Value();
                        // Only the two financial plan names get a default type; for "dochody" or
                        // "wydatki" a position with no type is dropped after its department,
                        // chapter and paragraph have already been created.
                        if (String.IsNullOrEmpty(typeSymbol))
                        {
                            if (this.Name.ToLower() == "planfinansowydochodownazadaniazlecone" || this.Name.ToLower() == "planfinansowywydatkownazadaniazlecone")
                                typeSymbol = "Zlecone";
                        }

                        if (String.IsNullOrEmpty(typeSymbol))
                            continue;

                        // Types match case-insensitively, unlike the other levels: with types "A"
                        // then "a" under the same paragraph, the second position is skipped and
                        // its amount is lost, so the first amount wins.
                        type = paragraph.Types.Where(c => c.Symbol.ToLower() == typeSymbol.ToLower()).SingleOrDefault();
                        if (type != null)
                            continue;

                        type = new Type();
                        type.Symbol = typeSymbol;

                        // Leaving the switch here is the only way to reach the value assignment
                        // below; every other path continues to the next position.
                        break;
                    case "przychody":
                    case "rozchody":
                        var seventeen = new Paragraph();
                        seventeen.Symbol = xPosition.GetElement(true, "paragraf", true).Value;
                        // Comma is swapped for a dot and the value is parsed with the invariant
                        // culture.
                        seventeen.Value = Convert.ToSingle(xPosition.GetElement(true, "wartosc", true).Value.Replace(',', '.'), CultureInfo.InvariantCulture);
                        seventeen.P4 = xPosition.GetChildElement("P4").Value();
                        this.paragraphs.Add(seventeen);
                        continue;
                    default:
                        continue;
                }
                type.Value = xPosition.GetElement(true, "wartosc", true).Value().Replace('.', ',').ToDouble();
                paragraph.Types.Add(type);
            }
        }
        /// <summary>
        /// Returns null when the name is not one of the six handled ones or when the matching
        /// collection is empty, so callers must handle a missing table.
        /// </summary>
        public override XElement RenderHTML()
        {
            switch (this.Name.ToLower())
            {
                case "planfinansowydochodownazadaniazlecone":
                case "planfinansowywydatkownazadaniazlecone":
                case "dochody":
                case "wydatki":

                    string fontSize = "9px";
                    // bazowy kontener
                    if (this.departments.Count > 0)
                    {
                        // The header column widths below add up to 100%: 9 + 9 + 9 + 10 + 48 + 15.
                        var xTable = new XElement("table", new XAttribute("style", String.Format("width: 100%; font-weight: bold; border: 1px solid #000000;font-size: {0};", fontSize)));

                        // naglowek
                        var xHeader = new XElement("tr");

                        var xDeparment = new XElement("td", new XAttribute("style", "width: 9%; font-weight: bold; border: 1px solid  #000000;"));
                        xDeparment.Value = "Dział";
                        xHeader.Add(xDeparment);

                        var xChapter = new XElement("td", new XAttribute("style", "width: 9%; font-weight: bold; border: 1px solid  #000000;"));
                        xChapter.Value = "Rodział";
                        xHeader.Add(xChapter);

                        var xParagraph = new XElement("td", new XAttribute("style", "width: 9%; font-weight: bold; border: 1px solid  #000000;"));
                        xParagraph.Value = "Paragraf";
                        xHeader.Add(xParagraph);

                        var xType = new XElement("td", new XAttribute("style", "width: 10%; font-weight: bold; border: 1px solid  #000000;"));
                        xType.Value = "Rodzaj";
                        xHeader.Add(xType);

                        var xSpec = new XElement("td", new XAttribute("style", "width: 48%; font-weight: bold; border: 1px solid  #000000;"));
                        xSpec.Value = "Wyszczególnienie";
                        xHeader.Add(xSpec);

                        var xValue = new XElement("td", new XAttribute("style", "width: 15%; font-weight: bold; border: 1px solid  #000000;"));
                        xValue.Value = "Kwota";
                        xHeader.Add(xValue);

                        xTable.Add(xHeader);

                        // Each department is given the same table in turn, in the order
                        // departments were first seen during load.
                        foreach (Department department in this.departments)
                        {
                            department.RenderHTML(xTable);
                        }
                        return xTable;
                    }
                    break;

                case "przychody":
                case "rozchody":

                    if (this.paragraphs.Count > 0)
                    {
                        var xTable = new XElement("table", new XAttribute("style", "width: 100%; font-weight: bold; border: 1px solid #000000; font-size: 9px;"));

                        // naglowek
                        var xHeader = new XElement("tr");

                        // The two columns split the width 80% to 20%; each paragraph is then
                        // rendered into the table with the flag set to true.
                        var xNo = new XElement("td", new XAttribute("style", "width: 80%; font-weight: bold; border: 1px solid  #000000;"));
                        xNo.Value = "Wyszczególnienie";
                        xHeader.Add(xNo);

                        var xStatus = new XElement("td", new XAttribute("style", "width: 20%; font-weight: bold; border: 1px solid  #000000;"));
                        xStatus.Value = "Kwota";
                        xHeader.Add(xStatus);

                        xTable.Add(xHeader);
                        foreach (Paragraph paragraph in this.paragraphs)
                        {
                            paragraph.RenderHTML(xTable, true);
                        }
                        return xTable;
                    }
                    break;
            }
            return null;
        }

    }
}
