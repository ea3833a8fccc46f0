/*
 * Five sealed commands derived from AppendUnit append a higher-order unit heading to the editor
 * text: book, chapter, part, section or separation. Each supplies a fixed alignment, the heading
 * word, a command id and the next number. GetNewNumber first takes a number from the base class.
 * Failing that, it passes a private CheckMethod predicate to GetLastParagraphElement to find the
 * last paragraph of the same unit kind, wraps it in the matching logic element and adds one to its
 * number. Books, parts and sections are written in Roman numerals, while chapters and separations
 * use Arabic ones. Execute runs the base command with the caller's parameters before it calls
 * ExecuteUnit with the heading word.
 */
using System.Text;
using System;
using DevExpress.XtraRichEdit.API.Native;
using VELVENEX.Editor.Common;
using VELVENEX.Editor.Common.Commands;
using VELVENEX.Editor.Core.Controls;
using VELVENEX.Editor.Core.DocumentModel.DocumentElements.DocumentElementsImpl;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.HigherOrderUnits;
using VELVENEX.Editor.Core.DocumentModel.LogicElements.LogicElementsImpl.Units.LowerOrderUnits;

namespace VELVENEX.Editor.Core.Commands.Units.HigherOrderUnits
{
    /// <summary>
    /// Appends a book unit. It is numbered in Roman numerals following the last book found before
    /// the current paragraph.
    /// </summary>
    public sealed class AppendBookUnit : AppendUnit
    {
        /// <summary>
        /// Every command in this file uses CenterWithTitle, so the headings differ only in word and
        /// numbering.
        /// </summary>
        public override UnitAlignment UnitAlign
        {
            get
            {
                return UnitAlignment.CenterWithTitle;
            }
        }

