/*
 * Builds a fixed-size dialog in code. The caller passes the known area names to the constructor
 * and may preset AreaName and Annotation. After showing the dialog, it reads both properties back.
 * Nothing is validated, so an empty name is returned as it is.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VELVENEX.Editor.Core.Forms
{
    /// <summary>
    /// Asks for the area name of a unit of the act (one of the names already given, or a new one)
    /// and its annotation.
    /// </summary>
    public class UnitAnnotationForm : XtraForm
    {
        /// <summary>
        /// DropDown style lets the user type a name that is not in the list. AreaName reads Text,
        /// so a typed name and a picked one come back the same way.
        /// </summary>
        private readonly ComboBox areaName = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        private readonly TextBox annotation = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public UnitAnnotationForm(List<string> areas)
        {
            Text = "Nazwa obszaru";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 250);

            // A null list leaves the drop-down empty. Duplicate names in the list are shown twice.
            if (areas != null)
            {
                areaName.Items.AddRange(areas.ToArray());
            }

            // The first row is 30 pixels high and holds the name; the second row takes the rest of
            // the 200 pixels for the annotation. Controls fill cells left to right, row by row, in
            // the order they are added below.
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, Height = 200, ColumnCount = 2, RowCount = 2, Padding = new Padding(10) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.Controls.Add(new Label { Text = "Nazwa obszaru:", AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(areaName);
            // Anchored to the top as well, so the caption lines up with the first line of the tall
            // annotation box.
            layout.Controls.Add(new Label { Text = "Adnotacja:", AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Top });
            layout.Controls.Add(annotation);

            // AcceptButton is OK, so Enter in the name box closes the dialog. The annotation box
            // is multiline, so Enter there can add a line instead.
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 210), Width = 75 };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(332, 210), Width = 75 };
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(layout);
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        public string AreaName
        {
            get { return areaName.Text; }
            // A value that is not among the items is still shown, because the text of a DropDown
            // combo box is free.
            set { areaName.Text = value; }
        }

        public string Annotation
        {
            get { return annotation.Text; }
            set { annotation.Text = value; }
        }
    }
}
