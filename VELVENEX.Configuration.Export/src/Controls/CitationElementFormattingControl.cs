/*
 * Extends the general formatting panel with one check box for DisablePostfixLogic. GetControl
 * docks a new panel at the top of a parent. GetFormatting finds a panel by element name and
 * returns the formatting it saves.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// General formatting panel of a citation with the switch for the closing text added after it.
    /// </summary>
    public class CitationElementFormattingControl : ElementFormattingControl
    {
        private readonly CheckEdit DisablePostfixLogic;

        public CitationElementFormattingControl(CitationElementFormatting format, string elementName) : base(format, elementName)
        {
            DisablePostfixLogic = new CheckEdit { Dock = DockStyle.Bottom, Name = "DisablePostfixLogic" };
            DisablePostfixLogic.Properties.Caption = "Nie dodawaj zakończenia po cytowaniu";
            // A null format leaves the box unchecked.
            DisablePostfixLogic.Checked = format != null && format.DisablePostfixLogic;
            // Check changes go through the base's DoEditValueChanged, the same path the base
            // editors use.
            DisablePostfixLogic.EditValueChanged += (s, e) => DoEditValueChanged(s, e);
            Controls.Add(DisablePostfixLogic);
        }

        public static CitationElementFormattingControl GetControl(CitationElementFormatting format, string elementName, Control parent)
        {
            var ctrl = new CitationElementFormattingControl(format, elementName);
            ctrl.Padding = new Padding(0, 0, 0, 10);
            parent.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Top;
            return ctrl;
        }

        public new static CitationElementFormatting GetFormatting(string elementName, Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                // Only direct children are searched, and the first panel with a matching
                // ElementName wins. Other control types are skipped, and the method returns null
                // when nothing matches.
                if (c is CitationElementFormattingControl && (c as CitationElementFormattingControl).ElementName == elementName)
                    return (c as CitationElementFormattingControl).SaveCitation();
            }
            return null;
        }

        /// <summary>
        /// A panel loaded without formatting starts from CitationElementFormatting.Default.
        /// </summary>
        public CitationElementFormatting SaveCitation()
        {
            // Default is also used when Format holds some type other than
            // CitationElementFormatting. The check box value is applied to the object that Save
            // returns.
            var format = Save(Format as CitationElementFormatting ?? CitationElementFormatting.Default);
            format.DisablePostfixLogic = DisablePostfixLogic.Checked;
            return format;
        }
    }
}