        public override string UnitName
        {
            get
            {
                // The heading word is written as it stands, and Execute joins it to the number
                // with a non-breaking space.
                return "Księga";
            }
        }

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendBookUnitEditorCommandId; }
        }

        public AppendBookUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// An explicit number from the base takes precedence. Otherwise the last book is
        /// incremented, for example "IV" gives "V", and the result is "I" when there is none or its
        /// number parses to zero.
        /// </summary>
        public override string GetNewNumber()
        {
            // sprawdzenie czy znany jest parametr z jednostką po tym obiekcie
            var number = base.GetNewNumber();
            // A non-empty result from the base is returned as it is, and the paragraph search
            // below is skipped.
            if (!string.IsNullOrEmpty(number))
                return number;

            // The predicate accepts only text that BookUnitLogicElement.IsAs recognises, so
            // paragraphs of other unit kinds are never taken as the previous book.
            var paragraphElement = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (paragraphElement.IsNotNull())
            {
                var bookUnitLogic = new BookUnitLogicElement(paragraphElement);
                var unitNumber = bookUnitLogic.GetUnitNumber();
                // A number that ToInt reads as zero does not raise an exception and restarts the
                // numbering.
                if (unitNumber.ToInt() != 0)
                {
                    return (unitNumber.ToInt() + 1).ArabicToRoman();
                }
                else
                {
                    return "I";
                }
            }

            // If no earlier book paragraph is found, the first book is numbered "I".
            return "I";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // The non-breaking space keeps the unit name and the number on one line.
            base.ExecuteUnit(UnitName + "\u00A0", string.Empty, true);
        }

        /// <summary>
        /// Returns only True or False, which turns the IsAs test into the result type that
        /// GetLastParagraphElement expects.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isBook(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isBook(string text)
        {
            return BookUnitLogicElement.IsAs(text);
        }
    }

    /// <summary>
    /// Appends a chapter unit. Chapters use Arabic numbers, unlike books, parts and sections.
    /// </summary>
    public sealed class AppendChapterUnit : AppendUnit
    {
        public override UnitAlignment UnitAlign
        {
            get
            {
                return UnitAlignment.CenterWithTitle;
            }
        }

        public override string UnitName
        {
            get
            {
                return "Rozdział";
            }
        }

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendChapterUnitEditorCommandId; }
        }

        public AppendChapterUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Last chapter "7" gives "8". The result is "1" when no chapter is found or its number
        /// parses to zero.
        /// </summary>
        public override string GetNewNumber()
        {
            // sprawdzenie czy znany jest parametr z jednostką po tym obiekcie
            var number = base.GetNewNumber();
            // As in the other commands, a number from the base class takes precedence over the
            // search.
            if (!string.IsNullOrEmpty(number))
                return number;

            // The search matches only text recognised by ChapterUnitLogicElement.IsAs, so books,
            // parts and sections in between are not counted.
            var paragraphElement = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (paragraphElement.IsNotNull())
            {
                var chapterUnitLogic = new ChapterUnitLogicElement(paragraphElement);
                var unitNumber = chapterUnitLogic.GetUnitNumber();
                if (unitNumber.ToInt() != 0)
                {
                    // The result is a plain decimal string, for example a last chapter "12" gives
                    // "13".
                    return (unitNumber.ToInt() + 1).ToString();
                }
                else
                {
                    return "1";
                }
            }

            // No earlier chapter found gives the first number, "1".
            return "1";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            // Same order as the book command: the base command runs first, then the heading word
            // with its non-breaking space is passed to ExecuteUnit.
            base.Execute(parameters);
            base.ExecuteUnit(UnitName + "\u00A0", string.Empty, true);
        }

        /// <summary>
        /// Adapts isChapter to CheckMethodResult, so only chapter paragraphs satisfy the search.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isChapter(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isChapter(string text)
        {
            return ChapterUnitLogicElement.IsAs(text);
        }
    }

    /// <summary>
    /// Appends a part unit with Roman numbering, continuing from the last part before the current
    /// paragraph.
    /// </summary>
    public sealed class AppendPartUnit : AppendUnit
    {
        public override UnitAlignment UnitAlign
        {
            get
            {
                return UnitAlignment.CenterWithTitle;
            }
        }

        public override string UnitName
        {
            get
            {
                return "Część";
            }
        }

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendPartUnitEditorCommandId; }
        }

        public AppendPartUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// The last part "II" gives "III". When no part is found, or its number reads as zero, the
        /// result is "I".
        /// </summary>
        public override string GetNewNumber()
        {
            // sprawdzenie czy znany jest parametr z jednostką po tym obiekcie
            var number = base.GetNewNumber();
            if (!string.IsNullOrEmpty(number))
                return number;

            // Only paragraphs recognised by PartUnitLogicElement.IsAs are considered by the
            // backward search.
            var paragraphElement = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (paragraphElement.IsNotNull())
            {
                var partUnitLogic = new PartUnitLogicElement(paragraphElement);
                var unitNumber = partUnitLogic.GetUnitNumber();
                if (unitNumber.ToInt() != 0)
                {
                    // The incremented value is converted back to Roman, so a last part read as 3
                    // becomes "IV".
                    return (unitNumber.ToInt() + 1).ArabicToRoman();
                }
                else
                {
                    return "I";
                }
            }

            // With no earlier part, numbering starts at "I".
            return "I";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // The heading word and the non-breaking space are passed to ExecuteUnit after the base
            // command has run.
            base.ExecuteUnit(UnitName + "\u00A0", string.Empty, true);
        }

        /// <summary>
        /// Yields True only for part paragraphs, which keeps other unit kinds out of the numbering.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isPart(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isPart(string text)
        {
            return PartUnitLogicElement.IsAs(text);
        }
    }

    /// <summary>
    /// Appends a section unit with Roman numbering, continuing from the last section before the
    /// current paragraph.
    /// </summary>
    public sealed class AppendSectionUnit : AppendUnit
    {
        public override UnitAlignment UnitAlign
        {
            get
            {
                return UnitAlignment.CenterWithTitle;
            }
        }

        public override string UnitName
        {
            get
            {
                return "Dział";
            }
        }

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendSectionUnitEditorCommandId; }
        }

        public AppendSectionUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// The last section "V" gives "VI". When no section is found, or its number reads as zero,
        /// the result is "I".
        /// </summary>
        public override string GetNewNumber()
        {
            // sprawdzenie czy znany jest parametr z jednostką po tym obiekcie
            var number = base.GetNewNumber();
            if (!string.IsNullOrEmpty(number))
                return number;

            // The search uses SectionUnitLogicElement.IsAs, so parts and books before the caret do
            // not affect section numbering.
            var paragraphElement = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (paragraphElement.IsNotNull())
            {
                var sectionUnitLogic = new SectionUnitLogicElement(paragraphElement);
                var unitNumber = sectionUnitLogic.GetUnitNumber();
                if (unitNumber.ToInt() != 0)
                {
                    // Converted back to Roman after the increment, for example 9 becomes "X".
                    return (unitNumber.ToInt() + 1).ArabicToRoman();
                }
                else
                {
                    return "I";
                }
            }

            // With no earlier section, numbering starts at "I".
            return "I";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // Same sequence as the other commands: base command first, then the heading word with
            // its non-breaking space.
            base.ExecuteUnit(UnitName + "\u00A0", string.Empty, true);
        }

        /// <summary>
        /// Only paragraphs recognised as sections make the predicate return True.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isSection(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isSection(string text)
        {
            return SectionUnitLogicElement.IsAs(text);
        }
    }

    /// <summary>
    /// Appends a separation unit with Arabic numbering, so a last number of "2" gives "3".
    /// </summary>
    public sealed class AppendSeparationUnit : AppendUnit
    {
        public override UnitAlignment UnitAlign
        {
            get
            {
                return UnitAlignment.CenterWithTitle;
            }
        }

        public override string UnitName
        {
            get
            {
                return "Oddział";
            }
        }

        public override EditorCommandId Id
        {
            get { return EditorCommandId.AppendSeparationUnitEditorCommandId; }
        }

        public AppendSeparationUnit(EditorControl control)
            : base(control)
        {
        }

        /// <summary>
        /// Numbering comes from the base if it supplies a number. Otherwise it continues from the
        /// last separation, and "1" is used when none is found or its number reads as zero.
        /// </summary>
        public override string GetNewNumber()
        {
            // sprawdzenie czy znany jest parametr z jednostką po tym obiekcie
            var number = base.GetNewNumber();
            if (!string.IsNullOrEmpty(number))
                return number;

            // Only paragraphs recognised by SeparationUnitLogicElement.IsAs count as the previous
            // separation.
            var paragraphElement = GetLastParagraphElement(GetCurrentParagraph(), CheckMethod);
            if (paragraphElement.IsNotNull())
            {
                var separationUnitLogic = new SeparationUnitLogicElement(paragraphElement);
                var unitNumber = separationUnitLogic.GetUnitNumber();
                if (unitNumber.ToInt() != 0)
                {
                    // Arabic output, for example 9 becomes "10".
                    return (unitNumber.ToInt() + 1).ToString();
                }
                else
                {
                    return "1";
                }
            }

            return "1";
        }

        public override void Execute(params EditorCommandParameter[] parameters)
        {
            base.Execute(parameters);
            // The heading word and the non-breaking space are passed to ExecuteUnit once the base
            // command has run.
            base.ExecuteUnit(UnitName + "\u00A0", string.Empty, true);
        }

        /// <summary>
        /// Returns True only for separation text, so the backward search ignores every other unit
        /// kind.
        /// </summary>
        private CheckMethodResult CheckMethod(string text)
        {
            if (isSeparation(text))
            {
                return CheckMethodResult.True;
            }

            return CheckMethodResult.False;
        }

        private bool isSeparation(string text)
        {
            return SeparationUnitLogicElement.IsAs(text);
        }
    }
}
