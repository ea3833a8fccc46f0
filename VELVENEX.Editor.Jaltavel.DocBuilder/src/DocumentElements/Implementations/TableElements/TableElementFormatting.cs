/*
 * Holds the font settings for table text; the constructor resets them to Times New Roman at size 9
 * through SetDefault.
 */
using System;
using System.Drawing;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.TableElements
{
    [Serializable]
    sealed public class TableElementFormatting
    {
        public TableElementFormatting()
        {
            this.SetDefault();
        }

        public string FontFamily { get; set; }

        public int FontSize { get; set; }

        public bool InsertTableWithHtml { get; set; }

        public void SetDefault()
        {
            FontFamily = "Times New Roman";
            FontSize = 9;
        }

        /// <summary>
        /// If the Font constructor throws, for example for a FontSize of 0 or less, the same
        /// default font is returned instead.
        /// </summary>
        public Font GetFont()
        {
            try
            {
                Font font = new Font(FontFamily, FontSize);
                return font;
            }
            catch
            {
            }
            return new Font("Times New Roman", 9);
        }
    }
}
