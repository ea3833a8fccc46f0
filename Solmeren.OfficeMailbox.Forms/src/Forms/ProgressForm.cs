/*
 * A fixed progress window with no close box, which the owner drives by calling OnProgress and
 * OnStatus and closes itself. Each call pumps pending window messages with Application.DoEvents,
 * so the window can repaint between steps of work that runs on the same thread.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Solmeren.OfficeMailbox.Forms
{
    /// <summary>
    /// Okno postępu długiej operacji: pasek postępu i opis bieżącego kroku.
    /// </summary>
    public class ProgressForm : XtraForm
    {
        private readonly ProgressBar progressBar;
        private readonly LabelControl lblStatus;

        public ProgressForm()
        {
            lblStatus = new LabelControl { Location = new Point(12, 12), AutoSize = true };
            progressBar = new ProgressBar { Location = new Point(12, 36), Size = new Size(360, 20) };
            Controls.Add(lblStatus);
            Controls.Add(progressBar);
            ClientSize = new Size(384, 68);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Proszę czekać...";
        }

        public void OnProgress(int value, int max)
        {
            progressBar.Maximum = max;
            // Maximum is set first so the clamp uses the new range. For example, value 12 with max
            // 10 shows 10 and -3 shows 0, which keeps Value inside the bar's range, where
            // ProgressBar would otherwise throw.
            progressBar.Value = value < 0 ? 0 : value > max ? max : value;
            Application.DoEvents();
        }

        public void OnStatus(string message)
        {
            lblStatus.Text = message;
            Application.DoEvents();
        }
    }
}
