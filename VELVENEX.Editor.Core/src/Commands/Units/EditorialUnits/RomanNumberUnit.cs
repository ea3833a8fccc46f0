using System.Text;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.EditorialUnits;
using CommonShared.Extensions;
using System;

namespace VELVENEX.Editor.Core.Commands.Units.EditorialUnits
{
	/// <summary>
	/// Klasa obsługująca polecenie dodawania nowej cyfry rzymskiej
	/// </summary>
	public sealed class RomanNumberUnit : AppendUnit
	{
		#region Konstruktor

		/// <summary>
		/// Inicjuje nową instancję klasy <see cref="RomanNumberUnit"/>.
		/// </summary>
		/// <param name="control">Kontrolka edytora dokumentów.</param>
		public RomanNumberUnit(EditorControl control) : base(control) { }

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
			get { return EditorCommandId.AppendRomanNumberUnitEditorCommandId; }
		}

        /// <summary>
        /// Roman-numeral units are laid out from the left margin.
        /// </summary>
        public override UnitAlignment UnitAlign => UnitAlignment.Left;

        public override string UnitName
		{
			get { return Solmeren.Common.LegalActXml.Enumerations.RedactionalUnit.CyfraRzymska.GetDescription(); }
		}

        /// <summary>
        /// Applies the configured Roman-numeral options on top of the base formatting; if they
        /// cannot be applied, a fixed fallback layout is used.
        /// </summary>
        protected override void FormatParagraph(Paragraph paragraph)
        {
            base.FormatParagraph(paragraph);
            try
            {
                FormatParagraph(paragraph, Control.ZipxConf.DocumentOptions.CyfraRzymska);
            }
            catch
            {
                // Fallback layout: equal hanging and left indents of 0.8504, so the numeral hangs
                // at the margin and the text aligns after it.
                paragraph.LineSpacingType = ParagraphLineSpacing.Single;
                paragraph.FirstLineIndentType = ParagraphFirstLineIndent.Hanging;
                paragraph.FirstLineIndent = 0.8504f; ;
                paragraph.LeftIndent = 0.8504f; ;
            }
        }

        /// <summary>
        /// Pobierz numer nowej jednostki
        /// </summary>
        /// <returns>Numer kolejny jednostki redakcyjnej</returns>
        public override string GetNewNumber()
		{
			// A number already produced by the base class takes precedence over the search below.
			var result = base.GetNewNumber();
			if (!string.IsNullOrEmpty(result))
				return result;

			// Searches back for the nearest Roman-numeral unit; a big-letter, paragraph or article
			// unit ends the search.
			var lastELement = GetLastParagraphElement(GetCurrentParagraph(), this.CheckMethod);
			if (lastELement != null)
			{
                var unit = new RomanNumberUnitLogicElement(lastELement);
                var number = unit.GetUnitNumber();
				// RomanToArabic gives 0 for text it cannot read, and the numbering then restarts
				// at "I"; otherwise the value is incremented, so "IV" becomes "V".
				if(number.RomanToArabic() != 0)
                {
                    var i = number.RomanToArabic();
					return (i +  1).ArabicToRoman();
                }
                return "I";
			}
			// With no earlier Roman-numeral unit inside the enclosing unit, numbering starts at
			// "I".
			return "I";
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
			// Uses the forced check so the match does not depend on context; a big letter,
			// paragraph or article is the enclosing unit and ends the walk back.
			if (RomanNumberUnitLogicElement.IsAsForce(text))
				return CheckMethodResult.True;
            else if (isBigLetter(text))
                return CheckMethodResult.Break;
            else if (isParagraph(text))
                return CheckMethodResult.Break;
            else if (isArticle(text))
                return CheckMethodResult.Break;

            return CheckMethodResult.False;
        }

        /// <summary>
        /// Określa czy dany tekst został rozpoznany jako element dużej litery
        /// </summary>
        /// <param name="s">Sprawdzany element tekstowy.</param>
        /// <returns>True - Tekst odpowiada dużej literze</returns>
        private bool isBigLetter(string s)
        {
            return BigLetterUnitLogicElement.IsAs(s);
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
        #endregion

        /// <summary>
        /// Wykonanie logiki polecenia
        /// </summary>
        /// <param name="parameters">Opcjonalne parametry polecenia</param>
        public override void Execute(params EditorCommandParameter[] parameters)
		{
			base.Execute(parameters);
			// In the configured prefix and postfix, "[]" is replaced with a non-breaking space, so
			// the numeral stays attached to its text.
			ExecuteUnit(Control.ZipxConf.DocumentOptions.CyfraRzymska.NrPrefix.Replace("[]", '\u00A0'.ToString()),
                Control.ZipxConf.DocumentOptions.CyfraRzymska.NrPostfix.Replace("[]", '\u00A0'.ToString()),
                Control.ZipxConf.DocumentOptions.CyfraRzymska.NrIsBold);
		}

		#endregion
	}
}
