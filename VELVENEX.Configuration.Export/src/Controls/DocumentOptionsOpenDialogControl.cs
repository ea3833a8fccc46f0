using System.Windows.Forms;
using System.Xml.Linq;
using FileDlgExtenders;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// Open dialog for formatting settings (*.lapc) that shows the name stored in the chosen file
    /// (the Name attribute of its root).
    /// </summary>
    public class DocumentOptionsOpenDialogControl : FileDialogControlBase
    {
        private readonly Label lblName;
        private readonly TextBox txtName;

        public DocumentOptionsOpenDialogControl()
        {
            FileDlgType = FileDialogType.OpenFileDlg;
            FileDlgFilter = "Ustawienia formatowania (*.lapc)|*.lapc|Wszystkie pliki (*.*)|*.*";

            lblName = new Label { Text = "Nazwa ustawień:", AutoSize = true, Left = 8, Top = 12 };
            txtName = new TextBox { Left = 110, Top = 8, Width = 180, ReadOnly = true };
            Controls.Add(lblName);
            Controls.Add(txtName);
            Height = 40;
            Width = 300;
        }

        public string UserDefinedName
        {
            get { return txtName.Text; }
        }

        protected override void OnFileNameChanged(string fileName)
        {
            // A file that is not XML or has no Name attribute shows no name.
            try
            {
                XAttribute name = XElement.Load(fileName).Attribute("Name");
                txtName.Text = name != null ? name.Value : string.Empty;
            }
            catch
            {
                txtName.Text = string.Empty;
            }
        }
    }
}
