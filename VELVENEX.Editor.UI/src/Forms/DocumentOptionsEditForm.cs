/*
 * Lets the user edit the formatting options stored in a ZIPX package and writes them back into the
 * same file only when the dialog is confirmed. ShowDocumentOptionsEditForm checks that the file
 * exists, loads its configuration through the dependency-injection controller, and passes that
 * configuration to the constructor, which builds the options control from its DocumentOptions. On
 * OK, the control's Save result replaces DocumentOptions and the configuration is added back to
 * the file. Any other result leaves the file untouched.
 */
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Zipx.Package.Properties;
using VELVENEX.Configuration.Export.Controls;

namespace VELVENEX.Editor.UI.Forms
{
    /// <summary>
    /// The formatting options of one package (its DocumentOptions), edited in
    /// VELVENEX.Configuration.Export's options control and written back into the package on OK.
    /// </summary>
    public class DocumentOptionsEditForm : XtraForm
    {
        private readonly DocumentOptionsControl optionsControl;

        public DocumentOptionsEditForm(IZipxConfiguration configuration)
        {
            Text = "Opcje formatowania dokumentu";
            Width = 900;
            Height = 700;
            StartPosition = FormStartPosition.CenterParent;

            // The control is filled from the loaded options, so the dialog opens showing the
            // package's current values.
            optionsControl = new DocumentOptionsControl(configuration.DocumentOptions) { Dock = DockStyle.Fill };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            // The fill control is added before the panel because WinForms docks the last-added
            // control first. The panel takes its 30-pixel bottom strip, and the options control
            // fills the rest. Cancel, added after OK, sits at the right edge with OK to its left.
            Controls.Add(optionsControl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static void ShowDocumentOptionsEditForm(string zipxFilePath)
        {
            // The check happens before anything is loaded, so a wrong path fails with this
            // message.
            if (!File.Exists(zipxFilePath))
                throw new FileNotFoundException("Wskazany plik ZIPX nie istnieje!");

            IZipxConfiguration configuration = DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>()
                .CreateZipxConf().LoadConfigurationFromZipx(zipxFilePath);

            using (var form = new DocumentOptionsEditForm(configuration))
            {
                // The using block disposes the form on every path.
                if (form.ShowDialog() != DialogResult.OK) return;

                // This is read inside the using block, while the form and its control are not yet
                // disposed.
                configuration.DocumentOptions = form.optionsControl.Save();
                configuration.AddToZipx(zipxFilePath);
            }
        }
    }
}
