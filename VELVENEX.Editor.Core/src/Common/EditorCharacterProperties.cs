/*
 * Holds a snapshot of the character formatting read from a DevExpress formatting object, as plain
 * values that do not depend on the document range they came from. Every property has a private
 * setter, so values are fixed once the object is built. The parameterless constructor leaves all
 * of them null, and the other constructor copies all thirteen from the source. A null value keeps
 * the library's meaning of a property that is not the same across the range, such as bold on only
 * part of a selection.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.XtraRichEdit.API.Native;

namespace VELVENEX.Editor.Core.Common
{
    public sealed class EditorCharacterProperties
    {
        #region properties

        public bool? AllCaps
        {
            get;
            private set;
        }

        public Color? BackColor
        {
            get;
            private set;
        }

        public bool? Bold
        {
            get;
            private set;
        }

        public string FontName
        {
            get;
            private set;
        }

        public float? FontSize
        {
            get;
            private set;
        }

        public Color? ForeColor
        {
            get;
            private set;
        }

        public bool? Hidden
        {
            get;
            private set;
        }

        public bool? Italic
        {
            get;
            private set;
        }

        public StrikeoutType? Strikeout
        {
            get;
            private set;
        }

        public bool? Subscript
        {
            get;
            private set;
        }

        public bool? Superscript
        {
            get;
            private set;
        }

        public UnderlineType? Underline
        {
            get;
            private set;
        }

        public Color? UnderlineColor
        {
            get;
            private set;
        }

        #endregion

        /// <summary>
        /// Leaves every property null, so no formatting value is known.
        /// </summary>
        public EditorCharacterProperties()
        {
        }

        /// <summary>
        /// Each value is read once, so later formatting changes in the source range do not show
        /// here. A null prop throws a NullReferenceException on the first read.
        /// </summary>
        public EditorCharacterProperties(CharacterPropertiesBase prop)
        {
            AllCaps = prop.AllCaps;
            BackColor = prop.BackColor;
            Bold = prop.Bold;
            FontName = prop.FontName;
            FontSize = prop.FontSize;
            ForeColor = prop.ForeColor;
            Hidden = prop.Hidden;
            Italic = prop.Italic;
            Strikeout = prop.Strikeout;
            Subscript = prop.Subscript;
            Superscript = prop.Superscript;
            Underline = prop.Underline;
            UnderlineColor = prop.UnderlineColor;
        }
    }
}
