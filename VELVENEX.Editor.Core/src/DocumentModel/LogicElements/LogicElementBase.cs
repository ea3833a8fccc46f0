/*
 * Converts the rich-edit content behind a logic element of the document into the legal-act XML.
 * Each derived element supplies its own command id and its GetXml and GetSimpleXml output, and
 * builds on the shared helpers here. AddRunsContent walks the text runs of a paragraph and turns
 * field codes into link, footnote or island elements and pictures into image links. Plain text
 * becomes fragment elements that carry formatting, tracked-change colours and inline comments.
 * GetChildrenXml then nests the XML of child logic elements recursively, skipping removed ones.
 */
using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.RootElements.Common;
using CommonShared.Extensions;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Image=System.Drawing.Image;
using ParagraphAlignment=DevExpress.XtraRichEdit.Model.ParagraphAlignment;
using UnderlineType=DevExpress.XtraRichEdit.Model.UnderlineType;
using StrikeoutType=DevExpress.XtraRichEdit.Model.StrikeoutType;

namespace VELVENEX.Editor.Core.DocumentModel.LogicElements
{
    /// <summary>
    /// Base for every logic element. It keeps the backing DocumentElement, a lazily cached text and
    /// a list of child logic elements that forms the logic tree.
    /// </summary>
    internal abstract class LogicElementBase : ILogicElement
    {
        /// <summary>
        /// Child logic elements in insertion order. It is created by the private constructor, so
        /// every instance has a non-null list, and it is exposed through Elements.
        /// </summary>
        private List<ILogicElement> m_Elements;
        /// <summary>
        /// Cached text of the element. It stays null until Text is first read. Derived classes may
        /// set it directly, and a non-null value is then returned as is.
        /// </summary>
        protected string m_Text;

        public abstract EditorCommandId CommandId { get; }

        public abstract XElement RemoveStartNumber(XElement element, string startText);

        public abstract string GetStartText();

        public abstract XElement GetXml();

        public abstract XElement GetSimpleXml();

        public bool IsRemoved { get; set; }
        public bool IsStructured { get; set; }

        public IList<ILogicElement> Elements => m_Elements;

        public DocumentElement DocumentElement { get; private set; }

        /// <summary>
        /// Lazy getter. The first read copies DocumentElement.Text, or an empty string when there
        /// is no backing element, and later reads return that cached value even if the document
        /// text has changed since.
        /// </summary>
        public virtual string Text
        {
            get
            {
                if (m_Text.IsNull())
                {
                    if (DocumentElement != null)
                        m_Text = DocumentElement.Text;
                    else
                        m_Text = string.Empty;
                }
                return m_Text;
            }
        }

        /// <summary>
        /// Null when there is no backing element or it is not attached to a document, so callers
        /// such as GetCommand() and the comment lookup must handle null.
        /// </summary>
        public EditorControl Control
        {
            get
            {
                if (DocumentElement != null && DocumentElement.Document != null)
                    return DocumentElement.Document.Control;
                return null;
            }
        }

        /// <summary>
        /// Private so that the list is always initialised through the public constructor's this()
        /// chain.
        /// </summary>
        private LogicElementBase()
        {
            m_Elements = new List<ILogicElement>();
        }

        /// <summary>
        /// Clone creates copies through Activator with a single DocumentElement argument, so every
        /// derived class needs a matching public constructor.
        /// </summary>
        public LogicElementBase(DocumentElement documentElement) : this()
        {
            DocumentElement = documentElement;
        }

        public IEditorCommand GetCommand()
        {
            return GetCommand(Control);
        }

        /// <summary>
        /// Builds one instance of each command type registered on the control, passing the control
        /// to its constructor. It returns the first instance whose Id equals CommandId and disposes
        /// the others. It returns null when the control is null or no type matches, and the caller
        /// owns and should dispose the returned command.
        /// </summary>
        public IEditorCommand GetCommand(EditorControl control)
        {
            if (control.IsNotNull())
            {
                //  Znajdź implementację tego interfejsu oraz porównaj Id żeby znaleźć właściwy
                foreach (var item in control.EditorCommandTypes)
                {
                    // The command types are instantiated only to read their Id, so creating them
                    // must have no lasting side effects.
                    var command = Activator.CreateInstance(item, new object[] { control }) as IEditorCommand;
                    if (command.Id == CommandId)
                        return command;
                    // Non-matching commands are disposed right away, so only the returned instance
                    // stays alive.
                    command.Dispose();
                    command = null;
                }
            }
            return null;
        }

