using System.Windows.Forms;
using Solmeren.CommonClasses;

namespace VELVENEX.UI.Viewer.Home
{
    /// <summary>
    /// "O programie": the viewer's name, version and copyright, read from its assembly.
    /// </summary>
    public class AboutForm : DevExpress.XtraEditors.XtraForm
    {
        public AboutForm()
        {
            // The executing assembly is the one containing this form, so the viewer's own
            // attributes are shown.
            AssemblyInformation info = new AssemblyInformation(System.Reflection.Assembly.GetExecutingAssembly());
            Text = "O programie";
            Icon = VELVENEX.UI.Viewer.Properties.Resources.VELVENEX_Viewer;
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(20),
                Text = "Przeglądarka Aktów Prawnych XML\r\n\r\nWersja " + info.Version + "\r\n" + info.Copyright + ". " + info.Trademark
            });
        }
    }
}
