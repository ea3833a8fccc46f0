/*
 * Builds a fixed dialog in code: four numeric fields with captions, plus OK and Cancel. The caller
 * creates it for an EditorControl and calls LoadData to fill the fields before showing it. It then
 * calls Save to apply the values through SetPageMargins. The form never calls Save itself, so
 * closing it changes nothing on its own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VELVENEX.Editor.Core.Common;
using VELVENEX.Editor.Core.Controls;

namespace VELVENEX.Editor.Core.Forms.Dialogs
{
    /// <summary>
    /// Asks for the page margins of the document in an editor, in centimetres. LoadData shows the margins the
    /// document has; Save gives the edited ones to all its sections.
    /// </summary>
    public class CustomMarginsForm : XtraForm
    {
        private readonly EditorControl control;
        /// <summary>
        /// All four fields share CreateField's limits of 0 to 20 with two decimals, so every value
        /// passed to SetPageMargins falls in that range.
        /// </summary>
        private readonly NumericUpDown left = CreateField();
        private readonly NumericUpDown top = CreateField();
        private readonly NumericUpDown right = CreateField();
        private readonly NumericUpDown bottom = CreateField();

        public CustomMarginsForm(EditorControl control)
        {
            this.control = control;

            Text = "Marginesy strony";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 190);

            // Cells fill left to right and then row by row. Each AddRow call therefore puts a
            // caption in column 0 and its field in column 1 of the next row, and the call order is
            // the order on screen.
            var layout = new TableLayoutPanel { Dock = DockStyle.Top, Height = 140, ColumnCount = 2, RowCount = 4, Padding = new Padding(10) };
            AddRow(layout, "Lewy (cm):", left);
            AddRow(layout, "Górny (cm):", top);
            AddRow(layout, "Prawy (cm):", right);
            AddRow(layout, "Dolny (cm):", bottom);

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 150), Width = 75 };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(172, 150), Width = 75 };
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(layout);
            Controls.Add(ok);
            Controls.Add(cancel);
        }

        public void LoadData()
        {
            // Without this call the fields keep their initial 0, and Save would set every margin
            // to 0.
            var margins = new EditorSectionPageMargin(control);
            left.Value = Clamp(margins.Left);
            top.Value = Clamp(margins.Top);
            right.Value = Clamp(margins.Right);
            bottom.Value = Clamp(margins.Bottom);
        }

        public void Save()
        {
            // The decimal values go back as float, so a value like 2.54 reaches SetPageMargins as
            // the nearest float.
            control.SetPageMargins((float)left.Value, (float)top.Value, (float)right.Value, (float)bottom.Value);
        }

        private static NumericUpDown CreateField()
        {
            return new NumericUpDown { DecimalPlaces = 2, Increment = 0.1m, Minimum = 0, Maximum = 20, Dock = DockStyle.Fill };
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control field)
        {
            layout.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(field);
        }

        private static decimal Clamp(float value)
        {
            // Rounds first and then limits the value to the field range, because setting
            // NumericUpDown.Value outside Minimum..Maximum throws. Example: 21.337 rounds to 21.34
            // and is cut to 20; -0.5 becomes 0.
            return Math.Max(0m, Math.Min(20m, (decimal)Math.Round(value, 2)));
        }
    }
}
