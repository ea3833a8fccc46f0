using DevExpress.Office;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Model;
using Legislator.Editor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>
    /// Klasa zawierająca metody rozszerzające klasę DevExpress.XtraRichEdit.API.Native.Paragraph
    /// </summary>
    public static class ParagraphExtenstions
    {
        /// <summary>
        /// Metoda zwraca tabelę w której znajduje się dany paragraf
        /// </summary>
        /// <param name="paragraph">Paragraf dla którego chcemy szukać tabeli</param>
        /// <param name="parent">Dokument w którym przeszukujemy</param>
        public static Table Table(this Paragraph paragraph, Document parent)
        {
            if (parent != null && paragraph != null && parent.Tables != null && parent.Tables.Count > 0)
            {
                // Returns the first table whose range covers the paragraph start; the end bound is
                // exclusive, so a paragraph starting exactly at a table's end is outside it.
                return parent.Tables
                                   .Where(t => t.Range.Start <= paragraph.Range.Start && paragraph.Range.Start >= t.Range.Start && paragraph.Range.Start < t.Range.End)
                                   .FirstOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Metoda sprawdza czy paragraf znajduje się w komórce tabeli.
        /// </summary>
        /// <param name="paragraph">Paragraf dla którego chcemy sprawdzić czy znajduje się w komórce tabeli</param>
        /// <param name="parent">Dokument w którym przeszukujemy</param>
        public static bool IsInCell(this Paragraph paragraph, Document parent)
        {
            // Any failure while walking the tables is treated as "not in a cell" rather than
            // thrown.
            try
            {
                if (parent != null && paragraph != null && parent.Tables != null && parent.Tables.Count > 0)
                {
                    foreach (var table in parent.Tables)
                    {
                        // Relies on tables being listed in document order: once a table starts
                        // after the paragraph, no later table can contain it.
                        if (table.Range.Start > paragraph.Range.Start)
                            break;

                        if (paragraph.Range.Start >= table.Range.Start && paragraph.Range.Start < table.Range.End)
                            return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Metoda zwraca komórkę tabeli w której znajduje się paragraf.
        /// </summary>
        /// <param name="paragraph">Paragraf dla którego szukamy komórki tabeli</param>
        /// <param name="parent">Dokument w którym przeszukujemy</param>
        public static TableCell GetCell(this Paragraph paragraph, Document parent)
        {
            try
            {
                if (parent != null && paragraph != null && parent.Tables != null && parent.Tables.Count > 0)
                {
                    foreach (var table in parent.Tables)
                    {
                        if (table.Range.Start > paragraph.Range.Start)
                            break;

                        // Cells are searched only inside the one table covering the paragraph;
                        // nested tables are not searched separately.
                        if (paragraph.Range.Start >= table.Range.Start && paragraph.Range.Start < table.Range.End)
                            foreach (var row in table.Rows)
                                foreach (var cell in row.Cells)
                                    //Szukamy tylko po rozpoczeciu komórki - bez znaku końca komórki.
                                    if (paragraph.Range.Start >= cell.Range.Start && paragraph.Range.Start < cell.Range.End)
                                        return cell;
                    }
                }
            }
            catch { }
            // Null when the paragraph is outside every table, and also when an exception was
            // swallowed.
            return null;
        }

        /// <summary>
        /// Metoda sprawdza czy paragraf będący cytowaniem "„".
        /// Sprawdzany jest również paragraf poprzedzający.
        /// </summary>
        /// <param name="paragraph">Paragraf</param>
        /// <param name="parent">Dokument</param>
        public static bool IsInCitation(this Paragraph paragraph, Document parent)
        {
            if (parent != null && paragraph != null)
            {
                // Only the opening quote „ at the start counts; leading whitespace is ignored by
                // the Trim.
                string text = parent.GetText(paragraph.Range);
                //Cytowanie zaczyna się od znaku „.
                if (text.Trim().StartsWith("„"))
                    return true;

                // A paragraph not starting with „ may still sit inside a quotation opened in an
                // earlier paragraph.
                return findCitationInPrevious(paragraph, parent);
            }
            return false;
        }

        static bool findCitationInPrevious(Paragraph paragraph, Document parent)
        {
            // Walks backwards one paragraph per recursive call, so a long run of paragraphs gives
            // deep recursion.
            var pre = paragraph.BeforeSelf(parent);
            //cofamy się jeszcze o 1 paragraf i sprawdzamy czy nie jest on cytowaniem
            if (pre != null)
            {
                //jeżeli paragraf z którego pobierany był tekst nie siedział w komórce
                //to nie braliśmy pod uwagę kombinacji " + . + "
                if (!pre.IsInCell(parent))
                {
                    // Paragraphs inside table cells are skipped and the walk continues past them.
                    string text = parent.GetText(pre.Range);
                    if (!String.IsNullOrEmpty(text))
                    {
                        //Tak czy w paragrafie poprzednim jest znak zamknięcia cudzysłowu "”"? to coś nie tak
                        if (text.Trim().Contains("”"))
                        {
                            int prevCount = text.Trim().Where(x => x == '„').Count(); 
                            int endCount = text.Trim().Where(x => x == '”').Count();
                            // As many or more closing ” than opening „ means the quotation closed
                            // in this paragraph, so the search stops with false.
                            if (endCount > prevCount)
                                return false;
                            if (endCount == prevCount)
                                //jeżeli liczba otwarć i zamknięć cytowania jest równa, to cytowanie zostało zamknięte
                                return false;
                        }

                        //jeżeli cytowanie rozpoczyna się od "„" to jest paragraf
                        if (text.Trim().StartsWith("„"))
                            return true;
                    }
                }
                // Empty paragraphs and paragraphs without a quote keep the search going until the
                // first paragraph of the document.
                return findCitationInPrevious(pre, parent);
            }
            return false;
        }

        /// <summary>
        /// Metoda dla podanego paragrafu zwraca paragraf poprzedzający lub null jeżeli nie ma takiego.
        /// </summary>
        /// <param name="paragraph">Paragraf</param>
        /// <param name="parent">Dokument</param>
        public static Paragraph BeforeSelf(this Paragraph paragraph, Document parent)
        {
            // Index 0 has no predecessor; parent must not be null when Index is greater than 0.
            if (paragraph.Index > 0)
                return parent.Paragraphs[paragraph.Index - 1];

            return null;
        }
        /// <summary>
        /// Metoda zwraca reprezentację klasy jako ToString() 
        /// </summary>
        /// <param name="e">Paragraf</param>
        /// <param name="document">Dokument</param>
        public static string ToString(this Paragraph e, Document document)
        {
            if (e != null)
                return document.GetText(e.Range)?.Trim() ?? string.Empty;
            return string.Empty;
        }

        /// <summary>
        /// Metoda zwraca dokument xml odpowiadający formatowi WordML i ujętemu w tagi paragrafu
        /// </summary>
        /// <param name="e">Paragraf dla której chcemy otrzymać kod WordML.</param>
        /// <param name="document">Dokument</param>
        public static XElement GetWordML(this Paragraph e, Document document)
        {
            if (e != null)
            {
                var wordXml = document.GetWordMLText(e.Range).Trim();
                // Throws if the WordML text is not well-formed XML.
                XElement element = XElement.Parse(wordXml);

                var paragraphs = from el in element.DescendantsAndSelf()
                                 where el.Name.LocalName == "p"
                                 && el.Name.NamespaceName == "http://schemas.microsoft.com/office/word/2003/wordml"
                                 select el;

                // Returns the first w:p element of the WordML 2003 namespace; null if the range
                // produced none.
                if (paragraphs.Count() > 0)
                    return paragraphs.First();
            }
            return null;
        }

        /// <summary>
        /// Metoda zwraca znaki dla danego paragrafu
        /// </summary>
        /// <param name="e">Paragraf dla którego  poszukujemy własności znaków, możliwe że część znaków w paragrafie nie będzie miała tego samego formatowania.</param>
        /// <param name="editor">Obiekt edytora</param>
        /// <param name="rangeLength">Ilość znaków od początku paragrafu dla których pobierane mają byc znaki. Wyrażana w ilości znaków. </param>
        public static IEditorCharacterProperties GetCharacterProperties(this Paragraph e, ILegislatorEditor editor, int rangeLength)
        {
            return editor.GetCharacterProperties(e.Range.Start.ToInt(), rangeLength);
        }

        /// <summary>
        /// Metoda zwraca znaki dla danego paragrafu
        /// </summary>
        /// <param name="e">Paragraf dla którego  poszukujemy własności znaków, możliwe że część znaków w paragrafie nie będzie miała tego samego formatowania.</param>
        /// <param name="document">Dokument</param>
        /// <param name="rangeLength">Ilość znaków od początku paragrafu dla których pobierane mają byc znaki. Wyrażana w ilości znaków. </param>
        public static IEditorCharacterProperties GetCharacterProperties(this Paragraph e, Document document, int rangeLength)
        {
            IEditorCharacterProperties ep = null;
            if (e.IsNotNull() && document.IsNotNull())
            {
                var range = e.Range;
                // A length of zero, a negative length, or one longer than the paragraph falls back
                // to the whole paragraph range.
                if (rangeLength > 0 && rangeLength <= e.Range.Length)
                    range = document.CreateRange(e.Range.Start, rangeLength);

                // Begin and End must be paired; the properties are read into the wrapper before
                // the update is closed.
                CharacterProperties cp = document.BeginUpdateCharacters(range);
                // The original rangeLength is passed on even when the whole paragraph was used.
                ep = new EditorCharacterProperties(cp, e.Range.Start.ToInt(), rangeLength);
                document.EndUpdateCharacters(cp);
            }
            return ep;
        }

        /// <summary>
        /// Zwraca natywny paragraf dokumentu na podstawie paragrafu modelu.
        /// </summary>
        /// <param name="e">Paragraf modelu dla którego pobierany jest paragraf natywny.</param>
        /// <param name="document">Dokument w którym szukamy paragrafu.</param>
        public static Paragraph GetParagraph(this DevExpress.XtraRichEdit.Model.Paragraph e, Document document)
        {
            if (e.IsNotNull())
            {
                var index = (IConvertToInt<DevExpress.XtraRichEdit.Model.ParagraphIndex>)e.Index;
                if (document.IsNotNull())
                {

                    // The model paragraph index is taken to match the native Paragraphs index; a
                    // mismatch would throw or pick the wrong paragraph.
                    return document.Paragraphs[index.ToInt()];
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Klasa zawierająca metody rozszerzające klasę DevExpress.XtraRichEdit.API.Native.DocumentRange
    /// </summary>
    public static class RangeExtensions
    {
        /// <summary>
        /// Metoda zwraca tekst  jako ToString() 
        /// </summary>
        /// <param name="e">Zakres DevExpress.XtraRichEdit.API.Native.DocumentRange</param>
        /// <param name="document">Dokument XR</param>
        public static string ToString(this DocumentRange e, Document document)
        {
            if (e != null)
            {

                string txt = document.GetText(e);
                // Unlike the paragraph overload, a null result from GetText would throw here.
                return txt.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Metoda zwraca dokument xml odpowiadający formatowi WordML i ujętemu w tagi paragrafu
        /// </summary>
        /// <param name="e">Zakres dla którego chcemy pobrać WordML</param>
        /// <param name="document">Dokument</param>
        public static XElement GetWordML(this DocumentRange e, Document document)
        {
            if (e != null)
            {
                var wordXml = document.GetWordMLText(e).Trim();
                return XElement.Parse(wordXml);
            }
            return null;
        }

        /// <summary>
        /// Zwraca natywną tabelę dokumentu na podstawie tabeli modelu.
        /// </summary>
        /// <param name="modelTable">Tabela modelu dla której pobierana jest tabela natywna.</param>
        /// <param name="document">Dokument w którym szukamy tabeli.</param>
        public static Table GetNativeTable(this DevExpress.XtraRichEdit.Model.Table modelTable, Document document)
        {
            if (modelTable != null)
            {
                var index = (IConvertToInt<ParagraphIndex>)modelTable.StartParagraphIndex;
                var par = document.Paragraphs[index.ToInt()];
                // A native table is matched by its first cell starting where the model table's
                // start paragraph starts.
                var table = from xe in document.Tables
                            where xe.FirstRow.FirstCell.Range.Start == par.Range.Start
                            select xe;

                if (table.Count() > 0)
                {
                    return table.First();
                }
            }
            return null;
        }

        /// <summary>
        /// Metoda zwracająca fieldy z komórki.
        /// </summary>
        /// <param name="cell">Komórka z której chcemy pobrać fieldy.</param>
        /// <param name="document">Dokument.</param>
        public static IEnumerable<Field> GetCellFields(this TableCell cell, Document document)
        {
            if (cell != null)
            {
                // A field belongs to the cell when its result starts inside the cell; the code
                // range position is not checked.
                return from xe in document.Fields
                       where xe.ResultRange.Start >= cell.Range.Start
                       && xe.ResultRange.Start < cell.Range.End
                       select xe;
            }
            // Callers get null, not an empty sequence, for a null cell.
            return null;
        }

        /// <summary>
        /// Metoda zwracająca fieldy z komórki.
        /// </summary>
        /// <param name="cell">Komórka z której chcemy pobrać fieldy.</param>
        /// <param name="containedText">Tekst znajdujący się w kodzie pola.</param>
        /// <param name="document">Dokument.</param>
        public static IEnumerable<Field> GetCellFields(this TableCell cell, string containedText, Document document)
        {
            if (cell != null)
            {
                return from xe in document.Fields
                       where xe.ResultRange.Start >= cell.Range.Start
                       && xe.ResultRange.Start < cell.Range.End
                       && ToString(xe.CodeRange, document).Contains(containedText)
                       select xe;
            }
            return null;
        }
        /// <summary>
        /// Metoda zwracająca pola paragrafu, których kod zawiera jeden z podanych tekstów.
        /// </summary>
        /// <param name="p">Paragraf</param>
        /// <param name="document">Dokument</param>
        /// <param name="containedText">Szukany tekst kodu pola</param>
        public static IEnumerable<FieldInfo> GetFields(this Paragraph p, Document document, params string[] containedText)
        {
            if (p.IsNotNull() && containedText.IsNotNull() && containedText.Length > 0)
            {
                // Lazy query: fields and code text are read when enumerated, so document edits
                // before enumeration change the result.
                return from xe in document.Fields
                       //Przedział w którym mogę szukać
                       where xe.ResultRange.Start >= p.Range.Start
                       && xe.ResultRange.Start < p.Range.End
                       //Tekst pola zawierający
                       && ToString(xe.CodeRange, document).ContainsInTable(false, containedText)
                       select new FieldInfo { Field = xe, Code = ToString(xe.CodeRange, document) };
            }
            return null;
        }

        /// <summary>
        /// Metoda zwracająca fieldy z tabeli.
        /// </summary>
        /// <param name="table">Tabela z której chcemy pobrać fieldy.</param>
        /// <param name="containedText">Tekst znajdujący się w kodzie pola.</param>
        /// <param name="document">Dokument.</param>
        public static IEnumerable<Field> GetTableFields(this Table table, string containedText, Document document)
        {
            if (table != null)
            {
                return from xe in document.Fields
                       where xe.ResultRange.Start >= table.Range.Start
                       && xe.ResultRange.Start < table.Range.End
                       && ToString(xe.CodeRange, document).Contains(containedText)
                       select xe;
            }
            return null;
        }
    }

    /// <summary>
    /// Klasa przechowująca pole dokumentu wraz z tekstem jego kodu.
    /// </summary>
    public sealed class FieldInfo
    {
        public Field Field
        {
            get;
            set;
        }
        public String Code
        {
            get;
            set;
        }
    }
}
