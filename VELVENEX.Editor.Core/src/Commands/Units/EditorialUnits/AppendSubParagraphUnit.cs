/*
 * A command that inserts a new "Ustęp" unit, aligned left and formatted from the Ustep document
 * options. It takes the new number from the base class when that gives one. Otherwise it walks
 * back to the last unit that CheckMethod accepts, stopping when it reaches a paragraph or an
 * article, and builds the next number from that unit's number. When changes are tracked, it adds a
 * letter to the number instead of raising it. Execute runs the base command first, then
 * ExecuteUnit with the configured prefix, postfix and bold setting.
 */
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using VELVENEX.Editor.Core.Properties;
using System;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
    /// <summary>
    /// Klasa obsługująca polecenie dodawania nowego ustępu
    /// </summary>
    public sealed class AppendSubParagraphUnit : AppendUnit
    {

        #region Konstruktor

        /// <summary>
        /// Inicjuje nową instancję klasy <see cref="AppendSubParagraphUnit"/>.
        /// </summary>
        /// <param name="control">Kontrolka edytora dokumentów.</param>
        public AppendSubParagraphUnit(EditorControl control) : base(control) { }

        #endregion

        #region Przesłonięte metody

        /// <summary>
        /// Pobiera identyfikator polecenia
        /// </summary>
        /// <value>
        /// Identyfikator polecenia
        /// </value>
        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendSubParagraphUnitEditorCommandId; }
        }

        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName
        {
            get { return "Ustęp"; }
        }

        protected override void FormatParagraph(Paragraph paragraph)
        {
            // Base formatting comes first. If applying the Ustep options throws for any reason,
            // fixed values are used instead: single spacing and an indented first line of 0.38.
            base.FormatParagraph(paragraph);
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.Ustep);
            }
            catch
            {
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Indented;
                paragraph.FirstLineIndent = 0.38f;
            }
        }

        /// <summary>
        /// Pobierz numer nowej jednostki
        /// </summary>
        /// <returns>Numer kolejny jednostki redakcyjnej</returns>
        public override string GetNewNumber()
        {
            // A non-empty number from the base class always takes priority over the search below.
            var result = base.GetNewNumber();
            if (!string.IsNullOrEmpty(result))
                return result;

            var lastELement = GetLastParagraphElement(GetCurrentParagraph(), this.CheckMethod);
            if (lastELement != null)
            {
                var s = lastELement.Text;
                #region Obsługa jednostki nadreadkcyjnej

                // When the previous text starts with "§" or "Art." and changes are not tracked,
                // the result is "2" and no number is parsed.
                if (!Control.TrackingChanges && UnitLogicElementBase.IsAs(s, new[] {@"(^\§)",
                            @"(^Art\.)"}))
                    return "2";

                #endregion
                var unit = new SubParagraphUnitLogicElement(lastELement);
                var number = unit.GetUnitNumber();
                // For a number that converts to a non-zero integer, such as 3, the result is "3a"
                // when changes are tracked and "4" when they are not.
                if (number.ToInt() != 0)
                {
                    if(Control.IsNotNull() && Control.TrackingChanges)
                        return $"{number}a";
                    return (number.ToInt() + 1).ToString();
                }

                // Otherwise, with changes tracked, the number is split into digits and letters.
                // The letter part is converted to a number, raised by one, converted back and
                // joined to the digits. If the pattern does not match, the result is the final
                // "1". An empty number, or untracked changes, gives "1".
                if (number.IsNotNullOrEmpty() && Control.TrackingChanges)
                {
                    const string pattern = @"(?<number>[0-9]+)(?<letter>[a-z]+)";
                    var regex = new System.Text.RegularExpressions.Regex(pattern);
                    var match = regex.Match(number.Trim());
                    if (match.IsNotNull() && match.Success && match.Groups["letter"].IsNotNull()
                            && match.Groups["letter"].Success)
                    {
                        var l = match.Groups["letter"].Value.ConvertStringDec();
                        var lString = (l + 1).ConvertDecString(true);
                        return $"{match.Groups["number"].Value}{lString}";
                    }
                }
                else
                    return "1";
                
            }

            // Reached when no earlier unit was found, or when a tracked letter number could not be
            // parsed.
            return "1";
        }

        #region CheckMethod Określa czy dana jednostka stanowi wymóg rozpoczęcia sprawdzania poprzedniej jednostki.

        /// <summary>
        /// Określa czy dana jednostka stanowi wymóg rozpoczęcia sprawdzania poprzedniej jednostki.
        /// </summary>
        /// <param name="text">Sprawdzany element tekstowy.</param>
        /// <returns>
        /// True - Element spowoduje wykazanie konkretnego wymogu.
        /// </returns>
        private CheckMethodResult CheckMethod(string text)
        {
            // Order matters: the subparagraph test runs first. A paragraph or article returns
            // Break, which stops the backward search so numbering starts again inside a new unit.
            if (this.isSubParagraph(text))
                return CheckMethodResult.True;
            else if (this.isParagraph(text))
                return CheckMethodResult.Break;
            else if (this.isArticle(text))
                return CheckMethodResult.Break;

            return CheckMethodResult.False;
        }

        /// <summary>
        /// Określa czy dany tekst został rozpoznany jako element paragrafu
        /// </summary>
        /// <param name="text">Sprawdzany element tekstowy.</param>
        /// <returns>True - Tekst odpowiada paragrafowi</returns>
        private bool isParagraph(string text)
        {
            return ParagraphUnitLogicElement.IsAs(text);
        }

        /// <summary>
        /// Określa czy dany tekst został rozpoznany jako element artykułu
        /// </summary>
        /// <param name="text">Sprawdzany element tekstowy.</param>
        /// <returns>True - Tekst odpowiada artykułowi</returns>
        private bool isArticle(string text)
        {
            return ArticleUnitLogicElement.IsAs(text);
        }

        /// <summary>
        /// Określa czy dany tekst został rozpoznany jako element ustępu
        /// </summary>
        /// <param name="s">Sprawdzany element tekstowy.</param>
        /// <returns>True - Tekst odpowiada ustępowi</returns>
        private bool isSubParagraph(string s)
        {
            if (!string.IsNullOrEmpty(s))
            {
                #region Ustęp wyższy
                // These patterns accept text such as "§ 3. 2.", "Art. 5. 1." or "2. " followed by
                // text that does not start with a digit.
                if (UnitLogicElementBase.IsAs(s, @"(^\§\s+?[0-9]+\w?\.\s+[0-9]+\.?)",
                @"(^Art\.\s?[0-9]+\.\s?[0-9]+\.?)",
                @"(^[0-9]+\w?(\.)[^0-9])"))
                    return true;
                #endregion
                #region Numeracja ciągła
                // Continuous numbering: the text before the first dot is trimmed, and the line
                // counts as a subparagraph if its first character parses to a value above zero.
                // For example, "12. Zakres" gives the part "12", whose first character '1' passes.
                var index = s.IndexOf(".");
                if (index != -1)
                {
                    var part = s.Substring(0, index).Trim();
                    if (part.Length > 0)
                    {
                        if (part[0].ToString().ToInt() > 0)
                            return true;
                    }
                }
                #endregion
            }
            return false;
        }
        #endregion
        
        /// <summary>
        /// Wykonanie logiki polecenia
        /// </summary>
        /// <param name="parameters">Opcjonalne parametry polecenia</param>
        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // The "[]" placeholders in the configured prefix and postfix are replaced with a
            // no-break space (U+00A0).
            ExecuteUnit(Control.ZipxConf.DocumentOptions.Ustep.NrPrefix.Replace("[]", '\u00A0'.ToString()),
                Control.ZipxConf.DocumentOptions.Ustep.NrPostfix.Replace("[]", '\u00A0'.ToString()),
                Control.ZipxConf.DocumentOptions.Ustep.NrIsBold);
        }
        #endregion
    }
}
