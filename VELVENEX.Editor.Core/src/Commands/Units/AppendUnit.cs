using System.Text;
using DevExpress.XtraRichEdit.API.Native;
using System;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Extensions;
using System.Text.RegularExpressions;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.Forms;
using Font = System.Drawing.Font;
using System.Drawing;

namespace VELVENEX.Editor.Core.Commands.Units
{
    /// <summary>
    /// This is the base for commands that insert a numbered unit. The UnitAlign value chooses the
    /// left, centred, or centred-with-title insertion path.
    /// </summary>
    public abstract class AppendUnit : EditorCommand
    {
        /// <summary>
        /// Wskazuje w którą stonę ma wyrównany jest aktulny paragraf
        /// </summary>
        public abstract UnitAlignment UnitAlign
        {
            get;
        }

        /// <summary>
        /// określa nazwę jednostki redakcyjnej (podjstawa, sankcja etc.)
        /// </summary>
        public abstract string UnitName
        {
            get;
        }

        /// <summary>
        /// Generuje zdarzenie, że wykonalo sie polecenie wstawaienia jednostki redkacyjnej
        /// </summary>
        public event EventHandler AfterExecute;

        public AppendUnit(EditorControl control)
            : base(control)
        {
            this.AfterExecute += new EventHandler(AppendUnitEditorCommand_AfterExecute);
        }

        private void AppendUnitEditorCommand_AfterExecute(object sender, EventArgs e)
        {}

        /// <summary>
        /// Generuje zdarzenie, że wykonalo sie polecenie wstawaienia jednostki redkacyjnej
        /// </summary>
        protected virtual void FireAfterExecute()
        {
            // With no subscribers the event is null, and invoking it would throw. The constructor
            // always subscribes an empty handler, so one subscriber is normally present.
            if (this.AfterExecute != null)
            {
                (this.AfterExecute)(this, new EventArgs());
            }
        }

        /// <summary>
        /// Pobiera nowy identyfikator dla danej prztwarzanej jednostki.
        /// </summary>
        /// <returns>
        /// identyfikator dodawanej jednostki
        /// </returns>
        public virtual string
        GetNewNumber()
        {
            // The first parameter with the number id wins. A null Value on that parameter throws
            // NullReferenceException.
            if (Parameters != null && Parameters.Length > 0)
            {
                foreach (VELVENEX.Editor.Common.Commands.EditorCommandParameter p in Parameters)
                {
                    if (p.Id == VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId)
                    {
                        return p.Value.ToString();
                    }
                }
            }
            // Null means no number was supplied. Callers then concatenate it as empty text.
            return null;
        }

        /// <summary>
        /// Formatuje paragraf dokumentu.
        /// </summary>
        /// <param name="paragraph">
        /// paragraf dokumentu
        /// </param>
        /// <param name="format">
        /// formatowanie paragrafu (odstępty wewnątrz paragrafu, wcięcia itd)
        /// </param>
        protected void
        FormatParagraph(Paragraph paragraph, Solmeren.Zipx.Package.Properties.Formatting.ElementFormatting format)
        {
            paragraph.LineSpacingType = ParagraphLineSpacing.Multiple;//ustawiamy odstęp wewnątrz paragrafu (na przykład co druga linijka)
            // The line spacing multiplier is taken from the category attached to the LineSpacing
            // enum value, not from the enum value itself. It only takes effect because the spacing
            // type above is set to Multiple.
            paragraph.LineSpacingMultiplier = format.LineSpacing.GetCategory().ToFloat();

            // A negative FirstLineIndent means a hanging indent, and its magnitude is stored. For
            // example, -10 gives Hanging with 10, while 10 gives Indented with 10.
            paragraph.FirstLineIndentType = (format.FirstLineIndent < 0 ? ParagraphFirstLineIndent.Hanging : ParagraphFirstLineIndent.Indented);//ustawiamy wcięcie
            paragraph.FirstLineIndent = Math.Abs(format.FirstLineIndent).ToFloat();
            paragraph.LeftIndent = format.LeftIndent.ToFloat();
        }

