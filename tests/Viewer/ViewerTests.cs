/*
 * Runs the viewer's main window on its own STA thread and plays the user: it opens an .xsp through
 * the ribbon's file dialog, then chooses Zakończ from the backstage view. The test passes when a
 * SetForm child holds the file and Application.Run returns within 60 s.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Ionic.Zip;
using VELVENEX.UI.Viewer;
using VELVENEX.UI.Viewer.LegalDocuments;
using Tests.EditorWindow;
using Xunit;

namespace Tests.Viewer
{
    public class ViewerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "viewer-" + Guid.NewGuid().ToString("N"));

        public ViewerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(dir, true); } catch { }
        }

        /// <summary>
        /// An .xsp opened through Otwórz plik XSP and its file dialog, then Plik → Zakończ: the viewer ends. The dialog's
        /// window, left to the finalizer, is finalized while the .xsp's window waits for the finalizers on closing.
        /// </summary>
        [Fact]
        public void ViewerEndsOnZakonczWithAnXspOpenedThroughTheFileDialog()
        {
            string xsp = Path.Combine(dir, "akt.xsp");
            // as the viewer's XSP creator packs it
            using (var zip = new ZipFile())
            {
                // Packed with Ionic.Zip as a single act XML entry.
                zip.AddEntry("akt.xml", "<ustawa xmlns=\"http://www.crd.gov.pl/xml/schematy/ustawa/2008/05/05\"><tytul>Ustawa testowa</tytul>" +
                    "<rozdzial nr=\"1\"><artykul nr=\"1\">Ustawa wchodzi w życie po 14 dniach.</artykul></rozdzial></ustawa>");
                zip.Save(xsp);
            }

            var ended = new ManualResetEventSlim();
            bool opened = false;
            var ui = new Thread(() =>
            {
                var main = new MainForm();
                // Polls every 200 ms for the modal file dialog, which holds the Shown handler
                // inside PerformClick for as long as it stays open.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (dialog == null)
                        return;
                    // Stopped first, so the dialog is answered only once.
                    timer.Stop();
                    // The editable drop-down combo is the dialog's file name box.
                    NavigatePanelTests.All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = xsp;
                    // "&" is stripped because it marks the caption's keyboard mnemonic.
                    NavigatePanelTests.All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick();
                };
                main.Shown += (s, e) =>
                {
                    timer.Start();
                    main.Ribbon.Items.OfType<BarButtonItem>().Single(i => i.Caption == "Otwórz plik XSP").PerformClick();
                    // PerformClick returns only once the dialog has closed, so the MDI children
                    // are checked after the open has run.
                    opened = main.MdiChildren.OfType<SetForm>().Any(f => f.FileName == xsp);
                    // Posted, so that Zakończ runs from the message loop after the Shown handler
                    // has returned instead of nested inside it.
                    main.BeginInvoke((MethodInvoker)(() =>
                        NavigatePanelTests.All((BackstageViewControl)main.Ribbon.ApplicationButtonDropDownControl).OfType<RadioButton>().Single(b => b.Text == "Zakończ").PerformClick()));
                };
                Application.Run(main);
                ended.Set();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();

            bool done = ended.Wait(TimeSpan.FromSeconds(60));
            // On timeout the UI thread is aborted and the second assertion reports the hang.
            if (!done)
                ui.Abort();
            Assert.True(opened);
            Assert.True(done, "the viewer still waits on Zakończ");
        }
    }
}
