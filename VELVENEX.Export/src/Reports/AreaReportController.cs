/*
 * Builds a Word report of unit annotations grouped by area and saves it as a .docx, optionally
 * opening it afterwards. CreateAreaReport fills in default paths, obtains the license, sets an A4
 * portrait page, writes a title line, then walks the annotations sorted by area name. For each one
 * it writes a bold heading when the area changes, the annotation text in italics, and the unit's
 * XML passed through the builder's activator, whose resulting element is executed. It throws when
 * the configuration has no annotations, and Dispose holds nothing.
 */
using Solmeren.Zipx.Package.Properties;
using Aspose.Words;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Export.Reports
{
    public class AreaReportController : IDisposable
    {
        public void CreateAreaReport(IZipxConfiguration zipxConfiguration, 
            XElement wholeXml, 
            string basePath = null, string outFilePath = null,
            bool showReport = true)
        {
            // Both a null and an empty annotation list fall to the else branch and throw, so an
            // empty report file is never written.
            if (zipxConfiguration.UnitAnnotations.IsNotNull() && zipxConfiguration.UnitAnnotations.Count > 0)
            {
                if(basePath.IsNull())
                {
                    // With no basePath given, a fresh folder named by a generated id is made under
                    // the system temp path, so separate calls do not share output.
                    basePath = Path.Combine(System.IO.Path.GetTempPath(), String.Empty.GenerateId());
                    Directory.CreateDirectory(basePath);
                }

                if (outFilePath.IsNull())
                {
                    outFilePath = Path.Combine(basePath, "raport.docx");
                }

                // The license is obtained before the Document is created, so the document is built
                // and saved after it.
                ControllerLegislator.GetLicense();

                Document doc = new Document();
                LegalActBuilder builder = new LegalActBuilder(zipxConfiguration, doc, wholeXml, basePath, false);
                builder.Document.FirstSection.PageSetup.PaperSize = PaperSize.A4;
                builder.Document.FirstSection.PageSetup.Orientation = Orientation.Portrait;
                builder.Document.FirstSection.PageSetup.TopMargin = 2.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.LeftMargin = 1.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.BottomMargin = 1.5f.CentimetersToPoints();
                builder.Document.FirstSection.PageSetup.RightMargin = 1.5f.CentimetersToPoints();
                builder.Writeln("Dotyczy: " +
                    zipxConfiguration.Mark.FullTitle.GetFullTitleText());
                builder.Writeln();

                // Starts empty, so an item whose AreaName is also empty gets no heading.
                var previousArea = string.Empty;
                // Sorting groups equal area names, so each name gets one heading: areas B, A, B
                // come out as A, B, B and print "A:" then "B:".
                foreach (var item in zipxConfiguration.UnitAnnotations.OrderBy(x => x.AreaName))
                {
                    if(previousArea != item.AreaName)
                    {
                        builder.Font.Bold = true;
                        builder.InsertBreak(BreakType.ParagraphBreak);
                        // The indents are reset after the break so headings start at the left
                        // margin, whatever indentation the previously rendered element left on the
                        // builder.
                        builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
                        builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
                        builder.Writeln(item.AreaName + ":");
                        builder.Font.Bold = false;
                        previousArea = item.AreaName;
                    }

                    if (item.Annotation.IsNotNullOrEmpty())
                    {
                        builder.Font.Italic = true;
                        builder.InsertBreak(BreakType.ParagraphBreak);
                        builder.CurrentParagraph.ParagraphFormat.LeftIndent = 0;
                        builder.CurrentParagraph.ParagraphFormat.FirstLineIndent = 0;
                        builder.Writeln(item.Annotation);
                        builder.Font.Italic = false;
                    }

                    if (item.UnitXml.IsNotNull() && item.UnitXml.Xml.IsNotNull())
                    {
                        // The XML value is repaired before it is read back through Xml and handed
                        // to the activator.
                        item.UnitXml.RepairXmlValue();
                        var xElement = item.UnitXml.Xml;

                        var docElement = builder.Activator.CreateDocumentElement(xElement);

                        // Execute runs only when the activator produced an element; units it
                        // returns null for are skipped with no output and no blank line.
                        if (docElement.IsNotNull())
                        {
                            docElement.Execute();
                            builder.Writeln();
                        }
                    }
                }

                doc.Save(outFilePath);

                if (showReport)
                {
                    // Process.Start on a file path opens it with the application registered for
                    // .docx files.
                    Process.Start(outFilePath);
                } 
            }
            else
            {
                throw new Exception("Nie można wygenerować raportu! Nie ustawiono żadnych obszarów.");
            }
        }

        public void Dispose()
        {
        }
    }
}
