/*
 * Adds font editing to the general element formatting panel for the legal basis. The constructor
 * turns on the font controls and fills them from the format. SaveLegalBasis runs the base Save and
 * then writes the font back. Every instance uses the fixed name ELEMENT_NAME, which GetFormatting
 * matches against.
 */
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// General formatting panel of the legal basis with its own font.
    /// </summary>
    public class LegalBasisElementFormattingControl : ElementFormattingControl
    {
        public const string ELEMENT_NAME = "Podstawa prawna";

        public LegalBasisElementFormattingControl(LegalBasisElementFormatting format) : base(format, ELEMENT_NAME)
        {
            ShowFontControls = true;
            FontFamily = format.FontFamily;
            FontSize = format.FontSize;
        }

        public static LegalBasisElementFormattingControl GetControl(LegalBasisElementFormatting format, Control parent)
        {
            var ctrl = new LegalBasisElementFormattingControl(format);
            ctrl.Padding = new Padding(0, 0, 0, 10);
            parent.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Top;
            return ctrl;
        }

        /// <summary>
        /// Declared with new, so the GetFormatting that runs depends on the class named at the
        /// call. Only panels of this class are matched.
        /// </summary>
        public new static LegalBasisElementFormatting GetFormatting(string elementName, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is LegalBasisElementFormattingControl && (c as LegalBasisElementFormattingControl).ElementName == elementName)
                    return (c as LegalBasisElementFormattingControl).SaveLegalBasis();
            }
            return null;
        }

        public LegalBasisElementFormatting SaveLegalBasis()
        {
            // The base Save handles the shared settings and returns the format. The font family
            // and size are written afterwards from this panel's font editors.
            var format = Save(Format as LegalBasisElementFormatting);
            format.FontFamily = FontFamily;
            format.FontSize = FontSize;
            return format;
        }
    }
}
