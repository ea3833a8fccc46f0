/*
 * Typed int identifier for the parameters an editor command can carry, with fifteen predefined ids
 * numbered 0 through 14. Equality, hashing and text all use the stored number only.
 */
using System;

namespace VELVENEX.Editor.Common.Commands
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct EditorCommandParameterId : IEquatable<EditorCommandParameterId>
    {
        /// <summary>
        /// default(EditorCommandParameterId) also holds 0, so an uninitialised id equals
        /// NumberEditorCommandParameterId.
        /// </summary>
        public static readonly EditorCommandParameterId NumberEditorCommandParameterId = new EditorCommandParameterId(0);
        public static readonly EditorCommandParameterId FontEditorCommandParameterId = new EditorCommandParameterId(1);
        public static readonly EditorCommandParameterId TextEditorCommandParameterId = new EditorCommandParameterId(2);
        public static readonly EditorCommandParameterId LegalActMarkEditorCommandParameterId = new EditorCommandParameterId(3);
        public static readonly EditorCommandParameterId RowsCountEditorCommandParameterId = new EditorCommandParameterId(4);
        public static readonly EditorCommandParameterId ColumnCountEditorCommandParameterId = new EditorCommandParameterId(5);
        public static readonly EditorCommandParameterId BorderEditorCommandParameterId = new EditorCommandParameterId(6);
        public static readonly EditorCommandParameterId CommandIdParameterId = new EditorCommandParameterId(7);
        public static readonly EditorCommandParameterId FootNoteDisplayTextCommandParameterId = new EditorCommandParameterId(8);
        public static readonly EditorCommandParameterId FootNoteNavigateUrlCommandParameterId = new EditorCommandParameterId(9);

        public static readonly EditorCommandParameterId DontPromptCommandParameterId = new EditorCommandParameterId(10);
        
        public static readonly EditorCommandParameterId PageLandscapeCommandParameterID = new EditorCommandParameterId(11);
        
        public static readonly EditorCommandParameterId FootNoteStartValueCommandParameterId = new EditorCommandParameterId(12);
        /// <summary>
        /// A new id needs a number not used above. Two fields sharing a number would compare equal
        /// and collide as dictionary keys.
        /// </summary>
        public static readonly EditorCommandParameterId CustomCommandParameterId = new EditorCommandParameterId(13);
        public static readonly EditorCommandParameterId AddEmptyParagraphCommandParameterId = new EditorCommandParameterId(14);

        private readonly int m_value;
        public EditorCommandParameterId(int value)
        {
            m_value = value;
        }

        public override bool Equals(object obj)
        {
            // The type test comes first, so a boxed int 3 never equals
            // LegalActMarkEditorCommandParameterId even though the numbers match.
            return obj is EditorCommandParameterId && m_value == ((EditorCommandParameterId)obj).m_value;
        }

        public override int GetHashCode()
        {
            // Hashes the int itself, so ids work as dictionary or hash-set keys in step with
            // Equals.
            return m_value.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the bare number, for example "14" for AddEmptyParagraphCommandParameterId,
            // not the field name.
            return m_value.ToString();
        }

        public static bool operator ==(EditorCommandParameterId id1, EditorCommandParameterId id2)
        {
            return id1.m_value == id2.m_value;
        }

        public static bool operator !=(EditorCommandParameterId id1, EditorCommandParameterId id2)
        {
            return id1.m_value != id2.m_value;
        }

        /// <summary>
        /// ToInt and the int constructor round-trip, so new EditorCommandParameterId(x.ToInt()) ==
        /// x for any x.
        /// </summary>
        public int ToInt()
        {
            return this.m_value;
        }

        /// <summary>
        /// Does not read the current instance; it only builds a new id from value.
        /// </summary>
        public EditorCommandParameterId FromInt(int value)
        {
            return new EditorCommandParameterId(value);
        }

        public bool Equals(EditorCommandParameterId other)
        {
            return m_value == other.m_value;
        }

    }
}
