using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// General formatting panel of the subtitle (śródtytuł); there is one per container, so it is
    /// found by type rather than by name.
    /// </summary>
    public class SubtitleElementFormattingControl : ElementFormattingControl
    {
        public const string ELEMENT_NAME = "śródtytuł";

        public SubtitleElementFormattingControl(ElementFormatting format) : base(format, ELEMENT_NAME)
        {
        }

        public static SubtitleElementFormattingControl GetControl(ElementFormatting format, Control parent)
        {
            var ctrl = new SubtitleElementFormattingControl(format);
            ctrl.Padding = new Padding(0, 0, 0, 10);
            parent.Controls.Add(ctrl);
            ctrl.Dock = DockStyle.Top;
            return ctrl;
        }

        /// <summary>
        /// Returns null when the parent holds no subtitle panel.
        /// </summary>
        public static ElementFormatting GetFormatting(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is SubtitleElementFormattingControl)
                    return (c as SubtitleElementFormattingControl).Save();
            }
            return null;
        }
    }
}
