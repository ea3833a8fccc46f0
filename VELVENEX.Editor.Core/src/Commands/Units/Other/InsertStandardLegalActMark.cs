/*
 * Inserts a legal act built from the editor's mark configuration into the document as formatted
 * content. The act's XML comes from LegalActController.CreateLegalAct and is then completed:
 * footnotes for the issuing bodies are added, an empty trailing paragraph is added unless
 * inserting at the start, and any footnote without a number gets one. The IControllerLegislator
 * passed as a parameter exports that XML to a WordML file in a fresh temporary directory, and that
 * file is loaded into the editor from position 0. The control is made writable for the insertion,
 * and its read-only state afterwards is taken from Mark.IsLocked.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common.Enumerations;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.RootElements.XmlFiles;
using VELVENEX.Configuration.Export;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using System.Windows.Forms;
using static System.StringExtensions;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    public class InsertStandardLegalActMark : InsertLegalActMark
    {
        public InsertStandardLegalActMark(EditorControl control) : base(control)
        {
        }

        /// <summary>
        /// Delegates to drawMarkWithFormatting with the parameters unchanged.
        /// </summary>
        protected override void DrawMark(params EditorCommandParameter[] parameters)
        {
            drawMarkWithFormatting(parameters);
        }

        /// <summary>
        /// Needs an IControllerLegislator among the parameters and throws without one; the optional
        /// bool selects whether blank paragraphs before the caret are cleared after inserting.
        /// </summary>
        private void drawMarkWithFormatting(params EditorCommandParameter[] parameters)
        {
            // ustawienie domyślnych zmiennych
            IControllerLegislator controller = null;
            var insertToStart = false;

            // parametry akcji
            if (parameters.IsNotNull() && parameters.Length > 0)
            {
                // Parameters are told apart only by the runtime type of their Value, and values of
                // other types are ignored. When several values share a type, the last one wins.
                foreach (var parameter in parameters)
                {
                    if (parameter.Value is IControllerLegislator)
                    {
                        controller = parameter.Value as IControllerLegislator;
                    }
                    else if (parameter.Value is bool)
                    {
                        insertToStart = parameter.Value.ToBool();
                    }
                }
            }

            // odtworzenie sekwencji jako tekstu XML
            if (controller.IsNotNull())
            {
                // If the built package has no XmlDocument, nothing is exported or inserted and the
                // read-only state is left untouched.
                var xmlLegalActPackage = LegalActController.CreateLegalAct(Control.ZipxConf.Mark);
                if (xmlLegalActPackage.XmlDocument.IsNotNull())
                {
                    // przypisy tytułu aktu
                    try
                    {
                        // Each footnote of the full title becomes a "przypis" child of the first
                        // "organ-wydajacy" element, in that element's namespace, with id and nr
                        // attributes. For example, footnote Number 3 gets the text "3)".
                        if (Control.ZipxConf.Mark.FullTitle.LegislativeBodyFootnotes != null && Control.ZipxConf.Mark.FullTitle.LegislativeBodyFootnotes.Count() > 0)
                        {
                            var legislativeBodies = xmlLegalActPackage.XmlDocument.GetAnyElement("organ-wydajacy");
                            if (legislativeBodies != null)
                            {
                                foreach (var footnote in Control.ZipxConf.Mark.FullTitle.LegislativeBodyFootnotes)
                                {
                                    legislativeBodies.Add(new XElement(XName.Get("przypis", legislativeBodies.Name.NamespaceName),
                                        new XAttribute("id", footnote.Id), new XAttribute("nr", footnote.Number), new XText($"{footnote.Number})")));
                                }
                            }
                        }
                    }
                    catch
                    {

                    }

					// gdy wstawianie nie na początek dokumentu, to dodanie pustego akapitu

					if (!insertToStart)
					{
						// Appends an empty "akapit" with a newly generated id at the end of the
						// root element, so the exported act ends with an empty paragraph.
						xmlLegalActPackage.XmlDocument.Add(new XElement(XName.Get("akapit", xmlLegalActPackage.XmlDocument.Name.NamespaceName), new XAttribute("id", string.Empty.GenerateId()), new XText(string.Empty)));
					}

					// uzupełnienie przypisów treści legislacyjnej aktu prawnego
					var footnotes =
						from footnote in xmlLegalActPackage.XmlDocument.Descendants()
						where footnote.Name.LocalName == "przypis"
						select footnote;

					// Matches "przypis" by local name in any namespace. Footnotes added above
					// already carry "nr" and are skipped; any other footnote takes its trimmed
					// text as its number.
					foreach (var footnote in footnotes)
					{
						if (!footnote.HasAttribute("nr"))
						{
							footnote.Add(new XAttribute("nr", footnote.Value().Trim()));
						}
					}

                    // wyeksportowanie treści legislacyjnej aktu prawnego do dokumentu WordML
                    var temporaryDirectory = Path.Combine(Path.GetTempPath(), string.Empty.GenerateId());
                    // The directory name is a newly generated id under the system temp path, so
                    // each call writes to its own folder.
                    if (!Directory.Exists(temporaryDirectory))
                    {
                        Directory.CreateDirectory(temporaryDirectory);
                    }

                    // The controller writes the WordML export of the completed XML to this path;
                    // that file is then inserted and finally deleted.
                    var legalActInWordMlDocument = Path.Combine(temporaryDirectory, "aktWordMl.xml");
                    controller.ExportMarkToWordMl(ExportSaveFormat.Doc, xmlLegalActPackage.XmlDocument, temporaryDirectory, Control.ZipxConf, legalActInWordMlDocument);

                    // The control must be writable before the document is changed. DoEvents lets
                    // the UI process the switch before the insertion.
                    if (Control.ReadOnly)
                    {
                        Control.ReadOnly = false;
                        Application.DoEvents();
                    }

                    // ustawienie kursora na początku dokumentu
                    Control.Document.CaretPosition = Control.Document.CreatePosition(0);

                    // załadowanie ostatecznej wersji aktu prawnego
                    Control.Document.CaretPosition = Control.InsertDocument(legalActInWordMlDocument);

                    // Clear empty paragraph by insert into the start
                    if (insertToStart)
                    {
                        try
                        {
                            Application.DoEvents();
                            // The index of the paragraph just before the one holding the caret
                            // after insertion. For example, with the caret in paragraph 5,
                            // paragraphs 4, 3 and so on are checked. Blank ones are deleted until
                            // the first paragraph with text is reached.
                            var bufferIndex = Control.Document.Paragraphs.Get(Control.Document.CaretPosition).Index - 1;
                            if (bufferIndex > 0)
                            {
                                // Walking backwards deletes higher indexes first, so the indexes
                                // still to be visited keep pointing at the same paragraphs.
                                for (var i = bufferIndex; i >= 0; i--)
                                {
                                    var para = Control.Document.Paragraphs[i];
                                    var range = para.Range;
                                    if (range.IsNotNull())
                                    {
                                        var paraText = Control.Document.GetText(range);
                                        if (paraText.Trim().IsNullOrEmpty())
                                        {
                                            Control.Document.Delete(range);
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    // Whatever the state before the insertion, the control ends read-only exactly
                    // when the mark is locked.
                    if (!Control.ReadOnly)
                    {
                        Control.ReadOnly = Control.ZipxConf.Mark.IsLocked;
                        Application.DoEvents();
                    }

                    // usunięcie plików tymczasowych
                    legalActInWordMlDocument.FileDelete();
                    // The file is removed before its directory, so the directory is empty when it
                    // is deleted.
                    temporaryDirectory.DirectoryDelete();
                }
            }
            else
            {
                // Reached when no parameter carried a controller; nothing is built or inserted.
                throw new Exception("Nie przekazano kontrolera VELVENEX.Export!");
            }
        }
    }
}
