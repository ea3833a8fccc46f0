/*
 * A modal dialog that asks for a template's name and number. Callers set or read the two
 * properties around ShowDialog, and each getter returns its box's text with surrounding whitespace
 * trimmed.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The name and number a document is saved under as a template (ExportFileHelper.ExportAsTemplate).
    /// </summary>
    public class TemplateDialogForm : XtraForm
    {
        private readonly TextBox templateName = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox templateNumber = new TextBox { Dock = DockStyle.Top };

        public TemplateDialogForm()
        {
            Text = "Zapisz jako szablon";
            Width = 420;
            Height = 170;
            StartPosition = FormStartPosition.CenterParent;

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            // Top-docked controls stack from the last added downward, so the form reads from the
            // top: name label, name box, number label, number box. The buttons are added last, so
            // they are docked first and take the bottom strip.
            Controls.Add(templateNumber);
            Controls.Add(new Label { Text = "Numer szablonu", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(templateName);
            Controls.Add(new Label { Text = "Nazwa szablonu", Dock = DockStyle.Top, Height = 18 });
            Controls.Add(buttons);
        }

        public string TemplateName
        {
            // An empty or blank box gives an empty string. The setter stores the value without
            // trimming.
            get { return templateName.Text.Trim(); }
            set { templateName.Text = value; }
        }

        public string TemplateNumber
        {
            get { return templateNumber.Text.Trim(); }
            set { templateNumber.Text = value; }
        }
    }
}
