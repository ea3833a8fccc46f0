/*
 * Builds the XML element for an internal relation (an attachment, a binary attachment, a
 * justification or an OSR document) and pastes its exported rendering at the top of the editor
 * document. Execute checks that parameters exist and passes them to drawHeader, which unpacks them
 * by position or id and calls getInternalRelationXml. drawHeader stores the result in Xml, exports
 * it through the supplied IControllerLegislator into a temporary file and inserts that file at
 * position 0. getInternalRelationXml uses getNumber and getDate to compose the act reference line,
 * and it touches no editor state. After insertion, blank paragraphs at the caret are trimmed, and
 * tracking-changes marking brackets the whole edit.
 */
using VELVENEX.Configuration.Export;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands.Units.Other;
using VELVENEX.Editor.Core.Controls;
using DevExpress.XtraRichEdit.API.Native;
using Solmeren.Common;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.MarkElements;
using Solmeren.Zipx.Package.Properties.RelationsElements;
using CommonShared;
using CommonShared.Extensions;
using CommonShared.Enumerations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VELVENEX.Editor.Core.Commands.Units.Other
{
    /// <summary>
    /// Polecenie dopisania załącznika
    /// </summary>
    public sealed class AppendAttachmentUnit : EditorCommand
    {
        /// <summary>
        /// Xml zawierający utworzony element z załącznikiem
        /// </summary>
        public XElement Xml { get; private set; }

        /// <summary>
        /// Identyfikator polecenia
        /// </summary>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendAttachmentUnitEditorCommandId; }
        }

        /// <summary>
        /// Tworzy instancję polecenia dopisania załącznika
        /// </summary>
        /// <param name="control">Instancja kontroli tekstu</param>
        public AppendAttachmentUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Rysuje nagłówek załącznika
        /// </summary>
        /// <param name="parameters">Parametry wejściowe: 
        /// 0- relacja wewnętrzna typu {InternalRelation}, 
        /// 1- opcjonalny parametr typu {bool} determinujący rysowanie załącznika w orientacji
        /// 2- parametr typu {IControllerLegislator} dostarcządzą metody tworszenia obiektu oraz metody związane z eksportem
        /// </param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // Only null or zero-length arrays are rejected here. A first parameter whose value is
            // not an InternalRelation still passes, and drawHeader then leaves Xml null and
            // inserts nothing.
            if (parameters == null)
            {
                throw new ArgumentNullException("Nie wskazano InternalRelation. Parametrów nie ma.");
            }

            if (parameters.Length == 0)
            {
                throw new ArgumentNullException("Nie wskazano InternalRelation.");
            }

            drawHeader(parameters);
        }

        /// <summary>
        /// Pobiera z przekazanego obiektu relacji wewnętrznej XML z word Ml-em załącznika
        /// </summary>
        /// <param name="ai">Relacja wewnętrzna</param>
        /// <param name="landscape">Określa czy wrzucony załącznik ma być ustawiony w orientacji pionowej 
        /// czy poziomej</param>
        /// <param name="zipxConf">Konfiguracja plikuZIPX</param>
        /// <param name="footnotes">Słownik przypisów edytora, używany do uzgdonienia
        /// przypisów w tytule załącznika z przypisami pliku word ML</param>
        /// <param name="addEmptyParagraph">Określa czy dodawać pusty akapit po załączniku</param>
        /// <returns>Obiekt XML z załącznikiem</returns>
        public XElement getInternalRelationXml(InternalRelation ai, bool landscape, IZipxConfiguration zipxConf,
            List<HyperlinkInfo> footnotes, bool addEmptyParagraph)
        {
            // A null relation yields null, which drawHeader treats as nothing to insert.
            if (ai == null)
            {
                return null;
            }

            // The root element name follows the relation type: "zalacznik" for any type not listed
            // below (so also Attachment and AttachmentTable), and "zalacznik_bin", "uzasadnienie"
            // or "osr" for the three special types.
            string redactionalUnit = "zalacznik";
            if (ai.RelationType == InternalRelationType.AttachmentBinary)
            {
                redactionalUnit = "zalacznik_bin";
            }
            else if (ai.RelationType == InternalRelationType.Justification)
            {
                redactionalUnit = "uzasadnienie";
            }
            else if (ai.RelationType == InternalRelationType.OsrDocument)
            {
                redactionalUnit = "osr";
            }

            XElement unit = new XElement(N(redactionalUnit));
            unit.Add(new XAttribute("id", ai.Id));
            unit.Add(new XAttribute("nr", ai.Number));

            // Only binary attachments carry their file name, in the "nazwa" attribute.
            if (ai.RelationType == InternalRelationType.AttachmentBinary)
            {
                unit.Add(new XAttribute("nazwa", ai.FileName));
            }

            //Dodanie sekcji tekst jednolity
            if (ai.RelationType != InternalRelationType.Justification &&
                ai.RelationType != InternalRelationType.OsrDocument)
            {
                // The do-aktu reference line is built only for attachment-like types.
                // Justifications and OSR documents get just id, nr, the title and the optional
                // paragraph.
                XElement doAktu = new XElement(N("do-aktu"));
                doAktu.Add(new XText("Załącznik"));

                // With a parent set, the attachment is nested and the line reads "Załącznik Nr x
                // do Załącznika Nr y". Otherwise the line refers to the legal act itself.
                if (ai.Parent.IsNotNullOrEmpty())
                {
                    if (ai.Number.IsNotNullOrEmpty())
                    {
                        string numberAttachment = ai.Number;
                        // For a dotted number, only the part from the last dot on is kept before
                        // Remove(".") is applied; for "2.3" the substring is ".3". A number
                        // without a dot is used whole.
                        if (numberAttachment.Contains("."))
                        {
                            numberAttachment = numberAttachment.Substring(numberAttachment.LastIndexOf("."))
                                .Remove(".");
                        }

                        doAktu.Add(new XText(" Nr " + numberAttachment));
                    }

                    doAktu.Add(new XText(" do Załącznika"));

                    //Pobranie elementu ektórego dotyczy
                    var parent = zipxConf.InternalRelations.Where(i => i.Id == ai.Parent).FirstOrDefault();

                    // The parent is looked up by id among zipxConf.InternalRelations. If it is not
                    // found or has no number, the line ends with "do Załącznika" and gets no
                    // parent number.
                    if (parent.IsNotNull() && parent.Number.IsNotNullOrEmpty())
                    {
                        string number = parent.Number;
                        if (number.Contains("."))
                        {
                            number = number.Substring(number.LastIndexOf("."))
                                .Remove(".");
                        }

                        doAktu.Add(new XText(" Nr " + number));
                    }
                }
                else
                {
                    // If the relation has no number, the attachment count is never checked and the
                    // text goes straight on to " do " and the act type.
                    if (ai.Number.IsNotNullOrEmpty() &&
                        zipxConf.IsNotNull() &&
                        zipxConf.InternalRelations.IsNotNull())
                    {
                        // Jeżeli ilość relacji wewnętrznych będących załącznikami jest
                        // większa niż jeden to trzeba dopisać numer załącznika do "tekstu jednolitego"
                        if (zipxConf.InternalRelations.Where(ir => ir.RelationType == InternalRelationType.Attachment ||
                                                              ir.RelationType == InternalRelationType.AttachmentBinary ||
                                                              ir.RelationType == InternalRelationType.AttachmentTable)
                                                              .Count() > 1)
                        {
                            doAktu.Add(new XText(" Nr " + ai.Number));
                        }
                    }
                    // The act type is written as its category when UpperFirstLetterLegalActType is
                    // set, otherwise as its genitive name. It is followed by the act number, a
                    // line break, the first legislative body in the genitive, another break and
                    // the date.
                    doAktu.Add(new XText(" do " +
                        ((zipxConf.DocumentOptions.Zalacznik.UpperFirstLetterLegalActType) ?
                            zipxConf.Mark.FullTitle.Type.GetCategory() :
                            zipxConf.Mark.FullTitle.Type.GetGenitiveName())));

                    // getNumber may return an empty string, in which case the text runs straight
                    // on to the nl element.
                    doAktu.Add(new XText(getNumber(zipxConf)));
                    doAktu.Add(new XElement(N("nl")));
                    doAktu.Add(new XText(zipxConf.Mark.FullTitle.LegislativeBodies.First.Genetive));
                    doAktu.Add(new XElement(N("nl")));
                    // getDate gives the act's own date, a blank date placeholder with the current
                    // year, or an empty string, depending on the configuration.
                    doAktu.Add(new XText(getDate(zipxConf)));
                }
                //Dodanie przypisu jeżeli wykorzystano w nim link
                if (footnotes.IsNotNull() && footnotes.Count > 0)
                {
                    // Footnotes not flagged TitleFootNote go into do-aktu. Flagged ones are added
                    // to tytul further down, but only when the relation has a title.
                    var tempFootNotes = footnotes.Where(f => !f.TitleFootNote);

                    foreach (var item in tempFootNotes)
                    {
                        // Each footnote's id is its NavigateUri with the footnote hyperlink type
                        // description removed; its nr attribute and its text are both the
                        // hyperlink text.
                        doAktu.Add(new XElement(N("przypis"),
                          new XAttribute("id", item.NavigateUri.Remove(HyperlinkType.Footnote.GetDescription())),
                          new XAttribute("nr", item.Text),
                          new XText(item.Text)));
                    }
                }

                unit.Add(doAktu);
            }

            // tytul is emitted when there is a title or landscape orientation is requested. A
            // landscape attachment without a title therefore still gets a tytul holding only the
            // page-break marker.
            if (ai.Title.IsNotNullOrEmpty() || landscape)
            {
                XElement tytul = new XElement(N("tytul"));

                // The landscape page break is added before any title text, so it opens the tytul
                // element.
                if (landscape)
                {
                    tytul.Add(new XElement(N("podzial-strony"),
                        new XAttribute("orientacja", OrientationAttribute.GetValue(Solmeren.Common.LegalActXml.Enumerations.OrientationValues.Landscape))));
                }

                if (ai.Title.IsNotNullOrEmpty())
                {
                    // The title is trimmed, CRLF pairs become vertical tabs, and the text is split
                    // on vertical tabs, so vertical tabs already in the title also start new
                    // lines. For example, "A\r\nB" becomes text "A", an nl element, then text "B",
                    // with no nl after the last line.
                    string title = ai.Title.Trim().Replace("\r\n", "\v");
                    string[] titleLines = title.Split('\v');
                    for (int i = 0; i < titleLines.Length; i++)
                    {
                        tytul.Add(new XText(titleLines[i]));
                        if (i != titleLines.Length - 1)
                        {
                            tytul.Add(new XElement(N("nl")));
                        }
                    }
                    //Jeżeli tytuł zawiera przypisy to dopisujęmy je do sekcji xml
                    if (footnotes.IsNotNull() && footnotes.Count > 0)
                    {
                        var tempFootNotes = footnotes.Where(f => f.TitleFootNote);

                        foreach (var item in tempFootNotes)
                        {
                            tytul.Add(new XElement(N("przypis"),
                              new XAttribute("id", item.NavigateUri.Remove(HyperlinkType.Footnote.GetDescription())),
                              new XAttribute("nr", item.Text),
                              new XText(item.Text)));
                        }
                    }
                }

                unit.Add(tytul);
            }

            // The trailing akapit holds an empty text node. drawHeader passes true here unless the
            // AddEmptyParagraph parameter says otherwise.
            if (addEmptyParagraph)
            {
                unit.Add(new XElement(N("akapit"), new XText("")));
            }

            return unit;
        }

        /// <summary>
        /// Rysuje nagłówek załącznika
        /// </summary>
        /// <param name="parameters">Parametry wejściowe: 
        /// 0- relacja wewnętrzna typu {InternalRelation}, 
        /// 1- opcjonalny parametr typu {bool} determinujący rysowanie załącznika w orientacji
        /// 2- parametr typu {IControllerLegislator}
        /// 3- Parametr typu {List<HyperlinkInfo>} zawierający przypisy edytora,
        /// potrzebne do uzgadnaiania przypisów między załącznikami
        /// 4- Parametr typu {bool} określający czy dodawać pusty akapit po załączniku
        /// </param>
        private void drawHeader(EditorCommandParameter[] parameters)
        {
            // The relation must be the first parameter. Any other value type becomes null, which
            // ends the command with Xml null.
            var ai = parameters[0].Value as InternalRelation;
            var landscape = false;
            var addEmptyParagragh = true;

            // Landscape is read only from index 1, and only when that parameter carries the
            // landscape id. The empty-paragraph flag, by contrast, is found by id at any index.
            if (parameters.Length > 1 && parameters[1].Id == EditorCommandParameterId.PageLandscapeCommandParameterID)
            {
                landscape = (bool)parameters[1].Value;
            }

            var parameter = parameters.Where(x => x.Id == EditorCommandParameterId.AddEmptyParagraphCommandParameterId).FirstOrDefault();

            if (parameter.IsNotNull())
            {
                addEmptyParagragh = parameter.Value.ToBool();
            }

            //Pobranie przypisów parameter.value to element typu List<HyperlinkInfo> 
            List<HyperlinkInfo> footnotes = null;
            // Footnotes are taken only from index 3, and only when its value is a
            // List<HyperlinkInfo>. Otherwise null is passed and no przypis elements are produced.
            if (parameters.Length > 3 && parameters[3].Value is List<HyperlinkInfo>)
            {
                footnotes = parameters[3].Value as List<HyperlinkInfo>;
            }

            // Xml is assigned before the controller check, so it keeps the built element even if
            // the command then throws for a missing controller.
            Xml = getInternalRelationXml(ai, landscape, Control.ZipxConf, footnotes, addEmptyParagragh);
            if (Xml == null)
            {
                return;
            }

            IControllerLegislator legislatorController = null;
            // The controller is expected at index 2. Without it nothing is exported or inserted.
            if (parameters.Length > 2)
            {
                legislatorController = parameters[2].Value as IControllerLegislator;
            }

            if (legislatorController == null)
            {
                throw new Exception("Nie przekazano kontrolera IControllerLegislator!");
            }

            // The export always writes to the same file name in the configured temporary
            // directory, and InsertDocument then reads that file back.
            string path = Path.Combine(Control.ZipxConf.Settings.TemporaryDirectory, "aktWordMl.xml");
            
            try
            {
                // Control.TrackingChanges governs the BeforeMarkAs/AfterMarkAs pair. Whether the
                // inserted range is marked as added, and whether blank paragraphs are only marked
                // as deleted, depends instead on ZipxConf.UnitTrackingChanges.TrackingChangesMode.
                // The finally block runs AfterMarkAs even if export or insertion throws.
                if (Control.TrackingChanges) Control.BeforeMarkAs(null);


                legislatorController.ExportAttachmentToWordMl(ExportSaveFormat.Docx, Xml,
                Control.ZipxConf.Settings.TemporaryDirectory, Control.ZipxConf, path);

                // The caret is moved to the document start so the content is inserted at the top.
                // It is then set to the position InsertDocument returns, which the added-range
                // marking and the cleanup loop rely on.
                Control.Document.CaretPosition = Control.Document.CreatePosition(0);
                Control.Document.CaretPosition = Control.InsertDocument(path);

                if (Control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                {
                    // The range from 0 to the caret covers the inserted content because insertion
                    // started at position 0.
                    Control.MarkAsAdded(Control.Document.CreateRange(0, Control.Document.CaretPosition.ToInt()), null);
                }

                // Any exception raised while trimming ends the cleanup without propagating; the
                // inserted content and the tracking marks stay in place.
                try
                {
                    // Walks backwards from the caret over paragraphs whose text is empty or
                    // whitespace only. For each, it moves the caret to one position before the
                    // paragraph start and deletes the paragraph, stopping at the first paragraph
                    // with text or at a null range.
                    while (true)
                    {
                        DocumentRange range = Control.Document.Paragraphs.Get(Control.Document.CaretPosition).Range;
                        if (range == null)
                            break;

                        string text = Control.Document.GetText(range);
                        if (!string.IsNullOrEmpty(text.Trim()))
                            break;

                        Control.Document.CaretPosition = Control.Document.CreatePosition(range.Start.ToInt() - 1);

                        // Jeżeli śledzenie zmian włączone, to pusty akapit jest tylko oznaczany do usunięcia, a fizyczne
                        // usunięcie będzie możliwe dopiero w chwili akceptacji zmian (by można było je cofnąć).
                        if (Control.ZipxConf.UnitTrackingChanges.TrackingChangesMode)
                        {
                            // In tracking mode only one blank paragraph is marked, and the loop
                            // then ends.
                            Control.MarkAsDeleted(range, null);
                            break;
                        }
                        Control.Document.Delete(range);
                    }
                }
                catch
                {
                }
            }
            finally
            {
                if (Control.TrackingChanges) Control.AfterMarkAs(null);
            }

        }

        /// <summary>
        /// Pobiera format zapisu numeru
        /// </summary>
        /// <param name="zipxConf">Konfiguracja zalacznika</param>
        /// <returns>Format zapisu numeru</returns>
        private string getNumber(IZipxConfiguration zipxConf)
        {
            // Returns " Nr " followed by the act's default number; a number "12" gives " Nr 12".
            string number = " Nr ";
            // Without a default number, ShowAlways decides the result. If set, it is " Nr "
            // followed by NumberEmptySpaceCount copies of the first character of
            // NumberEmptySpace's category text (a count of 5 gives five such characters). If not
            // set, it is an empty string.
            string numberFromConfiguration = zipxConf.Mark.FullTitle.Numbers.GetNumberText(MarkNumberType.Default);
            if (!string.IsNullOrEmpty(numberFromConfiguration))
            {
                number += numberFromConfiguration;
            }
            else
            {
                // Numer
                if (zipxConf.DocumentOptions.LegalActHeader.Number.ShowAlways)
                    number += string.Empty.PadLeft(
                        zipxConf.DocumentOptions.LegalActHeader.NumberEmptySpaceCount,
                        zipxConf.DocumentOptions.LegalActHeader.NumberEmptySpace.GetCategory()[0]);
                else
                    number = string.Empty;
            }

            return number;
        }

        /// <summary>
        /// Pobiera format zapisu daty
        /// </summary>
        /// <param name="zipxConf">Konfiguracja zalacznika</param>
        /// <returns>Format zapisu daty</returns>
        private string getDate(IZipxConfiguration zipxConf)
        {
            // DateTime.MinValue and 1 January 1900 both count as an unset date.
            var date = " r.";
            if (zipxConf.Mark.FullTitle.Date != DateTime.MinValue &&
                zipxConf.Mark.FullTitle.Date != Convert.ToDateTime("1900-01-01"))
            {
                // "r." is removed from GetDateName's result and the text is trimmed before " r."
                // is appended, so the suffix appears once with a single leading space.
                string formatedDate = zipxConf.Mark.FullTitle.Date.GetDateName("z dnia").Remove("r.").Trim() + date;
                return formatedDate;
            }
            else
            {
                // Data
                if (zipxConf.DocumentOptions.LegalActHeader.Date.ShowAlways)
                {
                    string datePadding = string.Empty;
                    // The placeholder is "z dnia", then DateEmptySpaceCount copies of the first
                    // character of DateEmptySpace's category text, then the current year and "
                    // r.". No space follows "z dnia" beyond what the padding supplies.
                    string year = DateTime.Now.Year.ToString();

                    datePadding = string.Empty.PadLeft(
                        zipxConf.DocumentOptions.LegalActHeader.DateEmptySpaceCount,
                        zipxConf.DocumentOptions.LegalActHeader.DateEmptySpace.GetCategory()[0]);

                    string emptyDate = string.Format("z dnia{0}{1}{2}", datePadding, year, date);

                    return emptyDate;
                }
                else
                    return string.Empty;
            }
        }
    }
}
