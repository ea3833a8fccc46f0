/*
 * Extension methods that let a WinForms HtmlElement be used as an HTML editing surface. They read
 * class names and ids, convert markup to XElement, move the MSHTML caret (one overload also moves
 * and clicks the real mouse), and edit tables by inserting, deleting, aligning and merging rows
 * and columns. Most table methods first call FindValidHtmlElement, which may replace the element
 * with its nearest ancestor that has an Id. They then fetch the COM counterpart through
 * getElementById, so they act on that ancestor. Column positions come from GetColIndex as visual
 * columns that add up colSpan values, and row positions come from the table-wide rowIndex.
 * Failures mostly return silently or are logged, but InsertTableRow throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Xml.Linq;
using VELVENEX.Configuration;
using mshtml;
using VELVENEX.Configuration.Export;

namespace System.Windows.Forms
{
    ///<summary>
    /// Rozszerzenia dla obiektu HtmlElement
    ///</summary>
    public static class HtmlElementExtensions
    {
        /// <summary>
        /// Imports the user32 mouse_event function. It injects synthetic mouse input into the
        /// system input stream, so each call moves or clicks the real desktop pointer, not only the
        /// hosted browser.
        /// </summary>
        [DllImport("user32.dll")]
        static extern void mouse_event(MOUSEEVENTF dwFlags, uint dx, uint dy, uint dwData, IntPtr dwExtraInfo);

        /// <summary>
        /// Flag values passed as dwFlags to mouse_event. They can be combined bitwise. Of these,
        /// only MOVE, ABSOLUTE, LEFTDOWN and LEFTUP are used.
        /// </summary>
        [Flags]
        enum MOUSEEVENTF : uint
        {
            MOVE = 0x0001,
            LEFTDOWN = 0x0002,
            LEFTUP = 0x0004,
            RIGHTDOWN = 0x0008,
            RIGHTUP = 0x0010,
            MIDDLEDOWN = 0x0020,
            MIDDLEUP = 0x0040,
            XDOWN = 0x0080,
            XUP = 0x0100,
            WHEEL = 0x0800,
            VIRTUALDESK = 0x4000,
            /// <summary>
            /// When combined with MOVE, dx and dy are normalized absolute coordinates, where 0,0 is
            /// the top-left of the primary screen. Without this flag they are relative moves from
            /// the current position.
            /// </summary>
            ABSOLUTE = 0x8000,
            TOUCH = 0x100000
        }

        /// <summary>
        /// Znajduje pierwszy element nadrzędny będący komórką tabeli
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns>Komórka tabeli</returns>
        public static HtmlElement FindParentCell(this HtmlElement e)
        {
            // A null element, or a climb that reaches the root without finding a cell, ends in
            // null.
            if (e != null)
            {
                // The tag name is lower-cased, so both TD and td match. The element itself is
                // returned when it is a cell, before any parent is checked.
                if (e.TagName.ToLower() == "td")
                {
                    return e;
                }
                if (e.Parent != null)
                {
                    // Climbs one level per recursive call until a td or the top of the tree is
                    // reached.
                    return e.Parent.FindParentCell();
                }
            }
            return null;
        }
        /// <summary>
        /// Znajduje dziecko danego elementu posiadające klasę podaną w argumencie <paramref name="className"/>
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="className">Nazwa klasy</param>
        /// <returns>Dziecko równe nazwie klasy <paramref name="className"/></returns>
        public static HtmlElement GetElementByClassName(this HtmlElement e, string className)
        {
            // Only direct children are checked, not deeper descendants. The first matching child
            // in document order is returned.
            if (e != null && e.Children.Count > 0)
            {
                foreach (HtmlElement child in e.Children)
                {
                    // Each child is converted through its OuterHtml. A child that fails to convert
                    // gives null and is skipped. The class must equal className
                    // exactly, so "a b" does not match "a".
                    XElement c = child.ToXElement();
                    if (c != null && c.Attribute("class") != null && c.Attribute("class").Value == className)
                    {
                        return child;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Konwertuje obiekt HtmlElement do obiektu XElement
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static XElement ToXElement(this HtmlElement e)
        {
            // Converts the element's full outer markup, tag included. Any conversion exception is
            // logged and turned into null, so callers must check for null.
            if (e != null)
            {
                try
                {
                    return Html2Xhtml.ConvertTextToXElement(e.OuterHtml);
                }
                catch (Exception ex)
                {
                    // Logging replaces the exception; the method then falls through to return
                    // null.
                    VELVENEX.Configuration.ConfigFile.LogException(ex.Message, ex);
                }
            }
            return null;
        }
        /// <summary>
        /// Konwertuje obiekt HtmlElement do mshtml.IHTMLElement
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static mshtml.IHTMLElement ToIHTMLElement(this HtmlElement e)
        {
            // FindValidHtmlElement may replace e with its nearest ancestor that has an Id. The COM
            // element returned can therefore be that ancestor and not the element passed in.
            if (!FindValidHtmlElement(ref e))
            {
                return null;
            }
            try
            {
                if (e != null && e.Document != null && e.Document.DomDocument != null)
                {
                    mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
                    if (document != null)
                    {
                        // The COM node is found again by the Id of e, so an element whose Id is
                        // null never reaches this point.
                        return document.getElementById(e.Id);
                    }
                }
            }
            catch
            {
            }
            // Reached when the document is missing or not IHTMLDocument3, or when any COM call
            // throws, since the catch above swallows every exception.
            return null;
        }
        /// <summary>
        /// Przenosi znak kursora do danego elementu (nie przewija)
        /// </summary>
        /// <param name="e">Element</param>
        public static void MoveCaret(this HtmlElement e)
        {
            // Moves the caret without asking MSHTML to scroll it into view.
            e.MoveCaret(false);
        }
        /// <summary>
        /// Przenosi znak kursora do danego elementu
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="scrollIntoView">Przewiń do zaznaczonego elementu</param>
        public static void MoveCaret(this HtmlElement e, bool scrollIntoView)
        {
            // Every failure in the COM chain below ends the method silently. A null at any step
            // stops it, and any exception is swallowed by the empty catch.
            try
            {
                if (e != null)
                {
                    // Only checks that the document exposes IHTMLDocument3; the variable is not
                    // used afterwards.
                    mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
                    if (document != null)
                    {
                        // This may be an ancestor of e, because ToIHTMLElement climbs to the
                        // nearest element with an Id.
                        mshtml.IHTMLElement el = e.ToIHTMLElement();
                        if (el != null)
                        {
                            // The same DomDocument object is cast to several MSHTML service
                            // interfaces. Each cast returns null if the document does not
                            // implement that interface.
                            mshtml.IDisplayServices displayServices = (e.Document.DomDocument as mshtml.IDisplayServices);
                            if (displayServices != null)
                            {
                                mshtml.IHTMLCaret caret = null;
                                displayServices.GetCaret(out caret);
                                if (caret != null)
                                {
                                    mshtml.IDisplayPointer pointer = null;

                                    //Create an IDisplayPointer 
                                    displayServices.CreateDisplayPointer(out pointer);
                                    if (pointer != null)
                                    {
                                        mshtml.IMarkupServices markupServices = e.Document.DomDocument as mshtml.IMarkupServices;
                                        if (markupServices != null)
                                        {
                                            //Create an IMarkupPointer 
                                            mshtml.IMarkupPointer markupPointer = null;
                                            markupServices.CreateMarkupPointer(out markupPointer);
                                            if (markupPointer != null)
                                            {
                                                //Position markupPointer right after the element's opening tag. 
                                                markupPointer.MoveAdjacentToElement(el, mshtml._ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
                                                //Move the IDisplayPointer to the IMarkupPointer's position 
                                                pointer.MoveToMarkupPointer(markupPointer, null);

                                                // Focus goes to the body and then to e before the
                                                // caret moves. The host overload below makes neither
                                                // focus call.
                                                e.Document.Body.Focus();
                                                e.Focus();
                                                //Move the caret to the display pointer, scrolling it into view if requested. 
                                                caret.MoveCaretToPointer(pointer, (scrollIntoView ? 1 : 0), _CARET_DIRECTION.CARET_DIRECTION_FORWARD);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Zwraca pozycję kursora w elemencie
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static System.Drawing.Point GetLocation(this HtmlElement e)
        {
            // Reads the document's single caret position. The element only has to resolve to a COM
            // element first; the caret need not be inside it and is not moved.
            try
            {
                if (e != null)
                {
                    mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
                    if (document != null)
                    {
                        mshtml.IHTMLElement el = e.ToIHTMLElement();
                        if (el != null)
                        {
                            mshtml.IDisplayServices displayServices = (e.Document.DomDocument as mshtml.IDisplayServices);
                            if (displayServices != null)
                            {
                                mshtml.IHTMLCaret caret = null;
                                displayServices.GetCaret(out caret);
                                if (caret != null)
                                {
                                    tagPOINT point = new tagPOINT();
                                    // The flag value 1 here is the same one passed in the host
                                    // overload of MoveCaret, so both read the caret point in the
                                    // same coordinate form.
                                    caret.GetLocation(out point, 1);
                                    return new System.Drawing.Point(point.x,point.y);
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            // Returned on any failure. Because 0,0 can also be a real caret point, callers cannot
            // tell failure from origin by the value alone.
            return new Point(0,0);
        }
        /// <summary>
        /// Przenosi znak kursora do danego elementu
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="scrollIntoView">Przewiń do zaznaczonego elementu</param>
        /// <param name="host">Hosting OLE</param>
        public static void MoveCaret(this HtmlElement e, bool scrollIntoView, Control host)
        {
            // Places the caret like the two-argument overload, then reads the caret point and
            // drives the real mouse to it and clicks. It performs no focus calls, and every
            // failure is swallowed silently.
            try
            {
                if (e != null)
                {
                    mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
                    if (document != null)
                    {
                        mshtml.IHTMLElement el = e.ToIHTMLElement();
                        if (el != null)
                        {
                            mshtml.IDisplayServices displayServices = (e.Document.DomDocument as mshtml.IDisplayServices);
                            if (displayServices != null)
                            {
                                mshtml.IHTMLCaret caret = null;
                                displayServices.GetCaret(out caret);
                                if (caret != null)
                                {
                                    mshtml.IDisplayPointer pointer = null;

                                    //Create an IDisplayPointer 
                                    displayServices.CreateDisplayPointer(out pointer);
                                    if (pointer != null)
                                    {
                                        mshtml.IMarkupServices markupServices = e.Document.DomDocument as mshtml.IMarkupServices;
                                        if (markupServices != null)
                                        {
                                            //Create an IMarkupPointer 
                                            mshtml.IMarkupPointer markupPointer = null;
                                            markupServices.CreateMarkupPointer(out markupPointer);
                                            if (markupPointer != null)
                                            {
                                                //Position markupPointer right after the element's opening tag. 
                                                markupPointer.MoveAdjacentToElement(el, mshtml._ELEMENT_ADJACENCY.ELEM_ADJ_AfterBegin);
                                                //Move the IDisplayPointer to the IMarkupPointer's position 
                                                pointer.MoveToMarkupPointer(markupPointer, null);

                                                //Move the caret to the display pointer, scrolling it into view if requested. 
                                                caret.MoveCaretToPointer(pointer, (scrollIntoView ? 1 : 0), _CARET_DIRECTION.CARET_DIRECTION_FORWARD);

                                                // The caret point is read after the move, so it
                                                // describes where the caret has just been placed.
                                                tagPOINT point = new tagPOINT();
                                                caret.GetLocation(out point, 1);
                                                
                                                // moving our mouse to first required location:
                                                mouse_event(MOUSEEVENTF.MOVE | MOUSEEVENTF.ABSOLUTE, 0, 0, 0, IntPtr.Zero);
                                                // A null host throws here. The outer catch then ends
                                                // the method after the pointer has already been sent
                                                // to the screen origin.
                                                Form pform = host.FindForm();
                                                Point location = new Point(0,0);

                                                // Relative moves are counted from the screen origin
                                                // set by the absolute move above. The screen offset
                                                // of the host is applied first, then the caret
                                                // offset. Relative MOVE amounts go through the
                                                // system mouse speed and acceleration settings, so
                                                // the pointer can land away from the computed point.
                                                if (pform != null)
                                                {
                                                    // host.Parent must not be null here. The host
                                                    // location is taken to screen coordinates through
                                                    // its parent. Without a form the offset stays 0,0.
                                                    location = host.Parent.PointToScreen(host.Location);
                                                }
                                                mouse_event(MOUSEEVENTF.MOVE, location.X.ToUint(), location.Y.ToUint(), 0, IntPtr.Zero);
                                                mouse_event(MOUSEEVENTF.MOVE, point.x.ToUint(), point.y.ToUint(), 0, IntPtr.Zero);
                                                // Two down-up pairs are sent back to back with no
                                                // pause, which the system can treat as a double
                                                // click at the pointer's final position.
                                                mouse_event(MOUSEEVENTF.LEFTDOWN, 0, 0, 0, IntPtr.Zero);
                                                mouse_event(MOUSEEVENTF.LEFTUP, 0, 0, 0, IntPtr.Zero);
                                                mouse_event(MOUSEEVENTF.LEFTDOWN, 0, 0, 0, IntPtr.Zero);
                                                mouse_event(MOUSEEVENTF.LEFTUP, 0, 0, 0, IntPtr.Zero);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Id of the element or of its nearest ancestor with a non-empty Id. Returns
        /// null if none is found.
        /// </summary>
        public static string GetId(this HtmlElement e)
        {
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.Id))
                {
                    return e.Id;
                }
                // When Parent is null the recursion still stops safely, because the extension
                // method accepts a null receiver and returns null.
                return e.Parent.GetId();
            }
            return null;
        }

        /// <summary>
        /// Zwraca nazwę najbardziej zewnętrznego stylu przypisanego do elementu, lub element nadrzędny
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static string GetClassName(this HtmlElement e)
        {
            // Tries up to four sources in turn and returns the first non-empty class name. Those
            // sources are the className attribute, the COM element's className, a text scan of the
            // markup and a conversion to XElement. Any failure ends in an empty string.
            if (e != null)
            {
                try
                {
                    string tagName = e.TagName.ToLower();
                    // When the Equals extension matches the lower-cased tag against these table
                    // and inline tag names, the method stops here and reports no class.
                    if (tagName.Equals(true, "tr", "td", "b", "i", "u", "strong", "p","tbody","tdbody","table",""))
                    {
                        return string.Empty;
                    }
                    try
                    {
                        // An exception from the attribute read is ignored without logging, and the
                        // next source is tried.
                        string cls = e.GetAttribute("className");
                        if (!string.IsNullOrEmpty(cls))
                        {
                            return cls;
                        }
                    }
                    catch { }
                    try
                    {
                        // ToIHTMLElement may return the nearest ancestor with an Id. The class
                        // read here can therefore belong to that ancestor.
                        mshtml.IHTMLElement el = e.ToIHTMLElement();
                        if (el != null)
                        {
                            string cls = el.className;
                            if (!string.IsNullOrEmpty(cls))
                            {
                                return cls;
                            }
                        }
                    }
                    catch(Exception ex)
                    {
                        ConfigFile.LogException(ex);
                    }
                    try
                    {
                        // Falls back to scanning the raw outer markup text; see getClassName.
                        string cls = e.getClassName();
                        if (!string.IsNullOrEmpty(cls))
                        {
                            return cls;
                        }
                    }
                    catch (Exception ex)
                    {
                        ConfigFile.LogException(ex);
                    }
                   // Last resort: the markup is reparsed as XElement, and the class is read
                   // through the VELVENEX_GetClassName extension. A conversion failure is caught
                   // and logged below.
                   return Html2Xhtml.ConvertTextToXElement(e.OuterHtml).VELVENEX_GetClassName();
                }
                catch (Exception ex)
                {
                    VELVENEX.Configuration.ConfigFile.LogException(ex);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Extracts the first class value from the element's markup by plain string cuts. Example:
        /// for &lt;span class="x" id="a"&gt;, the text from class= is class="x" id="a"&gt;. Cutting
        /// at the first space gives class="x", and removing class= and the quotes leaves x.
        /// </summary>
        private static string getClassName(this HtmlElement e)
        {
            try
            {
                string html = e.OuterHtml;
                if (string.IsNullOrEmpty(html))
                {
                    return string.Empty;
                }
                if (!string.IsNullOrEmpty(e.InnerHtml))
                {
                    // The inner markup is passed to the Remove extension before the search for
                    // class=, so the scan works on the outer markup after that call.
                    html = html.Remove(e.InnerHtml);
                }
                // Only the first occurrence of class= is used.
                if (html.IndexOf("class=") > -1)
                {
                    string cls = html.Substring(html.IndexOf("class="));
                    if (string.IsNullOrEmpty(cls.Trim()))
                    {
                        return string.Empty;
                    }
                    // A multi-class value is cut at its first space. For class="a b", the result
                    // is a.
                    if (cls.IndexOf(" ") != -1)
                    {
                        cls = cls.Substring(0, cls.IndexOf(" ")).Remove("class=").Remove("\"");
                    }
                    else if (cls.IndexOf(">") != -1)
                    {
                        // An unquoted value with no space is cut at the closing bracket. For <div
                        // class=x>, the result is x.
                        cls = cls.Substring(0, cls.IndexOf(">")).Remove("class=").Remove("\"");
                    }
                    else
                    {
                        // Neither a space nor a closing bracket follows class=, so no value can be
                        // isolated.
                        cls = string.Empty;
                    }
                    return cls;
                }
            }
            catch(Exception ex)
            {
                ConfigFile.LogException(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Resolves e to an element with a non-null Id, replacing the caller's reference when it
        /// climbs. Returns false for a null input, or when no ancestor with an Id is found within
        /// the climb limit.
        /// </summary>
        private static bool FindValidHtmlElement(ref HtmlElement e)
        {
            if (e == null)
            {
                return false;
            }
            if (e.Id == null)
            {
                // After this call e may be an ancestor such as an enclosing td, and every later
                // step works on that ancestor.
                e = e.FindParentWithId();
            }
            if (e == null)
            {
                return false;
            }
            // FindParentWithId can stop at its step limit on an element that still has no Id, so
            // the Id is checked again.
            if (e.Id == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Poprawia wszystkie znaki nbsp dodane w sposób "udający nietypowe spacje" przeglądarki
        /// </summary>
        /// <param name="e">Element</param>
        public static void FixNbsp(this HtmlElement e)
        {
            // Reads InnerHtml, passes it through the VELVENEX_FixNbsp extension, and writes the
            // result back in place. A null InnerHtml is left untouched.
            if (e != null)
            {
                if(e.InnerHtml != null)
                    e.InnerHtml = e.InnerHtml.VELVENEX_FixNbsp();
            }
        }
        
        /// <summary>
        /// Wstawia komórkę tabeli przed lub po obecnie wskazanej podając RowDirection
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="direction">Pozycja względem obecnie wskazanej komórki</param>
        public static void InsertTableColumn(this HtmlElement e, RowDirection direction)
        {
            // Acts only when the resolved element is itself a table cell. A non-cell element with
            // an Id returns silently.
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                if (el != null)
                {
                    // The cast succeeds only for cell elements. There is no climb to an enclosing
                    // td here, unlike in SetColumnAlign and MergeCells.
                    mshtml.IHTMLTableCell cell = el as mshtml.IHTMLTableCell;
                    if (cell != null)
                    {
                        mshtml.IHTMLTable table = GetParentTable(el);
                        if (table != null)
                        {
                            // Visual column of the cell, adding up the colSpan values of earlier
                            // cells. Any direction other than Before inserts to the right, at
                            // index plus one.
                            int index = cell.GetColIndex();
                            if (direction != RowDirection.Before)
                            {
                                index++;
                            }
                            // One cell is added to every row, so this works on the whole table
                            // rather than on the row of e.
                            tableInsertColumn(index, table);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Wstawia nową kolumnę tabeli
        /// </summary>
        /// <param name="index"></param>
        /// <param name="table"></param>
        private static void tableInsertColumn(int index, IHTMLTable table)
        {
            // increment the number of columns in the table
            table.cols += 1;

            // get a collection of rows (via the table rows property)
            foreach (mshtml.IHTMLTableRow r in table.rows)
            {
                // The visual index is used as a cell position in each row. It is clamped to the
                // row's cell count, so a shorter row gets the new cell appended at its end.
                // Example: index 3 in a 2-cell row gives insertCell(2).
                mshtml.IHTMLElement cell =
                  (mshtml.IHTMLElement)r.insertCell(Math.Min(index, Row_GetCellCount(r)));

                // set the text for the newly created cell
                cell.id = StringExtensions.GenerateId();
                // New cells get generated ids so that id-based lookups such as getElementById and
                // GetColIndex's fallback can find them. The dash gives them visible content.
                cell.innerHTML = "-";
            }
        }

        /// <summary>
        /// Wstawia wiersz tabeli przed lub po obecnie wskazanej
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="direction">Pozycja względem obecnie wskazanej komórki</param>
        public static void InsertTableRow(this HtmlElement e, RowDirection direction)
        {
            // Unlike the other table methods, this one throws when the document, element, table or
            // new row cannot be obtained. It still returns silently when FindValidHtmlElement
            // fails.
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement ie = document.getElementById(e.Id);
                if (ie != null)
                {
                    mshtml.IHTMLTable table = GetParentTable(ie);
                    if (table != null)
                    {
                        object row = null;

                        // Example: a cell in table row 2 gives insertRow(3) for After and
                        // insertRow(2) for Before. GetTableRowIndex returns -1 outside a row, so
                        // After then inserts at 0.
                        if (direction == RowDirection.After)
                        {
                            // insertRow takes a position in the table's rows collection.
                            row = table.insertRow(GetTableRowIndex(ie) +1);
                        }
                        else
                        {
                            // Before inserts at the current row's own position, which pushes the
                            // current row down by one.
                            int index = GetTableRowIndex(ie);
                            row = table.insertRow(index);
                        }
                        if (row != null)
                        {
                            mshtml.IHTMLTableRow rowObj = row as mshtml.IHTMLTableRow;
                            if (rowObj != null)
                            {
                                (rowObj as mshtml.IHTMLElement).id = StringExtensions.GenerateId();
                                // The width comes from the first row with cells, adding up colSpan
                                // values. Example: a first row [A colspan 2][B] gives three new
                                // cells.
                                int colsCount = table.GetColumnsCount();
                                for (int i = 0; i < colsCount; i++)
                                {
                                    // An index of -1 appends each cell at the end of the new row.
                                    mshtml.IHTMLElement cell = rowObj.insertCell(-1) as mshtml.IHTMLElement;
                                    cell.id = StringExtensions.GenerateId();
                                    cell.innerHTML = "-";
                                }
                            }
                            else
                            {
                                // The inserted object did not expose IHTMLTableRow.
                                throw new Exception("Nie znaleziono instancji obiektu HTMLTableRowClass dla nowego wiersza tabeli");
                            }
                        }
                        else
                        {
                            throw new Exception("metoda insertRow nie zwróciła nowego elementu wiersza");
                        }
                    }
                    else
                    {
                        throw new Exception("Nie znaleziono instancji obiektu IHTMLTable dla tabeli");
                    }
                }
                else
                {
                    throw new Exception("Nie znaleziono instancji obiektu IHTMLElement dla elementu bierzącego");
                }
            }
            else
            {
                // The document does not expose IHTMLDocument3.
                throw new Exception("Nie znaleziono instancji obiektu IHTMLDocument3");
            }
        }

        /// <summary>
        /// Usuwa wskazany wiersz (element na którym można wykonać metodę GetRowIndex)
        /// </summary>
        /// <param name="e">Element</param>
        public static void DeleteTableRow(this HtmlElement e)
        {
            // Deletes the whole table row that contains the resolved element, including cells that
            // span down from other rows. It returns silently when no table or row is found.
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                if (el != null)
                {
                    mshtml.IHTMLTable table = GetParentTable(el);
                    if (table != null)
                    {
                        // The position is taken in the table's full rows collection, which matches
                        // what deleteRow expects.
                        int rowIndex = GetTableRowIndex(el);
                        // The index is -1 when the element is not inside a table row.
                        if (rowIndex > -1)
                        {
                            table.deleteRow(rowIndex);
                        }
                    }
                }
            }
        }       

        /// <summary>
        /// Usuwa wskazaną kolumnę
        /// </summary>
        /// <param name="e">Element</param>
        public static void DeleteTableColumn(this HtmlElement e)
        {
            // Removes one visual column across all rows through DeleteCol. It acts only when the
            // resolved element is itself a cell.
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                if (el != null)
                {
                    // A resolved element that is not a cell makes the method return silently.
                    mshtml.IHTMLTableCell cell = el as mshtml.IHTMLTableCell;
                    if (cell != null)
                    {                        
                        mshtml.IHTMLTable table = GetParentTable(el);
                        if (cell != null && table != null)
                        {
                            // The cell's visual column, not its position in the row, decides which
                            // cell is removed or narrowed in each row.
                            DeleteCol(table, cell.GetColIndex());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ustawia wyrównanie obecnie wskazanej komórki
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="align">Wartość wyrównania</param>
        public static void SetColumnAlign(this HtmlElement e, string align)
        {
            // Sets the align attribute on every cell that starts at the same visual column as the
            // current cell. Any value but justify is written directly on each cell element.
            // Justify collects the cell ids and rewrites the whole table's markup.
            List<string> l = null;
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            l = null;
            // The id list exists only for justify; all later uses of it sit behind the same check.
            if (align == "justify")
            {
                l = new List<string>();
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                if (el != null)
                {
                    mshtml.IHTMLTableCell cell = el as mshtml.IHTMLTableCell;
                    if (cell == null)
                    {
                        // A non-cell element, such as text formatting inside a cell, is widened to
                        // its enclosing TD.
                        cell = FindParent(el, "TD") as mshtml.IHTMLTableCell;
                    }
                    if (cell != null)
                    {
                        mshtml.IHTMLTable table = GetParentTable(el);
                        if (cell != null && table != null)
                        {
                            // The row is looked up first by computed index and then by scanning
                            // ids. It only acts as a gate: the row is not used once found.
                            int rowIndex = el.GetRowIndex();
                            mshtml.IHTMLTableRow row = GetRow(table, rowIndex);
                            if (row == null)
                            {
                                row = GetRow(cell);
                            }
                            if (row != null)
                            {
                                int colIndex = cell.GetColIndex();
                                if (colIndex > -1)
                                {
                                    // Every cell in every row is tested, and cells whose
                                    // GetColIndex equals the current column are selected. Spanning
                                    // cells that start in an earlier column are not selected.
                                    foreach (mshtml.IHTMLTableRow r in table.rows)
                                    {
                                        foreach (mshtml.IHTMLTableCell c in r.cells)
                                        {
                                            mshtml.IHTMLElement ee = c as mshtml.IHTMLElement;
                                            int colIndx = c.GetColIndex();
                                            // Comparison is by starting visual column. Example: in
                                            // the row [A colspan 2][B], B has column 2, so it
                                            // matches only when the current cell also starts at
                                            // column 2.
                                            if (colIndex == colIndx)
                                            {
                                                if (align == "justify")
                                                {
                                                    l.Add(ee.id);
                                                }
                                                else
                                                {
                                                    // Cells without an id cannot be found here and keep
                                                    // their old alignment.
                                                    HtmlElement cellEl = e.Document.GetElementById(ee.id);
                                                    if (cellEl != null)
                                                    {
                                                        cellEl.SetAttribute("align", align);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (align == "justify")
                                    {
                                        // The table is found through its own id. A table without
                                        // an id yields null, and nothing is aligned for justify.
                                        HtmlElement tab = e.Document.GetElementById(((mshtml.IHTMLElement)table).id);
                                        if (tab != null && !string.IsNullOrEmpty(tab.OuterHtml))
                                        {
                                            XElement x = Html2Xhtml.ConvertTextToXElement(tab.OuterHtml.Trim());
                                            if (x != null)
                                            {
                                                // Selects elements in the reparsed table whose id is
                                                // accepted by the ContainsInTable extension against
                                                // the collected cell ids.
                                                IEnumerable<XElement> el2 =
                                                    x.DescendantsAndSelf().Where(xe => xe.Attribute("id") != null && xe.Attribute("id").Value.ContainsInTable(true, l.ToArray()));
                                                if (el2.Count() > 0)
                                                {
                                                    foreach (var xe in el2)
                                                    {
                                                        if (xe.Attribute("align") != null)
                                                        {
                                                            xe.Attribute("align").Value = align;
                                                        }
                                                        else
                                                        {
                                                            xe.Add(new XAttribute("align", align));
                                                        }
                                                    }
                                                    // The whole table markup is replaced by the modified
                                                    // XElement text. Only the justify path does this.
                                                    tab.OuterHtml = x.ToString();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scala wiersze lub kolumny tabeli odpowiednio od obecnie wskazanej komórki
        /// </summary>
        /// <param name="e">Element</param>
        /// <param name="direction">Pozycja względem obecnie wskazanej komórki</param>
        public static void MergeCells(this HtmlElement e, MergeDirection direction)
        {
            // Merges the current cell with its right neighbour (Horizontal) or with the cell below
            // its span (Vertical). The neighbour is deleted with its content, and the current
            // cell's span grows by one.
            if (!FindValidHtmlElement(ref e))
            {
                return;
            }
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                if (el != null)
                {
                    mshtml.IHTMLTableCell cell = el as mshtml.IHTMLTableCell;
                    if (cell == null)
                    {
                        // A non-cell element is widened to its enclosing TD, as in SetColumnAlign.
                        cell = FindParent(el, "TD") as mshtml.IHTMLTableCell;
                    }
                    if (cell != null)
                    {
                        mshtml.IHTMLTable table = GetParentTable(el);
                        if (cell != null && table != null)
                        {

                            switch (direction)
                            {
                                case MergeDirection.Horizontal:
                                    {
                                        // The cell's row is first taken from the table-wide
                                        // rowIndex and, if that fails, from a scan of cells by id.
                                        int rowIndex = GetTableRowIndex(cell as mshtml.IHTMLElement);
                                        mshtml.IHTMLTableRow row = GetRow(table, rowIndex);
                                        if (row == null)
                                        {
                                            row = GetRow(cell);
                                        }
                                        if (row != null)
                                        {
                                            // A cell that already spans the row's full visual
                                            // width has nothing to merge with, so the method
                                            // stops.
                                            int colsCount = row.GetColumnsCount();
                                            if (cell.colSpan >= colsCount)
                                            {
                                                return;
                                            }
                                            // Example: in the row [X][Y][Z], with X current, the
                                            // visual width is 3 and X's colSpan 1 is less than
                                            // that. Since 0 + 1 < 3, Y is deleted and X's colSpan
                                            // becomes 2.
                                            if (cell.cellIndex + 1 < Row_GetCellCount(row))
                                            {
                                                try
                                                {
                                                    // Removes the neighbouring cell so the widened cell
                                                    // takes its place. If the call throws, nothing is
                                                    // merged.
                                                    row.deleteCell(cell.cellIndex + 1);
                                                }
                                                catch
                                                {
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                return;
                                            }
                                        }
                                        // A colSpan of 0 is treated as 1. This line is also
                                        // reached when no row was found, in which case the span
                                        // grows without any cell being deleted.
                                        cell.colSpan = cell.colSpan == 0 ? 2 : (cell.colSpan + 1);
                                        break;
                                    }
                                case MergeDirection.Vertical:
                                    {
                                        // The visual column of the current cell, which is later
                                        // used as a cell position in the next row.
                                        int index = cell.GetColIndex();
                                        // rowindex is the last row the cell spans, as a position in
                                        // the table's rows collection.
                                        int rowindex = GetTableRowIndex(cell as mshtml.IHTMLElement) + (cell.rowSpan > 1 ? cell.rowSpan - 1 : 0);
                                        // GetRow returns null past the last row, and then no cell
                                        // is deleted below.
                                        if (rowindex + 1 <= table.rows.length)
                                        {
                                            // Example: a cell in row 1 with rowSpan 3 gives
                                            // rowindex 3, so a cell is removed from row 4, the
                                            // first row below its span.
                                            mshtml.IHTMLTableRow row2 = GetRow(table, rowindex + 1);
                                            if (row2 != null)
                                            {
                                                int maxind = Row_GetCellCount(row2);
                                                // An index past the next row's last cell is clamped to
                                                // that cell. The cell at that position in the
                                                // next row is removed, and its content is lost.
                                                if (index >= maxind)
                                                {
                                                    index = maxind - 1;
                                                }
                                                // Deletes by cell position, not by visual column, so
                                                // with spanning cells in the next row a different
                                                // column may be removed.
                                                row2.deleteCell(index);
                                            }
                                        }
                                        // The span grows even when no cell below was deleted, for
                                        // example on the last row.
                                        cell.rowSpan = cell.rowSpan == 0 ? 2 : (cell.rowSpan + 1);
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zwraca liczbę kolumn tabeli
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static int GetColumnsCount(this mshtml.IHTMLTable e)
        {
            // Visual width of the table, taken from the first row that has cells and adding up
            // colSpan values, with 0 counted as 1. An empty table or a null table gives 0.
            int colsCount = 0;
            if (e != null && e.rows.length > 0)
            {
                foreach (mshtml.IHTMLTableRow tr in e.rows)
                {
                    foreach (mshtml.IHTMLTableCell cell in tr.cells)
                    {
                        colsCount += (cell.colSpan > 0 ? cell.colSpan : 1);
                    }
                    // Stops after the first row that has cells. Later rows with a different width
                    // are not considered.
                    if (colsCount != 0)
                    {
                        break;
                    }
                }
            }
            return colsCount;
        }
        /// <summary>
        /// Zwraca liczbę kolumn wiersza
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static int GetColumnsCount(this mshtml.IHTMLTableRow e)
        {
            // Visual width of one row: the sum of cell colSpan values, with 0 counted as 1. A null
            // row gives 0.
            int colsCount = 0;
            if (e != null)
            {
                foreach (mshtml.IHTMLTableCell cell in e.cells)
                {
                    colsCount += (cell.colSpan > 0 ? cell.colSpan : 1);
                }
            }
            return colsCount;
        }
        
        /// <summary>
        /// Zwraca indeks obecnie wskazanego wiersza (w kontekście sekcji <tbody>, nie można użyć rowindex)
        /// </summary>
        /// <param name="e">Element</param>
        /// <returns></returns>
        public static int GetRowIndex(this HtmlElement e)
        {
            // Returns 0 when no element with an Id is found. That is the same value as for a cell
            // in the first row.
            if (!FindValidHtmlElement(ref e))
            {
                return 0;
            }
            int rowIndex = 0;
            mshtml.IHTMLDocument3 document = e.Document.DomDocument as mshtml.IHTMLDocument3;
            if (document != null)
            {
                mshtml.IHTMLElement el = document.getElementById(e.Id);
                // A failed getElementById gives null here, which the IHTMLElement overload turns
                // into 0.
                rowIndex = el.GetRowIndex();
            }
            return rowIndex;
        }
        /// <summary>
        /// Computes the row index for a cell by starting from its section row index and adding
        /// rowSpan - 1 for each spanning cell in the same visual column. Cells are visited in table
        /// order up to the cell itself. A non-cell element gives 0.
        /// </summary>
        public static int GetRowIndex(this mshtml.IHTMLElement e)
        {
            int rowIndex = 0;
            if (e != null)
            {
                mshtml.IHTMLTableCell cell = e as mshtml.IHTMLTableCell;
                if (cell != null)
                {
                    mshtml.IHTMLElement row = FindParent(cell as mshtml.IHTMLElement, "TR");
                    if (row != null)
                    {
                        mshtml.IHTMLTableRow tr = row as mshtml.IHTMLTableRow;
                        // Position of the row within its own section (tbody, thead or tfoot), not
                        // within the whole table.
                        rowIndex = tr.sectionRowIndex;
                        int colIndex = cell.GetColIndex();
                        mshtml.IHTMLTable table = GetParentTable(e);
                        // The table is scanned row by row, and the scan stops at the cell whose id
                        // equals the id of e.
                        foreach (mshtml.IHTMLTableRow r in table.rows)
                        {
                            foreach (mshtml.IHTMLTableCell c in r.cells)
                            {
                                if (c.GetColIndex() == colIndex)
                                {
                                    // Example: a cell at section row 3, column 0, below a cell A
                                    // in row 0, column 0 with rowSpan 3, gives 3 + 2 = 5. The span
                                    // of e itself is also added, because this check runs before
                                    // the id check.
                                    if (c.rowSpan > 0)
                                    {
                                        rowIndex += c.rowSpan - 1;
                                    }
                                }
                                // The id comparison decides where the scan stops. The span check
                                // above already includes the matched cell.
                                if ((c as mshtml.IHTMLElement).id == e.id)
                                {
                                    return rowIndex;
                                }
                            }
                        }
                    }
                }
            }
            return rowIndex;
        }
        /// <summary>
        /// Visual column of a cell: it adds up the colSpan values of all earlier element siblings.
        /// The first cell in a row falls back to an id scan of the table, which gives 0 there. A
        /// null cell gives 0.
        /// </summary>
        private static int GetColIndex(this mshtml.IHTMLTableCell cell)
        {
            if (cell == null)
            {
                return 0;
            }
            int num;
            {
                int index = -1;

                mshtml.IHTMLTableCell currentCell = cell;
                mshtml.IHTMLDOMNode tmp = null;
                mshtml.IHTMLElement prev = null;
                // Walks left through element siblings. Example: in the row [A colspan 2][B][C], C
                // gives 0 + 1 for B and then + 2 for A, so the result is 3, and B gives 2.
                while(true)
                {
                    tmp = currentCell as mshtml.IHTMLDOMNode;
                    if (tmp == null)
                    {
                        break;
                    }
                    prev = PreviousSibling(tmp);
                    if (prev == null)
                    {
                        break;
                    }
                    // The index stays -1 only when the cell has no previous element sibling at
                    // all. That is what routes the first cell to the fallback below.
                    if (index == -1)
                    {
                        index = 0;
                    }
                    currentCell = prev as mshtml.IHTMLTableCell;
                    if (currentCell == null)
                    {
                        break;
                    }
                    // The raw colSpan is added here, whereas the fallback and other counters treat
                    // 0 as 1.
                    index += currentCell.colSpan;
                }
                if (index != -1)
                {
                    return index;
                }
                else
                {
                    // Fallback for a cell with no previous sibling: find its row by id in the
                    // parent table, then add up colSpan values of the cells before it in that row.
                    int current = 0;
                    mshtml.IHTMLElement currentElement = cell as mshtml.IHTMLElement;
                    IHTMLTable table = GetParentTable(currentElement);
                    mshtml.IHTMLTableRow row = null;
                    // GetParentTable returns null for a cell outside a table, and reading rows
                    // from it then throws.
                    foreach (mshtml.IHTMLTableRow r in table.rows)
                    {
                        foreach (mshtml.IHTMLTableCell c in r.cells)
                        {
                            if (currentElement.id == (c as mshtml.IHTMLElement).id)
                            {
                                row = r;
                                break;
                            }
                        }
                        if (row != null)
                        {
                            break;
                        }
                    }
                    // When no row holds a cell with the same id, the loop is skipped and 0 is
                    // returned.
                    if (row != null)
                    {
                        foreach (IHTMLTableCell c in row.cells)
                        {
                            if (currentElement.id == (c as mshtml.IHTMLElement).id)
                            {
                                return current;
                            }
                            current += (c.colSpan > 0 ? c.colSpan : 1);
                        }
                    }
                    // Reached only when the id scan found no matching cell.
                    num = 0;
                }
            }
            return num;
        }

        #region Metody pomocnicze
        /// <summary>
        /// Shared static state: CalculateCellWidths writes these two strings, and DeleteCol reads
        /// them right away. They belong to no particular table or call.
        /// </summary>
        private static string m_cellwidth = String.Empty;
        private static string m_lastcellwidth = String.Empty;

        /// <summary>
        /// Splits 100 percent across the columns with integer division and gives the remainder to
        /// the last column. Example: 3 columns give 33% and 34%. The caller must pass more than 0,
        /// or the division throws.
        /// </summary>
        private static void CalculateCellWidths(int numberofcols)
        {
            // calculate the cell width in percentage terms
            int defaultwidth = 100 / numberofcols;
            // Width of every column except the last, for example 33% for 3 columns.
            m_cellwidth = String.Format("{0}{1}", defaultwidth.ToString(), "%");
            // the last col width is the percentage + the remainder
            // eg 7 widths will be 100/7 = 14 plus 2
            defaultwidth = defaultwidth + 100 % numberofcols;
            m_lastcellwidth = String.Format("{0}{1}", defaultwidth.ToString(), "%");
        }

        /// <summary>
        /// Row at a position in the table's full rows collection, thead and tfoot rows included. An
        /// out-of-range position gives null through the as cast.
        /// </summary>
        private static mshtml.IHTMLTableRow GetRow(IHTMLTable table, int rowindex)
        {
            mshtml.IHTMLElementCollection rows = table.rows;
            if (rows == null)
            {
                return null;
            }
            object o = rowindex;
            // The index is passed as both arguments of item, the name and the index, both boxed as
            // the same integer.
            return rows.item(o, o) as mshtml.IHTMLTableRow;
        }

        /// <summary>
        /// Table-wide position of the row holding el, or -1 when el is neither a TR nor inside one.
        /// </summary>
        private static int GetTableRowIndex(mshtml.IHTMLElement el)
        {
            // el may itself be the row. Otherwise its nearest TR ancestor is used.
            mshtml.IHTMLTableRow row = (el as mshtml.IHTMLTableRow) ?? (FindParent(el, "TR") as mshtml.IHTMLTableRow);
            return row != null ? row.rowIndex : -1;
        }

        /// <summary>
        /// Returns the cell that covers the given visual column in a row, or null past the row's
        /// width.
        /// </summary>
        private static IHTMLTableCell Row_GetCellAtCol(IHTMLTableRow row, int colindex)
        {
            int current = 0;
            foreach (IHTMLTableCell c in row.cells)
            {
                current += (c.colSpan > 0 ? c.colSpan : 1);
                // Example: with colSpan values [2,1,1] and column 2, the running total is 2 after
                // the first cell (2 < 2 is false) and 3 after the second (2 < 3), so the second
                // cell is returned.
                if (colindex < current)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the row holding a cell by comparing ids across all rows of the parent table. The
        /// first id match wins, and null is returned if none matches.
        /// </summary>
        private static mshtml.IHTMLTableRow GetRow(mshtml.IHTMLTableCell cell)
        {
            mshtml.IHTMLElement currentElement = cell as mshtml.IHTMLElement;
            mshtml.IHTMLTable table = GetParentTable(currentElement);
            mshtml.IHTMLTableRow row = null;
            foreach (mshtml.IHTMLTableRow r in table.rows)
            {
                foreach (mshtml.IHTMLTableCell c in r.cells)
                {
                    if (currentElement.id == (c as mshtml.IHTMLElement).id)
                    {
                        row = r;
                        break;
                    }
                }
                if (row != null)
                {
                    break;
                }
            }
            return row;
        }


        /// <summary>
        /// Walks rows by collection index until GetRow returns null. In each row it removes the
        /// cell covering visual column colindex, or narrows it when it spans more columns.
        /// </summary>
        private static void DeleteCol(IHTMLTable table, int colindex)
        {
            // The row position starts at 0 and grows by one per pass. Rows are never removed here,
            // so the positions stay valid during the walk.
            int rowindex = 0;

            while (true)
            {
                // A null row means every row has been visited.
                IHTMLTableRow row = GetRow(table, rowindex);
                if (row == null)
                {
                    break;
                }
                // Null when the row is narrower than colindex. Such a row is skipped.
                IHTMLTableCell cell = Row_GetCellAtCol(row, colindex);
                // A spanning cell is narrowed by one column instead of being removed. Setting it
                // to null skips the removal below.
                if (cell != null && cell.colSpan > 1)
                {
                    cell.colSpan -= 1;
                    cell = null;
                }
                if (cell != null)
                {
                    RemoveNode(cell as IHTMLElement, true);
                    // check for empty row
                    if (Row_GetCellCount(row) == 0)
                    {
                        // remove table
                        RemoveNode(table as IHTMLElement, true);
                        break;
                    }

                    // recalculate the cell widths
                    IHTMLElementCollection cells = row.cells;
                    // calculate the cell width in percentage terms
                    CalculateCellWidths(cells.length);

                    // cycle through the row ammending the cell widths
                    for (int i = 0; i < cells.length; i++)
                    {
                        // Cells are fetched by position through the same item-by-index pattern as
                        // GetRow.
                        object o = i;
                        IHTMLTableCell c = cells.item(o, o) as IHTMLTableCell;
                        if (c != null)
                        {
                            if ((i + 1) == cells.length)
                            {
                                // this is the last column so use the last column width
                                c.width = m_lastcellwidth;
                            }
                            else
                            {
                                // use the standard column width
                                c.width = m_cellwidth;
                            }
                        }
                    }
                }
                // Rows where the cell was narrowed or missing also advance here.
                rowindex++;
            }
        }

        // Remove a node from the document
        private static mshtml.IHTMLDOMNode RemoveNode(mshtml.IHTMLElement elem, bool RemoveAllChildren)
        {
            // Elements that are not DOM nodes are not removed, and null is returned.
            IHTMLDOMNode currentElement = elem as IHTMLDOMNode;
            if (currentElement != null)
            {
                // Passing true removes the element together with its children. The removed node is
                // returned.
                return currentElement.removeNode(RemoveAllChildren);
            }
            return null;
        }

        /// <summary>
        /// Removes or narrows the cell at visual column index in a single row, walking element
        /// siblings from the first cell. If removing it leaves the row empty, the enclosing table
        /// is removed too.
        /// </summary>
        private static void Row_DeleteCol(IHTMLTableRow row, int index)
        {
            int current = 0;
            int span = 0;
            // Starts from the cell at position 0. A row without cells stops the loop at once.
            IHTMLTableCell cell = Row_GetCell(row, 0);

            while (true)
            {
                if (cell == null)
                {
                    break;
                }
                span = cell.colSpan;
                // Only a cell with colSpan 1 whose start column equals index is removed. A colSpan
                // of 0 adds nothing to current.
                if (span == 1)
                {
                    if (current == index)
                    {
                        RemoveNode(cell as IHTMLElement, true);
                        if (Row_GetCellCount(row) == 0)
                        {
                            IHTMLTable table = GetParentTable(row as IHTMLElement);
                            if (table == null)
                            {
                                break;
                            }
                            RemoveNode(table as IHTMLElement, true);
                            break;
                        }
                    }
                }
                else if (span > 1)
                {
                    // A spanning cell that covers index is narrowed by one, and the walk ends.
                    if (index >= current && index < current + span)
                    {
                        cell.colSpan = span - 1;
                        break;
                    }
                }
                current += span;
                // Moves to the next element sibling. Text nodes between cells are skipped, and
                // anything that is not a cell ends the walk as null.
                IHTMLElement sibling = NextSibiling(cell as IHTMLDOMNode);
                if (sibling != null)
                {
                    cell = sibling as IHTMLTableCell;
                }
                else
                {
                    cell = null;

                }
            }

        }

        /// <summary>
        /// Number of cells in a row. A null row or a missing cells collection gives 0.
        /// </summary>
        private static int Row_GetCellCount(IHTMLTableRow row)
        {
            if (row == null)
            {
                return 0;
            }
            IHTMLElementCollection cells = row.cells;
            if (cells != null)
            {
                return cells.length;
            }
            return 0;
        }
        private static mshtml.IHTMLTableCell Row_GetCell(mshtml.IHTMLTableRow row, int index)
        {
            {
                // Cell at a position in the row's cells collection, looked up by index as in
                // GetRow. An out-of-range position gives null.
                IHTMLTableRow r = row;
                IHTMLElementCollection cells = r.cells;
                if (cells == null)
                {
                    return null;
                }
                object o = index;
                return cells.item(o, o) as IHTMLTableCell;
            }
        }

        /// <summary>
        /// Public wrapper over GetParentTable. The element itself is never returned, even when it
        /// is a table; only ancestors are.
        /// </summary>
        public static IHTMLTable GetTable(this IHTMLElement elem)
        {
            return GetParentTable(elem);
        }

        private static IHTMLTable GetParentTable(IHTMLElement cellelem)
        {
            // FindParent compares tag names exactly, so the upper-case name is tried first and the
            // lower-case name second.
            IHTMLElement elem = FindParent(cellelem, "TABLE");
            if (elem == null)
            {
                // The second search repeats the walk from the same start with the lower-case tag
                // name.
                elem = FindParent(cellelem, "table");
            }
            if (elem != null)
            {
                return elem as IHTMLTable;
            }
            return null;
        }

        private static IHTMLElement FindParent(IHTMLElement elem, string ParentTagName)
        {
            // The search starts at the parent, so the element itself never matches. A null elem
            // throws here.
            IHTMLElement parent = elem.parentElement;
            // Case-sensitive exact match. Null is returned when no ancestor has the tag.
            while (parent != null && (parent.tagName != ParentTagName))
            {
                parent = parent.parentElement;
            }
            return parent;
        }

        /// <summary>
        /// Nearest COM ancestor whose id is not null, or null at the top of the tree.
        /// </summary>
        private static IHTMLElement FindParentWithId(IHTMLElement elem)
        {
            IHTMLElement parent = elem.parentElement;
            // The climb continues only while id is null.
            while (parent != null && parent.id == null)
            {
                parent = parent.parentElement;
            }
            return parent;
        }

        private static HtmlElement FindParentWithId(this HtmlElement elem)
        {
            // Caps the climb at 1000 steps beyond the first parent. When the cap is hit, the
            // element reached is returned even if its Id is still null, and FindValidHtmlElement
            // then rejects it.
            int max = 1000;
            HtmlElement parent = elem.Parent;
            // The climb stops at the first ancestor with a non-null Id, or at the top of the tree.
            while (parent != null && parent.Id == null)
            {
                if (max == 0)
                {
                    break;
                }
                parent = parent.Parent;
                max--;
            }
            return parent;
        }

        private static IHTMLElement NextSibiling(IHTMLDOMNode node)
        {
            // Skips text and comment nodes between elements, so whitespace between cells does not
            // end a walk across a row.
            IHTMLDOMNode nextSibling = node;
            while (true)
            {
                // Returns the first element sibling after node, or null when the siblings run out.
                IHTMLDOMNode tmp = nextSibling.nextSibling;
                if (tmp == null)
                {
                    break;
                }
                IHTMLElement elem = tmp as IHTMLElement;
                if (elem != null)
                {
                    return elem;
                }
                nextSibling = tmp;
            }
            return null;
        }
        private static IHTMLElement PreviousSibling(IHTMLDOMNode node)
        {
            // Mirror of NextSibiling in the other direction. GetColIndex uses it to count the
            // cells to the left of a cell.
            IHTMLDOMNode preSibling = node;
            while (true)
            {
                IHTMLDOMNode tmp = preSibling.previousSibling;
                if (tmp == null)
                {
                    break;
                }
                IHTMLElement elem = tmp as IHTMLElement;
                if (elem != null)
                {
                    return elem;
                }
                preSibling = tmp;
            }
            return null;
        }
        #endregion
    }

}
