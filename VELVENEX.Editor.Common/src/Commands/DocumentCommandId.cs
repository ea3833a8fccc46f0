/*
 * Value type wrapping an int command identifier, so document commands compare, hash and print by
 * that number alone. ExportDocument is the one predefined id, with the value 6000.
 */
using System;

namespace VELVENEX.Editor.Common.Commands
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public struct DocumentCommandId : IEquatable<DocumentCommandId>
    {
        public static readonly DocumentCommandId ExportDocument = new DocumentCommandId(6000);

        private readonly int m_value;
        public DocumentCommandId(int value)
        {
            m_value = value;
        }
        
        public override bool Equals(object obj)
        {
            // A plain boxed int 6000 or an id of another type never equals ExportDocument; only a
            // boxed DocumentCommandId can match.
            return obj is DocumentCommandId && m_value == ((DocumentCommandId)obj).m_value;
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public override string ToString() 
        {
            // Prints just the number, for example "6000" for ExportDocument.
            return m_value.ToString();
        }

        public static bool operator ==(DocumentCommandId id1, DocumentCommandId id2)
        {
            return id1.m_value == id2.m_value;
        }

        public static bool operator !=(DocumentCommandId id1, DocumentCommandId id2)
        {
            return id1.m_value != id2.m_value;
        }

        public int ToInt()
        {
            return this.m_value;
        }

        /// <summary>
        /// Ignores the instance it is called on, so new DocumentCommandId(0).FromInt(6000) equals
        /// ExportDocument.
        /// </summary>
        public DocumentCommandId FromInt(int value)
        {
            return new DocumentCommandId(value);
        }

        public bool Equals(DocumentCommandId other)
        {
            return m_value == other.m_value;
        }

    }
}
