/*
 * Gives each editor command a small value type that wraps one int code, with a named static
 * readonly instance per command so callers compare, hash and print ids without raw numbers.
 * Equality, both operators, hashing and ToString all read the single private field, and ToInt with
 * the constructor round-trips that number. Because it is a struct, default(EditorCommandId) holds
 * 0, which is below every listed code. The fields are static readonly rather than const, so they
 * are set at type initialization and cannot serve as constant case labels in a switch.
 */
using System;

namespace VELVENEX.Editor.Common.Commands
{
    /// <summary>
    /// Identity is only the int value, and two fields with the same number compare equal. Each new
    /// id needs an unused number.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct EditorCommandId : IEquatable<EditorCommandId>
    {

        /// <summary>
        /// Editor command codes start at 1000. Values 1034 to 1038, 1041 to 1043 and 1047 are not
        /// defined here, so check for use elsewhere before reusing them.
        /// </summary>
        public static readonly EditorCommandId ClearEditorContentCommandId = new EditorCommandId(1000);
        public static readonly EditorCommandId InsertTextWithFontEditorCommandId = new EditorCommandId(1001);
        public static readonly EditorCommandId InsertMarkEditorCommandId = new EditorCommandId(1002);
        public static readonly EditorCommandId InsertLegalBasisEditorCommandId = new EditorCommandId(1003);

        /// <summary>
        /// Numbering runs unbroken from 1000 to 1033 across these groups, so the blank lines
        /// between them do not mark reserved ranges.
        /// </summary>
        public static readonly EditorCommandId AppendParagraphUnitEditorCommandId = new EditorCommandId(1004);
        public static readonly EditorCommandId AppendArticleUnitEditorCommandId = new EditorCommandId(1005);
        public static readonly EditorCommandId AppendSubParagraphUnitEditorCommandId = new EditorCommandId(1006);
        public static readonly EditorCommandId AppendPointUnitEditorCommandId = new EditorCommandId(1007);
        public static readonly EditorCommandId AppendLetterUnitEditorCommandId = new EditorCommandId(1008);
        public static readonly EditorCommandId AppendDashUnitEditorCommandId = new EditorCommandId(1009);
        public static readonly EditorCommandId AppendEnDashUnitEditorCommandId = new EditorCommandId(1010);
        public static readonly EditorCommandId AppendParagraphEditorCommandId = new EditorCommandId(1011);
        public static readonly EditorCommandId AppendTableUnitEditorCommandId = new EditorCommandId(1012);

        public static readonly EditorCommandId PasteFromWord = new EditorCommandId(1013);
        public static readonly EditorCommandId PasteFromExcel = new EditorCommandId(1014);
        public static readonly EditorCommandId PasteFromSwriter = new EditorCommandId(1015);
        public static readonly EditorCommandId PasteFromScalc = new EditorCommandId(1016);

        public static readonly EditorCommandId AppendPartUnitEditorCommandId = new EditorCommandId(1017);
        public static readonly EditorCommandId AppendBookUnitEditorCommandId = new EditorCommandId(1018);
        public static readonly EditorCommandId AppendTitleUnitEditorCommandId = new EditorCommandId(1019);
        public static readonly EditorCommandId AppendSectionUnitEditorCommandId = new EditorCommandId(1020);
        public static readonly EditorCommandId AppendChapterUnitEditorCommandId = new EditorCommandId(1021);

        public static readonly EditorCommandId AppendSeparationUnitEditorCommandId = new EditorCommandId(1022);
        public static readonly EditorCommandId AppendJustificationUnitEditorCommandId = new EditorCommandId(1023);
        public static readonly EditorCommandId AppendAttachmentUnitEditorCommandId = new EditorCommandId(1024);
        public static readonly EditorCommandId AppendNewPageCommandId = new EditorCommandId(1025);
        public static readonly EditorCommandId AppendDoubleDashUnitEditorCommandId = new EditorCommandId(1026);

        public static readonly EditorCommandId AutofitTableToWindowCommandId = new EditorCommandId(1027);
        
        public static readonly EditorCommandId InsertSectionPageBreakCommandId = new EditorCommandId(1028);
        public static readonly EditorCommandId PasteCommandId = new EditorCommandId(1029);
        public static readonly EditorCommandId InsertFootNoteCommandId = new EditorCommandId(1030);
        public static readonly EditorCommandId EditFootNoteCommandId = new EditorCommandId(1031);
        public static readonly EditorCommandId AppendOsrUnitEditorCommandId = new EditorCommandId(1032);
        public static readonly EditorCommandId AppendCitationCommandId = new EditorCommandId(1033);

        /// <summary>
        /// The sequence jumps from 1033 to 1039 here.
        /// </summary>
        public static readonly EditorCommandId InsertSignatureCommandId = new EditorCommandId(1039);
        public static readonly EditorCommandId InsertManuallyFormattedSignatureCommandId = new EditorCommandId(1040);
        public static readonly EditorCommandId AppendPreambleUnitCommandId = new EditorCommandId(1044);
        public static readonly EditorCommandId InsertWIZJAAttachmentCommandId = new EditorCommandId(1045);
        public static readonly EditorCommandId AppendAmendmentTagCommandId = new EditorCommandId(1046);
        /// <summary>
        /// This one is 1048 because 1047 is not defined here.
        /// </summary>
        public static readonly EditorCommandId AppendLegislativeBodySignatureListEditorCommandId = new EditorCommandId(1048);
        public static readonly EditorCommandId AppendSubtitleUnitCommandId = new EditorCommandId(1049);
        public static readonly EditorCommandId AppendBigLetterUnitEditorCommandId = new EditorCommandId(1050);
        public static readonly EditorCommandId AppendRomanNumberUnitEditorCommandId = new EditorCommandId(1051);

        /// <summary>
        /// Codes 1052 to 1057 follow one another without gaps, so the highest code listed is 1057
        /// and the first number after the list is 1058.
        /// </summary>
        public static readonly EditorCommandId AppendThreeDashUnitEditorCommandId = new EditorCommandId(1052);
        public static readonly EditorCommandId AppendFourDashUnitEditorCommandId = new EditorCommandId(1053);
        public static readonly EditorCommandId AppendFiveDashUnitEditorCommandId = new EditorCommandId(1054);
        // Commands of the editor (VELVENEX.Editor.Core) with no id above: the em-dash unit, the comment unit and the
        // legal-basis links to the previous paragraph.
        public static readonly EditorCommandId AppendEmDashUnitEditorCommandId = new EditorCommandId(1055);
        public static readonly EditorCommandId AppendCommentUnitEditorCommandId = new EditorCommandId(1056);
        public static readonly EditorCommandId InsertLegalBasisHyperlinksPrevParagrafCommandId = new EditorCommandId(1057);


        /// <summary>
        /// This is the only state, and it is readonly with no setter, so an id never changes after
        /// construction and its hash stays stable as a dictionary key.
        /// </summary>
        private readonly int m_value;
        /// <summary>
        /// Any int is accepted without a check, so codes not listed here are possible.
        /// </summary>
        public EditorCommandId(int value)
        {
            m_value = value;
        }
        
        public override bool Equals(object obj)
        {
            // The type test runs before the cast, so null or a boxed value of another type returns
            // false instead of throwing; for example a boxed int 1000 does not equal
            // ClearEditorContentCommandId.
            return obj is EditorCommandId && m_value == ((EditorCommandId)obj).m_value;
        }

        public override int GetHashCode()
        {
            // Int32.GetHashCode returns the number itself, so ids with equal codes hash alike,
            // which Dictionary and HashSet rely on.
            return m_value.GetHashCode();
        }

        public override string ToString() 
        {
            // Prints only the number, for example "1000" for ClearEditorContentCommandId, not the
            // field name.
            return m_value.ToString();
        }

        public static bool operator ==(EditorCommandId id1, EditorCommandId id2)
        {
            // Compares the fields directly, matching both Equals overloads, so == and Equals give
            // the same answer for any two ids.
            return id1.m_value == id2.m_value;
        }

        public static bool operator !=(EditorCommandId id1, EditorCommandId id2)
        {
            // Written as the direct inverse of == on the same field rather than by calling that
            // operator.
            return id1.m_value != id2.m_value;
        }

        public int ToInt()
        {
            // Pairs with the constructor: new EditorCommandId(x).ToInt() returns x for any int x.
            return this.m_value;
        }

        /// <summary>
        /// It ignores the instance it is called on and just wraps the given value.
        /// </summary>
        public EditorCommandId FromInt(int value)
        {
            // It still needs an instance to be called on, so
            // ClearEditorContentCommandId.FromInt(1029) gives an id equal to PasteCommandId.
            return new EditorCommandId(value);
        }

        public bool Equals(EditorCommandId other)
        {
            // The typed overload lets generic collections compare ids without boxing, and it gives
            // the same result as Equals(object) for any two ids.
            return m_value == other.m_value;
        }

    }
}
