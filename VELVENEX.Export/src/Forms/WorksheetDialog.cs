/*
 * Builds a small modal form that lists a workbook's sheet names with check boxes and returns the
 * indexes of the ticked ones. List positions follow the order of workbook.Worksheets, so a
 * returned index is a sheet's position there. In single-select mode, an ItemCheck handler unticks
 * every other item whenever one is ticked, which leaves at most one index.
 */
using System.Linq;
using System.Windows.Forms;
using Aspose.Cells;

namespace VELVENEX.Export.Forms
{
    /// <summary>
    /// Asks which sheets of a workbook to take over. Returns the indexes of the checked sheets,
    /// or null when the user cancels.
    /// </summary>
    public class WorksheetDialog : Form
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        private WorksheetDialog(Workbook workbook, bool multiSelect)
        {
            Text = multiSelect ? "Wybierz arkusze" : "Wybierz arkusz";
            StartPosition = FormStartPosition.CenterParent;
            Width = 320;
            Height = 360;
            foreach (Worksheet sheet in workbook.Worksheets)
                list.Items.Add(sheet.Name, false);
            // ItemCheck fires before the new state is applied, so e.Index is excluded and all
            // others are cleared. ToList snapshots CheckedIndices before it changes.
            if (!multiSelect)
                list.ItemCheck += (s, e) =>
                {
                    if (e.NewValue == CheckState.Checked)
                        foreach (int i in list.CheckedIndices.Cast<int>().Where(i => i != e.Index).ToList())
                            list.SetItemChecked(i, false);
                };

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Defaults to allowing several sheets.
        /// </summary>
        public static int[] ShowDialog(Workbook workbook)
        {
            return ShowDialog(workbook, true);
        }

        public static int[] ShowDialog(Workbook workbook, bool multiSelect)
        {
            using (var dialog = new WorksheetDialog(workbook, multiSelect))
            {
                // Cancel yields null, while OK with nothing ticked yields an empty array.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;
                return dialog.list.CheckedIndices.Cast<int>().ToArray();
            }
        }
    }
}
