using System.Windows.Forms;

namespace VELVENEX.Editor.Word.Forms
{
    /// <summary>
    /// Window of Legislator Magic Professional inside the main window. The add-in's work itself
    /// runs in Word; this window is its plain stand-in.
    /// </summary>
    public class MagicMainForm : Form
    {
        public MagicMainForm()
        {
            this.Text = "Legislator Magic";
            this.Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
                Text = "Dokumenty Legislator Magic są edytowane w programie Microsoft Word."
            });
        }
    }
}
