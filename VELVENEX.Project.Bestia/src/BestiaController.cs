/*
 * Lets the user pick an input in a dialog and turns it into a ProjectFile through a document
 * controller, storing in the shared static OutputFileName the zipx path for the result. Execute
 * takes one XML file and chooses a controller by its root element; Execute2 takes a folder of
 * image files. Both clear OutputFileName first and hide the wait form while the dialog is open.
 * They return null when the dialog is cancelled or when an exception is caught and shown to the
 * user.
 */
using System;
using System.Windows.Forms;
using Solmeren.WindowsForms.Splash;
using DevExpress.XtraEditors;
using VELVENEX.Project.Bestia.Documents;
using VELVENEX.Project.Zipx;

namespace VELVENEX.Project.Bestia
{
    /// <summary>
    /// Przekształcanie pliku XML w zewnętrznej aplikacji z programu Bestia do pliku zipx
    /// </summary>
    public static class BestiaController
    {
        /// <summary>
        /// Ścieżka do pliku wyjściowego
        /// </summary>
        public static string OutputFileName = string.Empty;

        /// <summary>
        /// Uruchomienie procesu - generowanie zipx
        /// </summary>
        public static ProjectFile Execute()
        {
            // Cleared before the dialog opens, so a cancelled or failed run leaves no path from an
            // earlier run for callers to read.
            OutputFileName = string.Empty;
            using (var od = new OpenFileDialog { DefaultExt = "*.xml", Filter = "Dokument XML (*.xml)|*.xml" })
            {
                FileDialogHelper.SetInitialDirectory(od, null, null);
                // Visibility is read before hiding, so the wait form comes back only if it was
                // showing; after a cancelled dialog it stays hidden.
                var waitFormVisible = WaitForm.IsVisible();
                WaitForm.Hide();
                if (od.ShowDialog() == DialogResult.OK)
                {
                    if (waitFormVisible)
                        WaitForm.Show();
                    try
                    {
                        // Only the file's extension is changed; the folder path is kept as it is.
                        OutputFileName = System.IO.Path.ChangeExtension(od.FileName, ".zipx");
                        var element = System.Xml.Linq.XElement.Load(od.FileName);
                        // The match uses the local name, so a namespace on the root does not
                        // matter. Only DokumentPlanistyczny has a controller; any other root
                        // throws into the catch below, which shows the message and falls through
                        // to return null.
                        switch (element.Name.LocalName)
                        {
                            case "DokumentPlanistyczny":
                                // Initialize has to run before Execute, and the controller it
                                // returns is the one that is executed.
                                return new PlanningDocumentController(od.FileName).Initialize().Execute();
                            default:
                                throw new Exception("Ten rodzaj dokumentu XML nie jest jeszcze obsługiwany.");
                        }
                    }
                    catch (Exception ex)
                    {
                        VelvenexMessageBox.ShowException(ex);
                    }
                }
            }
            return null;
        }

        public static ProjectFile Execute2()
        {
            OutputFileName = string.Empty;
            using (var od = new FolderBrowserDialog())
            {
                FileDialogHelper.SetInitialDirectory(od);
                od.ShowNewFolderButton = true;
                od.Description = "Wskaż katalog z plikami obrazów z raportu programu Bestia";
                var waitFormVisible = WaitForm.IsVisible();
                WaitForm.Hide();
                if (od.ShowDialog() == DialogResult.OK)
                {
                    if (waitFormVisible)
                        WaitForm.Show();
                    try
                    {
                        // The output is always named Uchwala.zipx inside the chosen folder,
                        // whatever images it holds.
                        OutputFileName = System.IO.Path.Combine(od.SelectedPath, "Uchwala.zipx");
                        var graphicFiles = PlaningDocFromImageController.GetGrahicFiles(od.SelectedPath);
                        // A folder with no matching files shows an error and reopens the dialog by
                        // calling Execute2 again. This repeats until the user picks a folder with
                        // files or cancels, and the nested call's result is returned.
                        if (graphicFiles.Length > 0)
                        {
                            return new PlaningDocFromImageController(graphicFiles)
                                .Initialize().Execute();
                        }

                        XtraMessageBox.Show("Ten folder nie zawiera plików", Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return Execute2();
                    }
                    catch (Exception ex)
                    {
                        // Here only the exception message is shown, in a plain error box, and the
                        // method then returns null.
                        XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                    }
                }
            }
            return null;
        }
    }
}