        /// <summary>
        /// formatuje paragraf dokumentu
        /// </summary>
        /// <param name="paragraph">
        /// paragraf dokumentu
        /// </param>
        protected virtual void
        FormatParagraph(Paragraph paragraph)
        {
            // This is the default formatting for left-aligned units: justified text with
            // one-and-a-half line spacing. Derived units may override it.
            paragraph.Alignment = ParagraphAlignment.Justify;
            paragraph.LineSpacingType = ParagraphLineSpacing.Sesquialteral;
        }

        /// <summary>
        /// Wykonuje polecenie dodania jednostki redakcyjnej
        /// </summary>
        /// <param name="startString">
        /// Ztring na początk jednostki
        /// </param>
        /// <param name="endString">
        /// String na koniec jednostki
        /// </param>
        /// <param name="isBold">
        /// czy jednostak ma być Bold
        /// </param>
        protected void
        ExecuteUnit(string startString, string endString, bool isBold)
        {
            if (Control != null && Control.Document != null)
            {
                try
                {
                    //sprawdzamy czy mamy dodawać w trackingu jeżeli to przygotuj się
                    if (Control.TrackingChanges == true)
                    {
                        Control.BeforeMarkAs(null);
                    }

                    if (CaretIsInMetric())//Sprawdzamy czy nie jesteśmy w zakresie paragrafu z metryczką
                    {//jeżeli jednostkę chcemy dodać w paragrafie z metryczką ustawiamy kursor na końcu metryczki
                        // A unit is never inserted inside the metric paragraph. It goes after the
                        // end of the document instead.
                        Control.Document.CaretPosition = Control.Document.Range.End;
                    }

                    //Zapamiętujemy aktualną pozycję kursora
                    int oldPos = Control.Document.CaretPosition.ToInt();

                    Control.Document.BeginUpdate();
                    try
                    {
                        switch (UnitAlign)//sprawdzamy jak w paragrafie jest wyrównana nasza jednostka
                        {
                            case UnitAlignment.Left://jeżeli jest na lewo, wykonujemy polecenia odpowiadające jedstkom z lewej, np. podstawa prawna, wykroczenie, przepis relatywny
                                executeUnitWithLeftAligment(startString, endString, isBold);//wykonujemy jednostkę z rodzajem wyrównania "do lewej"
                            break;
                            case UnitAlignment.Center://jeżeli jest na środku, wykonujemy polecenia odpowiadające jedstkom ze środka, np. para, tiret, jednostka alinii, itp.
                                executeUnitWithCenterAlignment(startString, endString, isBold);//  wykonujemy jednostkę z rodzajem wyrównania "do środka"
                            break;
                            case UnitAlignment.CenterWithTitle://jeżeli jest na środku, ma także tytuł, wykonujemy polecenia odpowiadające jedstkom z tymi cechami, np. rozdział, tytuł, etc.
                                executeUnitWithTitle(startString, endString, isBold);//wykonujemy jednostkę z rodzajem wyrównania "do środka z tytułem"
                            break;
                            // An alignment value not handled here inserts nothing and raises no
                            // AfterExecute. With tracking on, a zero-length range is still marked.
                            default:
                            break;
                        }
                    }
                    finally
                    {
                        // EndUpdate sits in a finally block so the document never stays locked in
                        // update mode after an exception. The caret is read only after this point.
                        Control.Document.EndUpdate();//kończymy serię akcji na dokumnecnie
                    }

                    //Pobieramy nową wartość pozycji
                    int newPos = Control.Document.CaretPosition.ToInt();
                    
                    if (Control.TrackingChanges == true)
                    {
                        // Everything between the caret position saved before the update and the
                        // one read after it is marked as added. This relies on the insertion
                        // leaving the caret at the end of the new text. For example, oldPos 120
                        // and newPos 135 mark 15 characters.
                        DevExpress.XtraRichEdit.API.Native.DocumentRange addedJst = Control.Document.CreateRange(oldPos, newPos - oldPos);//tworzymy zakres dodanej jednostki

                        Control.MarkAsAdded(addedJst, null);//zaznajemy w trackingu, że ta jednostka jest nowa (dodana)
                    }

                }
                finally
                {
                    if (Control.TrackingChanges == true)
                    {
                        // This is in a finally block so that every BeforeMarkAs is matched by
                        // AfterMarkAs, even when the insertion throws.
                        Control.AfterMarkAs(null);
                    }
                }
            }
        }