        /// <summary>
        /// Zwraca tekst containera bez szczegółów przypisów czyli znaczników komórenk i numerów przypisych
        /// </summary>
        public string GetTextWithoutFootnotes()
        {
            // The result stays empty when there is no backing element or it yields no runs.
            string result = string.Empty;
            if (DocumentElement.IsNotNull())
            {
                IList<TextRunBase> runs = DocumentElement.GetRuns();
                if (runs.IsNotNull())
                {
                    // inLink marks the field-code instruction runs between a field start and a
                    // field end. lastInLink marks the single run right after the field end, which
                    // holds the field result, for example a footnote number.
                    bool inLink = false;
                    bool lastInLink = false;
                    foreach (var run in runs)
                    {
                        // Inline pictures add nothing to the text.
                        if (run is InlinePictureRun == false)
                        {
                            if (run is FieldCodeStartRun)
                                inLink = true;
                            else if (run is FieldCodeEndRun)
                            {
                                inLink = false;
                                // The next text run is the visible result of the field. It is
                                // dropped by the lastInLink branch below, so footnote numbers do
                                // not reach the text.
                                lastInLink = true;
                            }
                            else
                            {
                                var value = string.Empty;
                                // czy to indeks dolny lub górny
                                if (!inLink && run.Script == CharacterFormattingScript.Superscript)
                                    value += "[";
                                // Celowo nie korzystam z propery RUN.TEXT bo to z jakiegoś powodu reformattuje cały akapit i generuje np 'fntár4'

                                value += run.GetPlainText(DocumentElement.PieceTable.TextBuffer);
                                // czy to indeks dolny lub górny
                                if (!inLink && run.Script == CharacterFormattingScript.Superscript)
                                    value += "]";

                                // Instruction text inside a field never goes into the result.
                                if (inLink)
                                {
                                    var v = value.Trim();
                                    Match matchF = Regex.Match(v, @"HYPERLINK\s?\""fnote://(?<ID>[a-zA-Z0-9-]+)\""");
                                    if (matchF != null && matchF.Success)
                                    { }
                                }
                                else
                                if (lastInLink)
                                    lastInLink = false;
                                else
                                    // zachowujemy to co nie jest przypisem
                                    result += value;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Flattens the text to one line by turning carriage returns and vertical tabs (the
        /// in-paragraph line break) into spaces, stripping characters that are invalid in XML and
        /// trimming. For example "Ala\rma" gives "Ala ma". It falls back to the element's own
        /// single-line text when the cached text is empty.
        /// </summary>
        public string GetSingleLineText()
        {
            if (Text.IsNotNullOrEmpty())
                return StringExtensions.StripNonValidXMLCharacters(Text.Replace("\r", " ").Replace("\x000B", " ")).Trim();
            else
            if (DocumentElement != null)
                return DocumentElement.GetSingleLineText();
            return string.Empty;
        }

        /// <summary>
        /// Unlike Text, this is not cached and reads the current text from the document element on
        /// every call.
        /// </summary>
        public string GetText()
        {
            if (DocumentElement != null)
                return DocumentElement.GetText();
            return string.Empty;
        }

        /// <summary>
        /// Adds the child to the logic tree without checking for duplicates or setting any parent
        /// link.
        /// </summary>
        public void AddElement(ILogicElement element)
        {
            m_Elements.Add(element);
        }

        /// <summary>
        /// Removes only the first occurrence of the child, and does nothing when it is absent.
        /// </summary>
        public void RemoveElement(ILogicElement element)
        {
            m_Elements.Remove(element);
        }

        /// <summary>
        /// Deep copy. It creates a new instance of the runtime type over the same DocumentElement
        /// and clones each child recursively. The document element itself is shared, not copied.
        /// </summary>
        public ILogicElement Clone()
        {
            // The cached text is not carried over, so the copy reads it again from the
            // DocumentElement on first use.
            ILogicElement result = Activator.CreateInstance(GetType(), new object[] { DocumentElement }) as ILogicElement;
            if (result != null)
            {
                // The copy always starts as not removed and not structured, whatever the source
                // flags were.
                result.IsRemoved = false;
                result.IsStructured = false;
                foreach (var item in m_Elements)
                {
                    result.Elements.Add(item.Clone());
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Appends to x the XML of the whole subtree of child logic elements, depth first.
        /// </summary>
        public void GetChildrenXml(XElement x)
        {
            GetChildrenXml(x, this);
        }

        /// <summary>
        /// Each child's own XML is filled with its descendants before it is added to x, so the
        /// nesting in the XML mirrors the logic tree.
        /// </summary>
        private void GetChildrenXml(XElement x, ILogicElement e)
        {
            foreach (var level2 in e.Elements)
            {
                // A removed child is skipped together with its whole subtree, even when its
                // descendants are not marked removed.
                if (!level2.IsRemoved)
                {
                    var y = level2.GetXml();
                    // A child whose GetXml returns null is skipped, and so are its children.
                    if (y != null)
                    {
                        GetChildrenXml(y, level2);

                        x.Add(y);
                    }
                }
            }
        }

        /// <summary>
        /// Puts a local name into the legal-act namespace supplied by NamespaceHelper, so that
        /// every element built here shares one namespace.
        /// </summary>
        protected XName N(string localName)
        {
            return NamespaceHelper.N(localName);
        }

        /// <summary>
        /// Defaults to this element's DocumentElement. Paragraphs are walked run by run; any other
        /// element adds its plain Text as one text node. The returned element may differ from
        /// parent, because the run-level overload can replace it, so callers must keep using the
        /// return value.
        /// </summary>
        protected XElement AddRunsContent(XElement parent, DocumentElement documentElement = null, Func<TextRunBase, CheckMethodResult> checkMethod = null)
        {
            if (documentElement.IsNull())
                documentElement = DocumentElement;

            if (documentElement != null)
            {
                if (documentElement is ParagraphElement)
                {
                    ParagraphElement paragraph = documentElement as ParagraphElement;
                    // Only the runs between the paragraph's first and last run index are taken, so
                    // the runs of neighbouring paragraphs stay out.
                    var runs = documentElement.GetRuns(paragraph.InnerParagraph.FirstRunIndex, paragraph.InnerParagraph.LastRunIndex);
                    parent = AddRunsContent(parent, documentElement, runs, checkMethod);
                }

                else
                    parent.Add(new XText(documentElement.Text));
            }
            return parent;
        }

        /// <summary>
        /// A single pass over the runs that keeps state for field codes. A field start opens a link
        /// element, the instruction runs that follow set its kind and target, and the field end
        /// marks the next run as the visible link text. All other runs become formatted fragments.
        /// checkMethod can stop the walk at any run by returning Break.
        /// </summary>
        protected XElement AddRunsContent(XElement parent, DocumentElement documentElement, IList<TextRunBase> runs, Func<TextRunBase, CheckMethodResult> checkMethod = null)
        {
            // inLink is true while instruction runs are being read. lastInLink is true only for
            // the one run after a field end, which is added as the link text and clears the flag.
            bool inLink = false;
            bool lastInLink = false;
            // The link element being built for the current field. It may be replaced below by a
            // przypis or wyspa element.
            XElement link = null;

            // List numbering text, such as "1)" or "a)", is written as leading text only for
            // paragraph and table-cell parents, and only when it is not blank.
            if (parent.Name.LocalName == "akapit" || parent.Name.LocalName == "komorka")
            {
                if (documentElement is ParagraphElement)
                {
                    ParagraphElement paragraph = documentElement as ParagraphElement;
                    if (paragraph.IsNotNull() && paragraph.InnerParagraph.IsNotNull() && paragraph.InnerParagraph.HasNumberingListIndex())
                    {
                        // Sprawdzamy czy istnieje numeracja
                        string leftList = paragraph.InnerParagraph.GetNumberingListTextEx();
                        if (leftList.IsNotNullOrEmpty() && leftList.Trim().IsNotNullOrEmpty())
                            parent.Add(new XText(leftList));
                    }
                }
            }

            // Runs are handled strictly in document order, because the field-code flags depend on
            // the sequence start, instruction, end, result.
            foreach (TextRunBase run in runs)
            {
                // Usuwamy artefakty programu edycyjnego
                if (checkMethod.IsNotNull() && checkMethod(run) == CheckMethodResult.Break)
                    break;

                // A picture becomes an image link. Its return value replaces parent, although the
                // current helper returns the same element.
                if (run is InlinePictureRun)
                    parent = AddImageRunContent(parent, run);

                else if (run is FieldCodeStartRun)
                {
                    // A new link gets a generated id and, until an instruction run says otherwise,
                    // the Hidden type.
                    inLink = true;
                    link = new XElement(N("link"), new XAttribute("id", "".GenerateId()));
                }
                else if (run is FieldCodeEndRun)
                {
                    // The field result comes in the next run, so this run only switches the state.
                    inLink = false;
                    lastInLink = true;
                }
                else
                {
                    // The text is read straight from the piece table's text buffer.
                    string text = run.GetPlainText(documentElement.PieceTable.TextBuffer);

                    if (inLink)
                    {
                        // Hidden stays the type for instructions that match none of the known
                        // schemes. Any later instruction run of the same field sets the typ
                        // attribute again.
                        LinkTypeValues linkType = LinkTypeValues.Hidden;

                        var v = text.Trim();
                        Match matchF = Regex.Match(v, @"HYPERLINK\s?\""fnote://(?<ID>[a-zA-Z0-9-]+)\""");
                        Match matchI = Regex.Match(v, @"HYPERLINK\s?\""island://(?<ID>[a-zA-Z0-9-\.]+)\""");
                        Match matchAE = Regex.Match(v, @"HYPERLINK\s?\""ae://(?<ID>[^\""]+)\""");
                        Match matchAA = Regex.Match(v, @"HYPERLINK\s?\""aa://(?<ID>[^\""]+)\""");
                        Match matchAC = Regex.Match(v, @"HYPERLINK\s?\""ac://(?<ID>[^\""]+)\""");
                        Match matchAR = Regex.Match(v, @"HYPERLINK\s?\""ar://(?<ID>[^\""]+)\""");

                        // A footnote link swaps the link element for a przypis element whose id is
                        // the upper-cased footnote ID. Because it is no longer named link, no typ
                        // attribute is added to it.
                        if (matchF != null && matchF.Success)
                            link = new XElement(N("przypis"), new XAttribute("id", matchF.Groups["ID"].Value.ToUpper()));
                        else if (matchI.IsNotNull() && matchI.Success && matchI.Groups["ID"].Success)
                        {
                            linkType = LinkTypeValues.Island;
                            // The island href keeps its full name. Only its extension chooses the
                            // island type.
                            string islandHref = matchI.Groups["ID"].Value.Trim();
                            string islandExt = islandHref.FileGetExt(true);
                            IslandTypeValues islandType = IslandTypeValues.Docx;
                            // The extensions docx, xlsx and pdf map to their types. Any other
                            // extension keeps the Docx default.
                            switch (islandExt)
                            {
                                case "docx":
                                    islandType = IslandTypeValues.Docx;
                                    break;
                                case "xlsx":
                                    islandType = IslandTypeValues.EXCEL;
                                    break;
                                case "pdf":
                                    islandType = IslandTypeValues.PDF;
                                    break;
                            };

                            // An island swaps the link for a wyspa element that is marked as
                            // inside the text and carries a fresh id, the file name and the type.
                            link = new XElement(N("wyspa"),
                                new XAttribute("id", "".GenerateId()),
                                new XAttribute("w-tresci", BooleanValues.True.GetDescription()),
                                new XAttribute("nazwa", islandHref),
                                new XAttribute("typ", islandType.GetDescription())
                                );
                        }
                        else if (matchAE.IsNotNull() && matchAE.Success && matchAE.Groups["ID"].Success)
                        {
                            // The ae, aa, ac and ar schemes keep the link element and store the
                            // full target, scheme prefix included, in cel.
                            linkType = LinkTypeValues.AEIsland;
                            link.Add(new XAttribute("cel", "ae://" + matchAE.Groups["ID"].Value.Trim()));
                        }
                        else if (matchAA.IsNotNull() && matchAA.Success && matchAA.Groups["ID"].Success)
                        {
                            linkType = LinkTypeValues.AAIsland;
                            link.Add(new XAttribute("cel", "aa://" + matchAA.Groups["ID"].Value.Trim()));
                        }
                        else if (matchAC.IsNotNull() && matchAC.Success && matchAC.Groups["ID"].Success)
                        {
                            linkType = LinkTypeValues.ACIsland;
                            link.Add(new XAttribute("cel", "ac://" + matchAC.Groups["ID"].Value.Trim()));
                        }
                        else if (matchAR.IsNotNull() && matchAR.Success && matchAR.Groups["ID"].Success)
                        {
                            linkType = LinkTypeValues.ARIsland;
                            link.Add(new XAttribute("cel", "ar://" + matchAR.Groups["ID"].Value.Trim()));
                        }
                        else
                        {
                            // Any other HYPERLINK instruction adds its quoted target as cel, as
                            // long as the instruction starts with HYPERLINK.
                            const string pattern = "^HYPERLINK\\s?\\\"(?<target>[^\\\"]+)\\\"";
                            Regex re = new Regex(pattern);
                            foreach (Match match in re.Matches(v))
                            {
                                if (match.Success && !string.IsNullOrEmpty(match.Value))
                                {
                                    if (match.Groups["target"] != null && match.Groups["target"].Success)
                                    {
                                        link.Add(new XAttribute("cel", match.Groups["target"].Value));
                                    }
                                }
                            }
                        }

                        // Only elements still named link get the typ attribute. It is overwritten
                        // if it is already there, so the value from the latest instruction run
                        // wins.
                        if (link.Name.LocalName == "link")
                        {
                            if (link.HasAttribute("typ"))
                                link.Attribute("typ").Value = TypeAttribute.GetValue(linkType);
                            else
                                link.Add(new XAttribute("typ", TypeAttribute.GetValue(linkType)));
                        }
                    }
                    else
                    if (lastInLink)
                    {
                        // The run after the field end is the link's visible text and is formatted
                        // into the link element, not into parent.
                        lastInLink = false;
                        AddRunsContent(link, run, text, false, documentElement);
                        // A Hidden link with no target and no text carries no information and is
                        // dropped.
                        if (link.Attribute("typ").Value() == TypeAttribute.GetValue(LinkTypeValues.Hidden) && link.Attribute("cel").Value().IsNullOrEmpty() && link.Value().IsNullOrEmpty())
                            link = null;

                        if (link.IsNotNull())
                        {
                            parent.Add(link);
                        }
                    }
                    else
                    {
                        // Inside a table cell, the first run sets the cell's font size, and later
                        // runs never change it.
                        XElement cell = null;
                        if (parent.GetParent("komorka").IsNotNull())
                        {
                            // Jeżeli komórka nie ma atrybutu odpowiedzialnego
                            // za rozmiar czcionki to go ustaw
                            cell = parent.GetParent("komorka");
                            if (cell.IsNotNull() && cell.Attribute("rozmiar-czcionki").IsNull())
                            {
                                // DoubleFontSize counts half-points, so 24 is stored as 12.
                                int cellFontHalfSize = run.CharacterProperties.DoubleFontSize / 2;
                                cell.Add(new XAttribute("rozmiar-czcionki", cellFontHalfSize));
                            }
                        }

                        // przekazujemy informację czy to jest w komórce
                        parent = AddRunsContent(parent, run, text, cell.IsNotNull(), documentElement);
                    }
                }
            }
            return parent;
        }

        /// <summary>
        /// Turns an inline picture into a link element of Island type, with a generated Zalacznik
        /// file name, MIME type, pixel size and hash. The picture is saved to the temporary
        /// directory under that name only when the document has SaveImages set. Runs without a
        /// native image add nothing.
        /// </summary>
        private XElement AddImageRunContent(XElement parent, TextRunBase run)
        {
            InlinePictureRun inline = run as InlinePictureRun;
            if (inline != null && inline.Image != null && inline.Image.NativeImage != null)
            {
                Image image = inline.Image.NativeImage;
                string id = "".GenerateId();
                string mime = image.GetMimeType();
                string ext = image.GetExtension();
                string href = "Zalacznik" + id + ext;
                int imageWidthPixels = 0;
                int imageHeightPixels = 0;
                // The document's control must be a RichEditControl here, because its API document
                // is used to find the image.
                RichEditControl control = DocumentElement.Document.Control as RichEditControl;
                float resolution = inline.Image.HorizontalResolution;
                // The picture is looked up in the API document at one position before the run's
                // start index, and the first image whose range holds that position is used.
                int imagePosition = inline.StartIndex - 1;
                // When the picture is found in the document, its displayed size is converted to
                // pixels according to the document unit, and no cap to the native size applies.
                DocumentImage imageInText = ((DevExpress.XtraRichEdit.API.Native.SubDocument)control.Document).Images.Where(x => (imagePosition >= x.Range.Start.ToInt() && imagePosition <= x.Range.End.ToInt())).FirstOrDefault();
                if (imageInText.IsNotNull())
                {
                    // For units other than Document and Centimeter, the size stays 0 by 0.
                    if (control.Document.Unit == DocumentUnit.Document)
                    {
                        imageWidthPixels = Units.DocumentsToPixels(imageInText.Size.Width.ToInt(), inline.Image.HorizontalResolution);
                        imageHeightPixels = Units.DocumentsToPixels(imageInText.Size.Height.ToInt(), inline.Image.VerticalResolution);
                    }
                    else
                    if (control.Document.Unit == DocumentUnit.Centimeter)
                    {
                        imageWidthPixels = imageInText.Size.Width.CentimetersToPixels(inline.Image.HorizontalResolution).ToInt();
                        imageHeightPixels = imageInText.Size.Height.CentimetersToPixels(inline.Image.VerticalResolution).ToInt();
                    }
                }
                else
                if (inline.Sizing == ImageSizeMode.StretchImage)
                {
                    // If the picture is not found and it is stretched, its actual size is
                    // converted to pixels and capped to the native size. For example, a 400 pixel
                    // result for a 300 pixel wide image gives 300.
                    imageWidthPixels = Units.DocumentsToPixels(inline.ActualSize.Width, inline.Image.HorizontalResolution);
                    if (image.Width < imageWidthPixels)
                        imageWidthPixels = image.Width;

                    imageHeightPixels = Units.DocumentsToPixels(inline.ActualSize.Height, inline.Image.VerticalResolution);
                    if (image.Height < imageHeightPixels)
                        imageHeightPixels = image.Height;
                }
                else
                if (control.Document.Unit == DocumentUnit.Document)
                {
                    // This conversion uses only the horizontal resolution, for height as well.
                    imageWidthPixels = Units.DocumentsToPixels(inline.ActualSize.Width, resolution);
                    if (image.Width < imageWidthPixels)
                        imageWidthPixels = image.Width;

                    imageHeightPixels = Units.DocumentsToPixels(inline.ActualSize.Height, resolution);
                    if (image.Height < imageHeightPixels)
                        imageHeightPixels = image.Height;
                }
                else
                if (control.Document.Unit == DocumentUnit.Centimeter)
                {
                    // The same cap to the native bitmap size applies for centimetre units.
                    imageWidthPixels = DoubleExtensions.CentimetersToPixels((float)inline.ActualSize.Width, inline.Image.HorizontalResolution).ToInt();
                    if (image.Width < imageWidthPixels)
                        imageWidthPixels = image.Width;

                    imageHeightPixels = DoubleExtensions.CentimetersToPixels((float)inline.ActualSize.Height, inline.Image.VerticalResolution).ToInt();
                    if (image.Height < imageHeightPixels)
                        imageHeightPixels = image.Height;
                }

                // cel holds the file name the picture is saved under, so the link and the saved
                // file stay paired.
                var l = new XElement(N("link"),
                    new XAttribute("id", id),
                    new XAttribute("typ", LinkTypeValues.Island.GetDescription()),
                    new XAttribute("mime", mime),
                    new XAttribute("szerokosc", imageWidthPixels.ToInt()),
                    new XAttribute("wysokosc", imageHeightPixels.ToInt()),
                    new XAttribute("cel", href),
                    new XAttribute("hash", image.GetHash()));

                // The file is written only when image saving is on, but the link is added to
                // parent either way.
                if (DocumentElement.Document.SaveImages)
                    image.Save(Path.Combine(DocumentElement.Document.Control.ZipxConf.Settings.TemporaryDirectory, href));

                parent.Add(l);
            }

            return parent;
        }

        /// <summary>
        /// Non-paragraph elements, or paragraphs without an inner paragraph, report Justify.
        /// </summary>
        protected ParagraphAlignment GetParagraphAlign()
        {
            if (DocumentElement is ParagraphElement)
            {
                ParagraphElement paragraph = DocumentElement as ParagraphElement;
                if (paragraph.InnerParagraph != null)
                    return paragraph.InnerParagraph.Alignment;
            }
            return ParagraphAlignment.Justify;
        }

        /// <summary>
        /// Returns the merged character formatting of the paragraph, or null for anything else, so
        /// callers must check for null.
        /// </summary>
        protected CharacterFormattingInfo GetParagraphCharacterPropertiesInfo()
        {
            if (DocumentElement is ParagraphElement)
            {
                ParagraphElement paragraph = DocumentElement as ParagraphElement;
                if (paragraph.InnerParagraph != null)
                    return paragraph.InnerParagraph.GetMergedCharacterProperties().Info;
            }
            return null;
        }

        /// <summary>
        /// Only Left, Center and Right have their own value. Justify and every other alignment are
        /// written as None.
        /// </summary>
        protected XAttribute GetParagraphAlignAttribute()
        {
            switch (GetParagraphAlign())
            {
                case ParagraphAlignment.Left:
                    return new XAttribute("wyrownanie", HorizontalJustificationValues.Left.GetDescription());

                case ParagraphAlignment.Center:
                    return new XAttribute("wyrownanie", HorizontalJustificationValues.Center.GetDescription());

                case ParagraphAlignment.Right:
                    return new XAttribute("wyrownanie", HorizontalJustificationValues.Right.GetDescription());

                default:
                    return new XAttribute("wyrownanie", HorizontalJustificationValues.None.GetDescription());
            }
        }

        /// <summary>
        /// Builds one fragment element from the text of a run. It embeds the comments that end
        /// inside the run, escapes the markup characters, turns control characters into empty tags,
        /// parses the result and adds formatting attributes. The fragment is added to parent only
        /// if it has text or child elements.
        /// </summary>
        private XElement AddRunsContent(XElement parent, TextRunBase run, string sa, bool isInCell = false, DocumentElement documentElement = null)
        {
            // Tylko jeżeli w komórce występuje sam znak nowej linii (czyli w czystej postaci w komórce występuje tylko podział)
            bool onlyNewlineConverted = isInCell && sa.Trim().IsNullOrEmpty() && sa.Contains("\r") && !parent.HasElements && parent.Value.Trim().IsNullOrEmpty();

            // The text to check is computed before any comment placeholder changes sa. It must be
            // inside a cell, contain a carriage return, be otherwise blank, and parent must still
            // be empty.
            var comments = new List<XElement>();
            // Jeżeli w tej częsci kontenera znajduje się komentarz
            if (Control.IsNotNull() && Control.Document.Comments.Count > 0)
            {
                // Takes the comments whose range ends inside this run, sorted by their start.
                var allComments = Control.Document.Comments.Where(x => (x.Range.End.ToInt() >= run.StartIndex && x.Range.End.ToInt() <= run.EndIndex)).OrderBy(x => x.Range.Start.ToInt()).ToList();
                // gdy mamy komenatrz w innej części kontenera niż blok tekstu po którym komentarz
                // jest umieszczony - ignorujmy go
                if (allComments.Count > 0)
                {
                    var commentsArray = allComments.ToArray();
                    // The comments are walked from the last to the first. Each one replaces a span
                    // of sa with a shorter placeholder, and working backwards keeps the offsets of
                    // the earlier comments valid.
                    for (int j = commentsArray.Length - 1; j >= 0; j--)
                    {
                        var comment = commentsArray[j];
                        // The offset inside the run text. For example, a run starting at 100 with
                        // a comment starting at 103 gives 4.
                        var start = comment.Range.Start.ToInt() - run.StartIndex + 1;
                        string text = string.Empty;
                        string rtf = string.Empty;
                        string content = string.Empty;
                        int len = comment.Range.Length;
                        // A comment that starts before the run is clipped. For example, a start of
                        // -2 with a length of 5 becomes a start of 0 with a length of 3.
                        if (start < 0)
                        {
                            len = len + start;
                            start = 0;
                        }
                        // If the span is out of range for sa, the whole run text is used as the
                        // commented content.
                        try
                        {
                            content = sa.Substring(start, len);
                        }
                        catch
                        {
                            content = sa;
                        }

                        // The comment body must be opened with BeginUpdate and closed in finally.
                        // Read errors are swallowed, which leaves the text empty, and then the
                        // comment is skipped.
                        var subDoc = comment.BeginUpdate();
                        try
                        {
                            text = subDoc.GetText(subDoc.Range).Replace("\r\n", " ").Replace("\x000B", " ").Trim();
                            rtf = subDoc.GetRtfText(subDoc.Range);
                        }
                        catch { }
                        finally
                        {
                            // EndUpdate runs even if reading the text or RTF fails, so the
                            // comment's sub-document is always closed.
                            comment.EndUpdate(subDoc);
                        }
                        if (text.IsNotNullOrEmpty())
                        {
                            // The commented text is kept inside the komentuj element, and its
                            // place in sa is marked with {id} so the element can be put back after
                            // escaping.
                            string id = "".GenerateId();
                            var commentElement = new XElement(N("komentuj"),
                                new XAttribute("id", id),
                                new XAttribute("autor", comment.Author),
                                new XAttribute("inicjaly", comment.Name),
                                new XAttribute("data", new XmlDateTime(comment.Date, false).Value),
                                new XAttribute("tresc", text),
                                new XElement(N("RTF"), Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(rtf))),
                                new XText(content));
                            comments.Add(commentElement);

                            // The span is replaced only when the comment has text. Comments with
                            // empty text leave sa unchanged.
                            sa = sa.ReplaceAt(start, len, "{" + id + "}");
                        }
                    }
                }
            }

            // <, > and & are first swapped for placeholder sequences so that only the tags added
            // here are parsed as markup. Form feed, vertical tab, tab and no-break space become
            // the page-break, nl, tab and nbsp tags.
            string data = XElementName.GetStartXmlTag("fragment") + CommonSharedStringExtensions.StripNonValidXMLCharacters(sa
                .Replace("<", "$###$")
                .Replace(">", "$@@@$")
                .Replace("&", "$%%%$")
                .Replace('\x000C'.ToString(), XElementName.GetXmlTag("podzial-strony"))
                .Replace('\x000B'.ToString(), XElementName.GetXmlTag("nl"))
                .Replace('\x0009'.ToString(), XElementName.GetXmlTag("tab"))
                .Replace('\xa0'.ToString(), XElementName.GetXmlTag("nbsp"))
                ) + XElementName.GetEndXmlTag("fragment");

            // Each {id} placeholder is replaced by its serialized komentuj element. The comment's
            // ToString() carries its own markup, so this happens after escaping.
            if (comments.Count > 0)
            {
                foreach (var comment in comments)
                {
                    string id = comment.Attribute("id").Value();
                    string origin = "{" + id + "}";
                    // The four patterns check whether a word character or whitespace sits on each
                    // side of the placeholder.
                    string patternLLL = $"\\w\\{{{id}\\}}\\w";
                    string patternSLL = $"\\s\\{{{id}\\}}\\w";
                    string patternLLS = $"\\w\\{{{id}\\}}\\s";
                    string patternSLS = $"\\s\\{{{id}\\}}\\s";
                    // When there is whitespace next to the placeholder, an nbsp tag is added on
                    // that side next to the comment. When letters sit on both sides, or nbsp tags
                    // surround it already, the comment goes in unchanged.
                    if (data.Contains(XElementName.GetXmlTag("nbsp") + origin + XElementName.GetXmlTag("nbsp")) || Regex.IsMatch(data, patternLLL))
                        data = data.Replace(origin, comment.ToString());
                    else
                    if (Regex.IsMatch(data, patternSLL))
                        data = data.Replace(origin, XElementName.GetXmlTag("nbsp") + comment.ToString());
                    else
                    if (Regex.IsMatch(data, patternLLS))
                        data = data.Replace(origin, comment.ToString() + XElementName.GetXmlTag("nbsp"));
                    else
                    if (Regex.IsMatch(data, patternSLS))
                        data = data.Replace(origin, XElementName.GetXmlTag("nbsp") + comment.ToString() + XElementName.GetXmlTag("nbsp"));
                    else
                        data = data.Replace(origin, comment.ToString());
                }
            }

            // Parsing keeps whitespace. CRLF pairs are removed first, and the escape placeholders
            // are turned back into <, > and & only in direct text nodes of the fragment.
            XElement fragment = null;
            try
            {
                fragment = XElement.Parse(data.Remove("\r\n"), LoadOptions.PreserveWhitespace);
                fragment.Nodes().Where(x => x.NodeType == XmlNodeType.Text).Each(x =>
                  {
                      XText text = x as XText;
                      if (text.IsNotNull() && text.Value.ContainsInTable(false, "$###$", "$@@@$", "$%%%$"))
                          text.Value = text.Value
                          .Replace("$###$", "<")
                          .Replace("$@@@$", ">")
                          .Replace("$%%%$", "&");
                  });
            }
            catch (Exception ex)
            {
                // On failure the exception message includes the whole fragment string, and the
                // parse error is kept as the inner exception.
                throw new Exception("Nieprawidłowy ciąg znaków dla XML: " + data, ex);
            }

            // rozmiar czcionki jest wyrażony:
            // e.g. 24 >>> 12 <<<<
            int runFontHalfSize = (run.DoubleFontSize / 2).ToInt();

            // Bold is written only outside tytul, srodtytul and higher-order units, unless the
            // last node of parent is an nl element, so bold text after a line break in a title is
            // still marked.
            if (run.FontBold)
            {
                /*
                 * a co gdy wewnątrz akapitu lub tytułu występuje info pogrubione?
                 * 
                 * <?xml version="1.0" encoding="UTF-8" ?>
                 * <akapit xmlns="http://isap.sejm.gov.pl/schema/legalactxml">
                 *  <tytul xmlns="http://isap.sejm.gov.pl/schema/legalactxml">
                 *      <fragment>
                 *          Rozumie się przez to:</fragment>
                 *      <nl />
                 *      <fragment wytluszczenie="Y">mieszkańcach budynków hoteli turystycznych, moteli, schronisk oraz</fragment>
                 *      <fragment>
                 *          domów wczasowych, zespołów domków turystycznych, kwater agroturystycznych, pokojów gościnnych i
                 *          innych miejsc czasowego pobytu osób,</fragment>
                 *  </tytul>
                 * </akapit>
                 *
                 * Pierszy fragment nie jest w których pogrubiany, a drugi jest.
                 */
                if ((parent.Name.LocalName != "tytul" && parent.Name.LocalName != "srodtytul" && !parent.Name.LocalName.IsHigherOrderUnit()) || parent.LastNodeIsElement("nl"))
                    // 2020/01/21 - dawniej pogrubiane było w tytułach i w srodtytułach
                    fragment.Add(new XAttribute("wytluszczenie", BooleanValues.True.GetDescription()));
            }

            // Jednostki redakcyjne wyższego poziomu nie powinny (w szczególności) mieć podkreślenia,
            // przy czym jednostki najwyższego poziomu (tytuł, część i dział) są i tak formatowane 
            // usugami drukarni, ale np. rozdzial, oddzial, podrozdzial mogą mieć (w tym wypadku) podkreślenie!
            if (run.FontUnderlineType != UnderlineType.None && parent.Name.LocalName != "link")
                fragment.Add(new XAttribute("podkreslenie", BooleanValues.True.GetDescription()));

            // Italic, all caps and subscript are always copied.
            if (run.FontItalic)
                fragment.Add(new XAttribute("kursywa", BooleanValues.True.GetDescription()));

            if (run.AllCaps)
                fragment.Add(new XAttribute("wszystkie-wersaliki", BooleanValues.True.GetDescription()));

            // Superscript is not marked inside a przypis, where the footnote marker is superscript
            // by nature.
            if (run.Script == CharacterFormattingScript.Superscript && parent.Name.LocalName != "przypis")
                fragment.Add(new XAttribute("indeks-gorny", BooleanValues.True.GetDescription()));
            if (run.Script == CharacterFormattingScript.Subscript)
                fragment.Add(new XAttribute("indeks-dolny", BooleanValues.True.GetDescription()));

            // The tracked-change colour checks run only when the control is in tracking mode. Any
            // exception here is swallowed, and the fragment keeps whatever attributes were set
            // before it.
            try
            {
                if (Control.TrackingChanges)
                {
                    Color foreColor = documentElement.PieceTable.DocumentModel.GetKnownColor(run.ForeColorIndex);
                    // jeżeli podkreślnie kolorem...
                    // 2022/08/15 - dodałem CompareColors(foreColor, Color.Blue) - podkreślenia koloru niebieskiego wychwytuje IsUnderlingByColor
                    // wskutek czego wprowadzano informację o dodanym tekście tylko że bez koloru co powodowało na formularzu pancernym
                    // odrzucenie przesłanej informacji!
                    if (parent.Name.LocalName == "przypis" && foreColor.ProbablyIsAddedOrDeleted() && !foreColor.CompareColors(Color.Blue))
                    {
                        // Inside a footnote, a colour that looks like an added or deleted change,
                        // other than blue, is written as added text with its colour.
                        fragment.AddOrUpdateAttribute("tekst-dodany", BooleanValues.True.GetDescription());
                        fragment.AddOrUpdateAttribute("kolor", foreColor.Name);

                        // Jest kolor podkreślenia w formacie tego tekstu?
                        Color underlineColor = documentElement.PieceTable.DocumentModel.GetKnownColor(run.UnderlineColorIndex);
                        // The underline colour is recorded only when it is set and differs from
                        // the text colour.
                        if (!underlineColor.CompareColors(Color.Empty) && !underlineColor.CompareColors(foreColor))
                            fragment.AddOrUpdateAttribute("kolor-podkreslenia", underlineColor.Name);
                    }

                    // Tekst dodany kolorem
                    if (foreColor.IsAdded(run.FontUnderlineType != UnderlineType.None) && parent.Name.LocalName != "przypis")
                    {
                        // Added text outside footnotes also drops the plain podkreslenie attribute
                        // set above.
                        fragment.AddOrUpdateAttribute("tekst-dodany", BooleanValues.True.GetDescription());
                        fragment.AddOrUpdateAttribute("kolor", foreColor.Name);

                        // Jest kolor podkreślenia w formacie tego tekstu?
                        Color underlineColor = documentElement.PieceTable.DocumentModel.GetKnownColor(run.UnderlineColorIndex);
                        if (!underlineColor.CompareColors(Color.Empty) && !underlineColor.CompareColors(foreColor))
                            fragment.AddOrUpdateAttribute("kolor-podkreslenia", underlineColor.Name);

                        // Jeżeli przed tekstem dodanym znajduje się oznaczenie o podkreśleniu, wtedy usuwamy podkreślenie
                        // na rzecz oznaczenia o usunięciu ponieważ różowy kolor daje to samo czyli bez sensu wynika podkreślenie
                        fragment.RemoveAttribute("podkreslenie");
                    }

                    // Tekst usunięty kolorem
                    if (foreColor.IsDeleted(run.FontStrikeoutType != StrikeoutType.None))
                    {
                        // Deleted text gets tekst-skreslony and the text colour. The underline
                        // colour is recorded only when the run is underlined.
                        fragment.AddOrUpdateAttribute("tekst-skreslony", BooleanValues.True.GetDescription());
                        fragment.AddOrUpdateAttribute("kolor", foreColor.Name);
                        // Jest kolor podkreślenia w formacie tego tekstu?
                        Color underlineColor = documentElement.PieceTable.DocumentModel.GetKnownColor(run.UnderlineColorIndex);
                        if (run.FontUnderlineType != UnderlineType.None && !underlineColor.CompareColors(Color.Empty) && !underlineColor.CompareColors(foreColor))
                            fragment.AddOrUpdateAttribute("kolor-podkreslenia", underlineColor.Name);
                        // Jeżeli przed tekstem dodanym znajduje się oznaczenie o podkreśleniu, wtedy usuwamy podkreślenie
                        // na rzecz oznaczenia o usunięciu ponieważ różowy kolor daje to samo czyli bez sensu wynika podkreślenie
                        fragment.RemoveAttribute("skreslenie");
                    }
                }
            }
            catch { }

            // Inside a cell, the run font size is written only when it is non-zero and differs
            // from the configured legal-act font size. For example, 10 is written when the
            // configured size is 12.
            if (isInCell)
            {
                if (runFontHalfSize != 0 && runFontHalfSize != Control.ZipxConf.DocumentOptions.LegalActFormatting.FontSize)
                    fragment.Add(new XAttribute("rozmiar-czcionki", runFontHalfSize));
            }

            // XElement.Parse creates names without a namespace, so the fragment and all its
            // descendants are moved into the legal-act namespace.
            fragment.DescendantsAndSelf().Each(x => x.Name = N(x.Name.LocalName));

            // Runs that give no text and no child elements add nothing.
            if (fragment.Value.IsNotNullOrEmpty() || fragment.HasElements)
                parent.Add(fragment);
            else
            if (onlyNewlineConverted)
            {
                // For a cell that holds only a line break, a new nl element is returned instead of
                // parent, and the caller then uses it as its parent.
                parent = new XElement(N("nl"));
            }
            return parent;
        }
    }
}
