/*
 * Builds a differential report for a legal act by comparing the XML of a source package with the
 * XML of its redacted package. Execute strips "Signature" elements from both trees, compares them
 * with CompareWith and, when that returns a result, writes an Aspose.Words document. The document
 * has an A4 portrait section with a header, act metadata and a description of each change, then an
 * A3 landscape section that embeds a diff.htm file read from the destination directory.
 * appendXmlChanges walks the comparison tree recursively, and the private WriteLine extensions put
 * one formatted paragraph per call into the builder.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using Solmeren.Common.LegalActXml.Enumerations;
using Aspose.Words;
using Aspose.Words.Tables;
using System.Reflection;
using Solmeren.CommonClasses;
using Aspose.Words.Properties;

namespace VELVENEX.Export
{
    public static class DifferentialFileGenerator
    {
        /// <summary>
        /// Checks that both package paths are non-empty and point to existing files, opens each one
        /// with ZipxController.Open and hands them to the package overload. destinationFilePath is
        /// not checked here; the overload it calls rejects a null or empty value.
        /// </summary>
        public static XElement Execute(string sourceFilePath, string redactionFilePath, SaveFormat format, string destinationFilePath) {
            if(String.IsNullOrEmpty(sourceFilePath)) throw new ArgumentNullException("sourceLapxFilePath", "Nie przekazano źródłowego dokumentu ZIPX!");
            if(String.IsNullOrEmpty(redactionFilePath)) throw new ArgumentNullException("redactionLapxFilePath", "Nie przekazano redakcyjnego dokumentu ZIPX!");
            if(!File.Exists(sourceFilePath)) throw new FileNotFoundException(String.Concat("Nie znaleziono pliku ", Path.GetFileName(sourceFilePath)), sourceFilePath);
            if(!File.Exists(redactionFilePath)) throw new FileNotFoundException(String.Concat("Nie znaleziono pliku ", Path.GetFileName(redactionFilePath)), redactionFilePath);

            return Execute(Solmeren.Zipx.ZipxController.Open(sourceFilePath), Solmeren.Zipx.ZipxController.Open(redactionFilePath), format, destinationFilePath);
        }

        /// <summary>
        /// Requires two non-null packages and a non-empty destination path, and throws if either
        /// package yields no XML from GetXml. Returns the comparison element unchanged; when it is
        /// null, no document is built or saved.
        /// </summary>
        public static XElement Execute(Solmeren.Zipx.Package.IZipxFile source, Solmeren.Zipx.Package.IZipxFile redaction, SaveFormat format, string destinationFilePath) {
            if(source.IsNull()) throw new ArgumentNullException("sourceLapx", "Nie przekazano źródłowego dokumentu LAPX!");
            if(redaction.IsNull()) throw new ArgumentNullException("redactionLapx", "Nie przekazano redakcyjnego dokumentu LAPX!");
            if(String.IsNullOrEmpty(destinationFilePath)) throw new ArgumentNullException("destinationFilePath", "Nie przekazano ścieżki docelowej dla pliku różnicowego!");

            string sourceId = String.Empty;
            string redactionId = String.Empty;

            XElement sourceElement = source.GetXml();
            XElement redactionElement = redaction.GetXml();

            if(sourceElement.IsNull()) throw new Exception("Nie można utworzyć pliku różnicowego, ponieważ nie znaleziono źródłowego pliku XML w przekazanym LAPX!");
            if(redactionElement.IsNull()) throw new Exception("Nie można utworzyć pliku różnicowego, ponieważ nie znaleziono redakcyjnego pliku XML w przekazanym LAPX!");

            // This runs on both trees before CompareWith, so whatever it strips takes no part in
            // the comparison and never shows up as a change.
            sourceElement.RemoveElements(false, "Signature");
            redactionElement.RemoveElements(false, "Signature");

            // These identifiers are used only for the two identifier lines in the metadata block.
            sourceId = sourceElement.Attribute("id").Value();
            redactionId = redactionElement.Attribute("id").Value();

            // The destination directory is passed to the comparison, and the same directory is
            // later read for diff.htm, so both must refer to the same folder.
            XElement comparisonResult = sourceElement.CompareWith(redactionElement, Path.GetDirectoryName(destinationFilePath), true);
            if(comparisonResult.IsNotNull()) {
                // The mark is taken from the source tree, not the redacted one, so every metadata
                // line describes the act as it was submitted.
                var creator = Solmeren.Zipx.Package.RootElements.XmlFiles.LegalActController.CreateLegalAct(sourceElement);
                LegalActMark mark = creator.Mark;

                // These settings apply to the first section only; the preview section further down
                // sets its own paper size and orientation.
                DocumentBuilder builder = new DocumentBuilder(new Aspose.Words.Document());
                builder.PageSetup.PaperSize = PaperSize.A4;
                builder.PageSetup.Orientation = Orientation.Portrait;

                // The Normal style supplies the font name and base alignment; the WriteLine helper
                // then sets size and bold on each run itself.
                Aspose.Words.Style drPlatoStyle = builder.Document.Styles[StyleIdentifier.Normal];
                if(drPlatoStyle.IsNotNull()) {
                    drPlatoStyle.Font.Name = "Times New Roman";
                    drPlatoStyle.Font.Size = 10d;
                    drPlatoStyle.ParagraphFormat.Alignment = ParagraphAlignment.Left;
                }

                builder.WriteLine("Plik różnicowy XML", 14d, true, ParagraphAlignment.Center);
                builder.WriteLine("Informacja o zmianach wprowadzonych w ramach prac redakcyjnych w akcie prawnym przekazanym do ogłoszenia w dzienniku urzędowym", 11d, true, ParagraphAlignment.Center);

                // Each present part is appended with a separator. For example, with Number "5",
                // empty body names, Date equal to DateTime.MinValue and no title, the result is
                // the category followed by " Nr 5".
                string legalActDescription = mark.Type.GetCategory();
                if(!String.IsNullOrEmpty(mark.Number)) legalActDescription = String.Concat(legalActDescription, " Nr ", mark.Number);
                if(!String.IsNullOrEmpty(mark.LegislativeBodyGenetive)) legalActDescription = String.Concat(legalActDescription, " ", mark.LegislativeBodyGenetive);
                if(mark.Date != DateTime.MinValue) legalActDescription = String.Concat(legalActDescription, " ", mark.Date.GetDateName("z dnia"));
                if(!String.IsNullOrEmpty(mark.Title)) legalActDescription = String.Concat(legalActDescription, " ", mark.Title);

                builder.WriteLine(String.Format("(dotyczy: {0})", legalActDescription), 10d, false, ParagraphAlignment.Center);

                // Company, product and version come from the entry assembly of the running
                // process, not from this library.
                AssemblyInformation assemblyInfo = new AssemblyInformation(Assembly.GetEntryAssembly());
                Aspose.Words.Properties.BuiltInDocumentProperties documentProperties = builder.Document.BuiltInDocumentProperties;
                documentProperties.Title = "Plik różnicowy XML";
                documentProperties.Company = assemblyInfo.Company;
                documentProperties.Subject = String.Format("dotyczy: {0}", legalActDescription);
                documentProperties.Author = Environment.UserName;
                documentProperties.Category = "Plik różnicowy XML";
                documentProperties.CreatedTime = DateTime.Now;
                documentProperties.LastSavedBy = Environment.UserName;
                documentProperties.LastSavedTime = DateTime.Now;
                documentProperties.NameOfApplication = assemblyInfo.Product;
                // Only the major part of the version number is stored.
                documentProperties.Version = assemblyInfo.VersionNumber.Major;

                // The parameterless WriteLine adds a paragraph holding a single space, which acts
                // as a blank spacer line.
                builder.WriteLine();
                builder.WriteLine("METRYKA AKTU", 10d, true, ParagraphAlignment.Left);
                builder.WriteLine(String.Format("Typ aktu: {0}", mark.Type.GetDescription()), 10d, false, ParagraphAlignment.Left);
                if(!String.IsNullOrEmpty(mark.Number)) builder.WriteLine(String.Format("Numer aktu: {0}", mark.Number), 10d, false, ParagraphAlignment.Left);
                if(!String.IsNullOrEmpty(mark.LegislativeBodyNominative)) builder.WriteLine(String.Format("Nazwa organu wydającego: {0}", mark.LegislativeBodyNominative), 10d, false, ParagraphAlignment.Left);
                if(mark.Date != DateTime.MinValue) builder.WriteLine(String.Format("Data aktu: {0}", mark.Date.GetDateName("")), 10d, false, ParagraphAlignment.Left);
                if(!String.IsNullOrEmpty(mark.Title)) builder.WriteLine(String.Format("Tytuł aktu: {0}", mark.Title), 10d, false, ParagraphAlignment.Left);
                builder.WriteLine(String.Format("Identyfikator aktu przekazanego do ogłoszenia: {0}", sourceId), 10d, false, ParagraphAlignment.Left);
                builder.WriteLine(String.Format("Identyfikator aktu ogłoszonego: {0}", redactionId), 10d, false, ParagraphAlignment.Left);
                builder.WriteLine(String.Format("Czas wytworzenia pliku różnicowego: {0}", DateTime.Now.GetDateTimeName("")), 10d, false, ParagraphAlignment.Left);
                builder.WriteLine();
                builder.WriteLine("INFORMACJA SZCZEGÓŁOWA O WPROWADZONYCH ZMIANACH", 10d, true, ParagraphAlignment.Center);
                builder.WriteLine();
                // Only the first child of the comparison root is treated as the act's change tree.
                // If it is missing, or has no children, the "no modifications" line is written
                // instead of walking the tree.
                XElement legalActElement = comparisonResult.Elements().FirstOrDefault();
                if(legalActElement.IsNotNull()) {
                    if(legalActElement.HasElements) {
                        // The walk starts at indent 0, and each level of nesting adds 10 points.
                        appendXmlChanges(legalActElement, builder, 0d);
                    } else {
                        builder.WriteLine("Nie dokonano żadnych modyfikacji!", 10d, false, ParagraphAlignment.Left);
                    }
                } else {
                    builder.WriteLine("Nie dokonano żadnych modyfikacji!", 10d, false, ParagraphAlignment.Left);
                }

                // diff.htm is expected to exist in the destination directory once the comparison
                // has run; File.ReadAllText throws if it is absent, and then nothing is saved.
                string diffHtmTempPath = Path.Combine(Path.GetDirectoryName(destinationFilePath), "diff.htm");
                // The new-page section break makes the A3 landscape settings apply only to the
                // preview section and leaves the first section A4 portrait.
                builder.InsertBreak(BreakType.SectionBreakNewPage);
                builder.CurrentSection.PageSetup.PaperSize = PaperSize.A3;
                builder.CurrentSection.PageSetup.Orientation = Orientation.Landscape;
                builder.WriteLine("Podgląd pełnego pliku różnicowego XML", 14d, true, ParagraphAlignment.Center);
                builder.WriteLine();
                builder.WriteLine();
                builder.InsertHtml(File.ReadAllText(diffHtmTempPath));
                // A failure to delete the temporary HTML file is ignored, so it cannot stop the
                // report from being saved.
                try {
                    File.Delete(diffHtmTempPath);
                } catch { }

                // The caller's SaveFormat decides the output format, whatever extension
                // destinationFilePath has.
                builder.Document.Save(destinationFilePath, format);
            }

            return comparisonResult;
        }

        /// <summary>
        /// Handles one element by its local name: "node", "change", "remove" or "add". Any other
        /// name writes nothing for that element itself. Afterwards it always recurses into every
        /// child at leftIdent + 10, so elements with other names, such as "before", only act as
        /// pass-through levels.
        /// </summary>
        private static void appendXmlChanges(XElement x, DocumentBuilder builder, double leftIdent) {
            // A "node" element needs a local-name attribute to be reported. The line is
            // "Wprowadzono zmiany w ", then "elemencie " or "jednostce " depending on which unit
            // list matches, then the unit name and the number. Units in neither list get no
            // qualifier word.
            if(x.Name.LocalName == "node" && x.Attribute("local-name").IsNotNull()) {
                RedactionalUnit ru = RedactionalUnitExtensions.GetRedactionalUnit(x.Attribute("local-name").Value());
                Solmeren.Common.Attributes.NumberFormatAttribute nfa = ru.GetNumberFormat();

                string line = "Wprowadzono zmiany w ";
                if(ru == RedactionalUnit.Artykul || ru == RedactionalUnit.InisgitaPar
                || ru == RedactionalUnit.Punkt || ru == RedactionalUnit.Pro || ru == RedactionalUnit.Litera
                || ru == RedactionalUnit.Tiret || ru == RedactionalUnit.Liquid
                || ru == RedactionalUnit.PreConstitutionSubject || ru == RedactionalUnit.PreConstitutionSentence) {
                    line += "elemencie ";
                } else if(ru == RedactionalUnit.Czesc || ru == RedactionalUnit.Rozdzial || ru == RedactionalUnit.Dzial
                    || ru == RedactionalUnit.Ksiega || ru == RedactionalUnit.Hearing) {
                    line += "jednostce ";
                }

                // The NumberFormatAttribute's AmendmentName wins when present; otherwise, or when
                // there is no attribute, the unit's description is used.
                if(nfa.IsNotNull()) {
                    if(nfa.HasAmendmentName) {
                        line += nfa.AmendmentName;
                    } else {
                        line += ru.GetDescription();
                    }
                } else {
                    line += ru.GetDescription();
                }
                if(x.Attribute("number").IsNotNull()) {
                    line = String.Concat(line, " ", x.Attribute("number").Value());
                }
                // The period is added only when the line lacks one. A number attribute of "3."
                // ends the line as "3." rather than "3..".
                if(!line.EndsWith(".")) {
                    line += ".";
                }
                
                builder.WriteLine(line, 10d, false, ParagraphAlignment.Left, leftIdent);
            } else if(x.Name.LocalName == "change") {
                // A "node" change shows the before and after texts in Polish quotation marks,
                // indented 25 points past the label lines, and ends with a blank spacer line.
                if(x.Attribute("type").Value() == "node") {
                    builder.WriteLine("Źródłową treść:", 10d, false, ParagraphAlignment.Left, leftIdent);
                    builder.WriteLine(String.Format("„{0}”", x.GetAnyElement("before").Value()), 10d, false, ParagraphAlignment.Left, leftIdent+25d);
                    builder.WriteLine("zmieniono na:", 10d, false, ParagraphAlignment.Left, leftIdent);
                    builder.WriteLine(String.Format("„{0}”", x.GetAnyElement("after").Value()), 10d, false, ParagraphAlignment.Left, leftIdent+25d);
                    builder.WriteLine();
                } else if(x.Attribute("type").Value() == "attribute") {
                    builder.WriteLine(
                        "Zmieniono wartość atrybutu '" +
                        x.Attribute("match").Value().Remove("@") +
                        "' z '" +
                        x.GetAnyElement("before").Value() +
                        "' na '" +
                        x.GetAnyElement("after").Value() +
                        "'.",
                        10d,
                        false,
                        ParagraphAlignment.Left,
                        leftIdent
                    );
                } else if(x.Attribute("type").Value() == "element") {
                    // For an element change, the old kind is the local name of the first child of
                    // "before", plus " nr " and its nr attribute when present.
                    string elementName = x.Attribute("name").Value();

                    string elementBefore = String.Empty;
                    if(x.GetAnyElement("before").IsNotNull()) {
                        XElement elementInNodeBefore = x.GetAnyElement("before");
                        if(elementInNodeBefore.HasElements) {
                            XElement tempElement = elementInNodeBefore.Elements().First();
                            elementBefore = tempElement.Name.LocalName;
                            if(tempElement.Attribute("nr").IsNotNull()) {
                                elementBefore = String.Concat(elementBefore, " nr ", tempElement.Attribute("nr").Value());
                            }
                        }
                    }

                    // The line is written only when both the new name and the old kind are
                    // non-empty; otherwise the change produces no output.
                    if(!String.IsNullOrEmpty(elementName) && !String.IsNullOrEmpty(elementBefore)) {
                        builder.WriteLine(
                            "Zmienio rodzaj jednostki z '" +
                            elementBefore +
                            "' na '" +
                            elementName +
                            "'.",
                            10d,
                            false,
                            ParagraphAlignment.Left,
                            leftIdent
                        );
                    }
                }
            } else if(x.Name.LocalName == "remove") {
                // A "remove" element with child elements under "before" lists each removed unit. A
                // "before" holding only text is quoted whole under "Usunięto:".
                XElement removeNodeBefore = x.GetAnyElement("before");

                if(removeNodeBefore.IsNotNull() && removeNodeBefore.HasElements) {
                    // The plural heading is chosen when "before" has more than one child element,
                    // and the singular heading for exactly one.
                    if(removeNodeBefore.Elements().Count() > 1) {
                        builder.WriteLine("Usunięto elementy:", 10d, false, ParagraphAlignment.Left, leftIdent);
                    } else {
                        builder.WriteLine("Usunięto element:", 10d, false, ParagraphAlignment.Left, leftIdent);
                    }

                    foreach(XElement element in removeNodeBefore.Elements()) {
                        RedactionalUnit redactionalUnit = element.Name.LocalName.GetRedactionalUnit();
                        Solmeren.Common.Attributes.NumberFormatAttribute nfa = redactionalUnit.GetNumberFormat();
                        string line = String.Empty;

                        if(redactionalUnit == RedactionalUnit.Artykul || redactionalUnit == RedactionalUnit.InisgitaPar
                        || redactionalUnit == RedactionalUnit.Punkt || redactionalUnit == RedactionalUnit.Pro || redactionalUnit == RedactionalUnit.Litera
                        || redactionalUnit == RedactionalUnit.Tiret || redactionalUnit == RedactionalUnit.Liquid
                        || redactionalUnit == RedactionalUnit.PreConstitutionSubject || redactionalUnit == RedactionalUnit.PreConstitutionSentence) {
                            line += "Element ";
                        } else if(redactionalUnit == RedactionalUnit.Czesc || redactionalUnit == RedactionalUnit.Rozdzial || redactionalUnit == RedactionalUnit.Dzial
                            || redactionalUnit == RedactionalUnit.Ksiega || redactionalUnit == RedactionalUnit.Hearing) {
                            line += "Jednostkę ";
                        }

                        if(nfa.IsNotNull()) {
                            if(nfa.HasAmendmentName) {
                                line += nfa.AmendmentName;
                            } else {
                                line += redactionalUnit.GetDescription();
                            }
                        } else {
                            line += redactionalUnit.GetDescription();
                        }
                        // The number attribute is preferred, and nr is used only when number is
                        // absent.
                        if(element.Attribute("number").IsNotNull()) {
                            line = String.Concat(line, " ", element.Attribute("number").Value());
                        } else if(element.Attribute("nr").IsNotNull()) {
                            line = String.Concat(line, " ", element.Attribute("nr").Value());
                        }
                        // Removed units with empty text print no line at all, although the heading
                        // above has already been written for them.
                        if(element.Value() != String.Empty) {
                            line += " w brzmieniu: ";
                            line += String.Format("„{0}”", element.Value());
                            // Item lines sit 10 points to the right of the heading.
                            builder.WriteLine(line, 10d, false, ParagraphAlignment.Left, leftIdent + 10d);
                        }
                    }
                } else if(removeNodeBefore.Value() != String.Empty) {
                    builder.WriteLine("Usunięto:", 10d, false, ParagraphAlignment.Left, leftIdent);
                    builder.WriteLine(String.Format("„{0}”", x.GetAnyElement("before").Value()), 10d, false, ParagraphAlignment.Left, leftIdent+25d);
                }
            } else if(x.Name.LocalName == "add") {
                // Added units are the direct children of "add" itself, with no "before" wrapper.
                // The heading counts them, and each line is built the same way as for removals.
                if(x.Elements().Count() > 1) {
                    builder.WriteLine("Dodano elementy:", 10d, false, ParagraphAlignment.Left, leftIdent);
                } else {
                    builder.WriteLine("Dodano element:", 10d, false, ParagraphAlignment.Left, leftIdent);
                }

                foreach(XElement element in x.Elements()) {
                    RedactionalUnit redactionalUnit = element.Name.LocalName.GetRedactionalUnit();
                    Solmeren.Common.Attributes.NumberFormatAttribute nfa = redactionalUnit.GetNumberFormat();
                    string line = String.Empty;

                    if(redactionalUnit == RedactionalUnit.Artykul || redactionalUnit == RedactionalUnit.InisgitaPar
                    || redactionalUnit == RedactionalUnit.Punkt || redactionalUnit == RedactionalUnit.Pro || redactionalUnit == RedactionalUnit.Litera
                    || redactionalUnit == RedactionalUnit.Tiret || redactionalUnit == RedactionalUnit.Liquid
                    || redactionalUnit == RedactionalUnit.PreConstitutionSubject || redactionalUnit == RedactionalUnit.PreConstitutionSentence) {
                        line += "Element ";
                    } else if(redactionalUnit == RedactionalUnit.Czesc || redactionalUnit == RedactionalUnit.Rozdzial || redactionalUnit == RedactionalUnit.Dzial
                        || redactionalUnit == RedactionalUnit.Ksiega || redactionalUnit == RedactionalUnit.Hearing) {
                        line += "Jednostkę ";
                    }

                    if(nfa.IsNotNull()) {
                        if(nfa.HasAmendmentName) {
                            line += nfa.AmendmentName;
                        } else {
                            line += redactionalUnit.GetDescription();
                        }
                    } else {
                        line += redactionalUnit.GetDescription();
                    }

                    if(element.Attribute("number").IsNotNull()) {
                        line = String.Concat(line, " ", element.Attribute("number").Value());
                    } else if(element.Attribute("nr").IsNotNull()) {
                        line = String.Concat(line, " ", element.Attribute("nr").Value());
                    }

                    // As with removals, an added unit with empty text produces no line.
                    if(element.Value() != String.Empty) {
                        line += " w brzmieniu: ";
                        line += String.Format("„{0}”", element.Value());
                        builder.WriteLine(line, 10d, false, ParagraphAlignment.Left, leftIdent + 10d);
                    }
                }
            }

            // Recursion also visits the children of "add", "remove" and "change". Any nested
            // element named "node", "change", "remove" or "add" is reported again, one level
            // deeper.
            if(x.HasElements) {
                foreach(XElement element in x.Elements()) {
                    appendXmlChanges(element, builder, leftIdent + 10d);
                }
            }
        }

        #region private

        /// <summary>
        /// Uses the builder's Writeln, so this spacer takes the builder's current formatting rather
        /// than the explicit size and bold of the other overloads.
        /// </summary>
        private static void WriteLine(this DocumentBuilder builder) {
            builder.Writeln(" ");
        }

        /// <summary>
        /// Writes a paragraph with no left indent.
        /// </summary>
        private static void WriteLine(this DocumentBuilder builder, string text, double size, bool bold, ParagraphAlignment alignment) {
            WriteLine(builder, text, size, bold, alignment, 0d);
        }

        /// <summary>
        /// Inserts a new paragraph at the builder's position, sets its alignment and its left
        /// indent in points, and appends one run whose bold and size are set on the run itself, so
        /// they override the Normal style.
        /// </summary>
        private static void WriteLine(this DocumentBuilder builder, string text, double size, bool bold, ParagraphAlignment alignment, double leftIdent) {
            Paragraph paragraph = builder.InsertParagraph();
            paragraph.ParagraphFormat.Alignment = alignment;
            paragraph.ParagraphFormat.LeftIndent = leftIdent;

            Run run = new Run(builder.Document, text);
            run.Font.Bold = bold;
            run.Font.Size = size;

            paragraph.AppendChild(run);
        }

        #endregion
    }
}