        /// <summary>
        /// Dodaje jednostkę o jednostce tytułu. Np. Rozdział 1
        /// Tytuł: Upoważnienia ustawowe
        /// </summary>
        /// <param name="startString">
        /// znak rozpoczynający jednostkę
        /// </param>
        /// <param name="endString">
        /// znak kończący jednostkę
        /// </param>
        /// <param name="isBold">
        /// jeżeli to jednostka powinna być pogrubiona 
        /// </param>
        private void
        executeUnitWithTitle(string startString, string endString, bool isBold)
        {
            string markText = string.Empty;
            //pobieramy paragraf w którym jest dodawane polecenie (rozdział, dział) jeżeli nie istnieje, tworzymy nowy na pozycji kursora
            Paragraph bodyPar = null;
            Paragraph currentPar = GetCurrentParagraph();
            // An empty current paragraph is reused. Otherwise a new paragraph is inserted at the
            // caret, which splits the current one when the caret is mid-text.
            if (string.IsNullOrEmpty(currentPar.ToString(Control.Document))) { bodyPar = currentPar; }
            else
            {
                bodyPar = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
            }

            if (bodyPar != null)
            {
                string number = string.Empty;
                if (HasEditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId))//Jeżeli mamy parametr w powłoczcę z nazwmi, to je pobierz
                {
                    number = GetEditorCommandParameter<string>(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId);
                }
                // The number is resolved in this order: first the command parameter, then
                // GetNewNumber. GetNewNumber returns null when no number parameter exists. A null
                // number concatenates as empty text, so "Art. " + null + "." gives "Art. .".
                if (string.IsNullOrEmpty(number)) { number = GetNewNumber(); }//w razie niepowodzenia generujemy nowy numer

                //teraz mamy pytanie albo nie (wówczas przechodzimy dalej), gdy było wywoływanych bez parametrów w powłoczcek (header etc.)
                Forms.TitledUnitData data = null;
                // Only the presence of this parameter matters, not its value. With it, no dialog
                // is shown and the title is always empty, so only the numbered line is written.
                if (HasEditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.DontPromptCommandParameterId))
                {
                    data = new Forms.TitledUnitData() { Number = number, Title = string.Empty };
                }
                else
                {
                    data = Forms.NumberAndTitleForm.GetUnitData("Wstaw " + this.UnitName, number, markText);
                }
                // A null result means nothing is inserted and AfterExecute is not raised. The
                // paragraph chosen or inserted above stays in the document.
                if (data != null)
                {
                    string jst = string.Empty;


                    //Ustawiamy alignment paragrafu na wyrównany do środka
                    bodyPar.Alignment = ParagraphAlignment.Center;
                    Control.Document.CaretPosition = bodyPar.Range.Start;

                    //przygotowujemy tekst
                    if (data.Number.IsNotNullOrEmpty())
                    {
                        // For example, startString "Rozdział ", number "1" and an empty endString
                        // give "Rozdział 1". A title is appended after a paragraph break, on its
                        // own line.
                        jst = startString + data.Number + endString;//Czyli nasz String na początek rordziału + numer rozdziału
                        if (!string.IsNullOrEmpty(data.Title))//jeżeli tytuł mamy to dodajemy
                        {
                            jst = jst + "\r\n" + data.Title;
                        }
                    }
                    else if (data.Title.IsNotNullOrEmpty())
                    {
                        // With no number, only the title is written, without startString or
                        // endString.
                        jst = data.Title;
                    }

                    // This needs the paragraph style to define a font size. Unlike the
                    // left-aligned branch there is no fallback, so Value throws
                    // InvalidOperationException when the size is null.
                    Control.ExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.InsertTextWithFontEditorCommandId, new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.FontEditorCommandParameterId, new Font(bodyPar.Style.FontName, bodyPar.Style.FontSize.Value, isBold ? FontStyle.Bold : FontStyle.Regular)),
                        new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.TextEditorCommandParameterId, jst));

                    //teraz musimy utworzyć drugi paragraf dla tekstu nienazwanego, tylko następujacego po numerze rozdziału, ergo tytułu
                    //jezeli mamy wpisany tytuł to ustanawiamy go
                    if (!string.IsNullOrEmpty(data.Title))
                    {
                        // This paragraph is inserted at the caret after the heading text, so what
                        // the user types next is justified and is neither bold nor all caps. It is
                        // added only when a title was given.
                        Paragraph titlePar = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);//nowy paragraf
                        titlePar.Alignment = ParagraphAlignment.Justify;

                        CharacterProperties cp = Control.Document.BeginUpdateCharacters(titlePar.Range);
                        cp.Bold = false;
                        cp.AllCaps = false;
                        Control.Document.EndUpdateCharacters(cp);
                    }

                    FireAfterExecute();//Wywołujemy zdarzenie, o tym że zostało pomyślnie wykonane polecenie edytorcze (to znaczy dodano jednstkę np rozdział i ustawiono treśc (tylko rodziałiu)
                }

            }

        }

        /// <summary>
        /// Dodaje jednostkę wyrównaną do środka, np ustęp, punkt, para, itp.
        /// </summary>
        /// <param name="startString">
        /// Początek numerowania, np. początek ustępu lub paragrafu
        /// </param>
        /// <param name="endString">
        /// Koniec numerowania, np. dot po numerze ustępu lub paragrafu
        /// </param>
        /// <param name="isBold">
        /// wartośc true, jeżeli paragraf ma być pogrubiony
        /// </param>
        private void
        executeUnitWithCenterAlignment(string startString, string endString, bool isBold)
        {
            Paragraph bodyPargraph = null;

            //pobieramy paragraf w którym jest dodawane polecenie (rozdział, dział) jeżeli nie istnieje, tworzymy nowy na pozycji kursora
            Paragraph currentPar = GetCurrentParagraph();
            // An empty current paragraph is reused. Otherwise a new paragraph is inserted at the
            // caret.
            if (string.IsNullOrEmpty(currentPar.ToString(Control.Document))) { bodyPargraph = currentPar; }
            else
            {
                bodyPargraph = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
            }


            if (bodyPargraph != null)
            {
                bodyPargraph.Alignment = ParagraphAlignment.Center;
                Control.Document.CaretPosition = bodyPargraph.Range.Start;


                //pobieramy jaki powinien być następny numer dla danej jednstki
                string number = string.Empty;
                if (HasEditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId))//Jeżeli mamy parametr w powłoczcę z nazwmi, to je pobierz
                {
                    number = GetEditorCommandParameter<string>(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId);
                }
                if (string.IsNullOrEmpty(number)) { number = GetNewNumber(); }

                //przygotowujemy tekst
                string jst = startString + number + endString;

                // The same font-size rule applies here: the paragraph style must have a font size.
                Control.ExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.InsertTextWithFontEditorCommandId, new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.FontEditorCommandParameterId, new Font(bodyPargraph.Style.FontName, bodyPargraph.Style.FontSize.Value, isBold ? FontStyle.Bold : FontStyle.Regular)),
                    new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.TextEditorCommandParameterId, jst));
                //Wstawaimy nową linię żeby nie po paraf paragrafu była jeszcze numeracja paragrafu
                Paragraph titlePar = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);//nowy paragraf
                // A new paragraph always follows a centred unit, so body text never shares the
                // centred, possibly bold numbering line.
                titlePar.Alignment = ParagraphAlignment.Justify;

                // Bold and all caps are cleared on the new paragraph so it does not inherit the
                // formatting of the number.
                CharacterProperties cp = Control.Document.BeginUpdateCharacters(titlePar.Range);
                cp.Bold = false;
                cp.AllCaps = false;
                Control.Document.EndUpdateCharacters(cp);

                
                FireAfterExecute();
            }
        }

        /// <summary>
        /// Wykonuje dodanie jednostki do dokumentu, wyrównanego do lewej strony,
        /// np. "Podstawa prawna", "Przepis relatywny", "Wykroczenia" etc.
        /// </summary>
        /// <param name="startString">
        /// Początek numerowania, np. art.
        /// </param>
        /// <param name="endString">
        /// Koniec numerowania, np "."
        /// </param>
        /// <param name="isBold">
        /// true, jeżeli paragraf ma być pogrubiony
        /// </param>
        private void
        executeUnitWithLeftAligment(string startString, string endString, bool isBold)
        {
            Paragraph bodyPargraph = null;

            bool caretInElementNumberPosition = false;
            //pobieramy paragraf w którym jest dodawane polecenie (podstawa prawa, wykroczenie) jeżeli nie istnieje, tworzymy nowy na pozycji kursora
            Paragraph currentPar = GetCurrentParagraph();
            string currentParText = this.Control.Document.GetText(currentPar.Range);

            // A paragraph whose text ends in a form feed, optionally followed by whitespace, is
            // treated as the slot for an element number. It is reused as is, and the caret later
            // goes just before its last character instead of to its start.
            if (Regex.IsMatch(currentParText, @"(\f(\s+)?)$", RegexOptions.None)) 
            { 
                caretInElementNumberPosition = true;
                bodyPargraph = currentPar; 
            }
            else if (currentParText.Trim().IsNullOrEmpty())
            {
                //jeżeli w aktualnym paragrafie mamy znaki inne niż białe znaki, będziemy próbowali użyć/zmodyfikować paragraf, gdzie nie ma żadnych znaków poza białymi
                //w ten sposób unikamy tworzenia pustych paragrafów po wstawieniu wyliczenia w pierwszym pustym paragrafie.

                bodyPargraph = currentPar;
            }
            else
            {
                bodyPargraph = Control.Document.Paragraphs.Insert(Control.Document.CaretPosition);
            }

            if (bodyPargraph != null)
            {
                // Formatting is applied before the paragraph text is read again below, so the
                // caret choice uses the paragraph as it now stands.
                this.FormatParagraph(bodyPargraph);//formatujemy paragraf
                currentParText = DevExpress.XtraRichEdit.API.Native.ParagraphExtenstions.ToString(bodyPargraph, Control.Document);

                if (caretInElementNumberPosition)
                {
                    // End minus one puts the caret before the paragraph mark, so the number is
                    // written into this paragraph and does not start the next one.
                    Control.Document.CaretPosition = Control.Document.CreatePosition(bodyPargraph.Range.End.ToInt() - 1);
                }
                else if (currentParText.Length > 0 && currentParText.IsNullOrWhiteSpace())
                {
                    // A paragraph holding only whitespace gets the number at its end, after the
                    // existing blanks, and no new paragraph is created.
                    Control.Document.CaretPosition = Control.Document.CreatePosition(bodyPargraph.Range.End.ToInt() - 1); 
                }
                else if (!caretInElementNumberPosition)
                {
                    Control.Document.CaretPosition = bodyPargraph.Range.Start;
                }

                //pobieramy jaki powinien być następny numer dla danej jednstki
                string number = string.Empty;
                if (HasEditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId))//Jeżeli mamy parametr w powłoczcę z nazwmi, to je pobierz
                {
                    number = GetEditorCommandParameter<string>(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.NumberEditorCommandParameterId);
                }
                if (string.IsNullOrEmpty(number)) { number = GetNewNumber(); }

                //przygotowujemy tekst

                string unitString = startString + number + endString;

                //przygotowujemy odpowiednią formatowaniue dla unitStringa (musimy pobrać atrybuty paragrafu)
                Control.ForceExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.InsertTextWithFontEditorCommandId, new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.FontEditorCommandParameterId, new Font(bodyPargraph.Style.FontName != null ? bodyPargraph.Style.FontName : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontName, bodyPargraph.Style.FontSize.HasValue ? bodyPargraph.Style.FontSize.Value : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontSize.Value, isBold ? FontStyle.Bold : FontStyle.Regular)),
                    new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.TextEditorCommandParameterId, unitString));


                //dodamoy niełamiący znak tylko jeżeli jest na końcu ciąg znaków poprztedzający nie ma spacji (normlanego znaku odstępu bez podzialu)
                if (!unitString.EndsWithWhiteSpace())
                {
                    // A non-breaking space keeps the number on the same line as the text that
                    // follows. It is always regular weight, even when the number is bold.
                    Control.ForceExecuteCommand(VELVENEX.Editor.Common.Commands.EditorCommandId.InsertTextWithFontEditorCommandId, new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.FontEditorCommandParameterId, new Font(bodyPargraph.Style.FontName != null ? bodyPargraph.Style.FontName : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontName, bodyPargraph.Style.FontSize.HasValue ? bodyPargraph.Style.FontSize.Value : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontSize.Value, FontStyle.Regular)),
                        new VELVENEX.Editor.Common.Commands.EditorCommandParameter(VELVENEX.Editor.Common.Commands.EditorCommandParameterId.TextEditorCommandParameterId, '\u00A0'));
                }
                else
                {
                    // When unitString already ends in whitespace, no extra space is inserted.
                    // Instead the last inserted character, just before the caret, is reset to the
                    // paragraph font and plain style, so the bold of the number does not carry
                    // into the text typed after it.
                    DocumentRange insertCharacter = Control.Document.CreateRange(Control.Document.CaretPosition.ToInt() - 1, 1);
                    CharacterProperties insertCharacterProperties = Control.Document.BeginUpdateCharacters(insertCharacter);
                    insertCharacterProperties.FontName = bodyPargraph.Style.FontName != null ? bodyPargraph.Style.FontName : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontName;
                    insertCharacterProperties.FontSize = (float?)(bodyPargraph.Style.FontSize.HasValue ? bodyPargraph.Style.FontSize.Value : Control.GetCharacterProperties(bodyPargraph.Range.Start.ToInt(), 1).FontSize.Value);
                    insertCharacterProperties.Bold = false;
                    insertCharacterProperties.Italic = false;
                    insertCharacterProperties.Underline = UnderlineType.None;
                    Control.Document.EndUpdateCharacters(insertCharacterProperties);
                }

                FireAfterExecute();
            }
        }

        /// <summary>
        /// sprawdza czy kursor jest na początku paragrafu.
        /// </summary>
        /// <returns>
        /// true jeżeli znajduje się na pierwszej pozycji paragrafu.
        /// </returns>
        private bool
        isInBeginingOfParagraph()
        {
            // True only when the caret sits exactly at the first position of its own paragraph.
            if (this.Control.Document.CaretPosition.ToInt() == this.Control.Document.Paragraphs.Get(Control.Document.CaretPosition).Range.Start.ToInt())
            {
                return true;
            }
            return false;
        }

        private bool 
        prevoiusParagraphIsEmpty(Paragraph p, out DocumentRange prevoiusParagraphRange)
        {
            prevoiusParagraphRange = null;
            if(isInBeginingOfParagraph())
            {
                //jeżeli jesteśmy na początku paragrafu, 
                //pobieramy poprzedni paragraf, żeby nie pozostawał pusty paragraf u dołu.

                try
                {
                    // Start minus one is the last position of the previous paragraph. In the first
                    // paragraph this position is invalid, and the empty catch turns that into
                    // false.
                    DocumentPosition prevoiusParagraphPosition = Control.Document.CreatePosition(p.Range.Start.ToInt() - 1);
                    prevoiusParagraphRange = Control.Document.Paragraphs.Get(prevoiusParagraphPosition).Range;
                    string previousParText = Control.Document.GetText(prevoiusParagraphRange);

                    // A whitespace-only previous paragraph counts as empty. The range is returned
                    // through the out parameter so the caller can use it.
                    if (previousParText.IsNullOrWhiteSpace())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch { }
            }
            return false;
        }
    }
}
