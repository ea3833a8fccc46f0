/*
 * Adds a name field to a save-file dialog. The constructor sets the save type, the *.lapc filter
 * and the default extension, then adds a label and a text box. UserDefinedName reads and writes
 * that text box.
 */
using System.Windows.Forms;
using FileDlgExtenders;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// Save dialog for formatting settings (*.lapc) with a field for the name the settings are
    /// listed under.
    /// </summary>
    public class DocumentOptionsSaveDialogControl : FileDialogControlBase
    {
        private readonly Label lblName;
        private readonly TextBox txtName;

        public DocumentOptionsSaveDialogControl()
        {
            FileDlgType = FileDialogType.SaveFileDlg;
            FileDlgFilter = "Ustawienia formatowania (*.lapc)|*.lapc";
            FileDlgDefaultExt = "lapc";

            lblName = new Label { Text = "Nazwa ustawień:", AutoSize = true, Left = 8, Top = 12 };
            txtName = new TextBox { Left = 110, Top = 8, Width = 180 };
            Controls.Add(lblName);
            Controls.Add(txtName);
            // The panel is sized to fit its contents: the 180-wide box starts at left 110 and so
            // ends at 290, inside the width of 300.
            Height = 40;
            Width = 300;
        }

        /// <summary>
        /// Reads and writes the text box directly and keeps no copy, so a value set before the
        /// dialog is shown pre-fills the field, and a read returns whatever is typed at that
        /// moment.
        /// </summary>
        public string UserDefinedName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }
    }
}
