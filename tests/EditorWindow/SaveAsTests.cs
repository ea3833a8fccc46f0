/*
 * Checks that saving a package opened from the configured temporary directory goes through the
 * save dialog instead of writing in place. A package with act text, formatting and a small binary
 * entry is created under a random name in that directory. While the editor's Zapisz click blocks,
 * a WinForms timer polls for the modal dialog, types the target path and clicks its accept button.
 * The editor must then report the new file name and title. The written package must hold both the
 * appended paragraph and the unchanged binary entry, and the temporary package is deleted whatever
 * the outcome.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;
using Solmeren.Zipx;
using Xunit;

namespace Tests.EditorWindow
{
    /// <summary>
    /// A new act stands in the program's temporary folder, which the program empties when it ends: Zapisz asks
    /// where to put it (the save dialog) and writes the act there.
    /// </summary>
    [Collection("ConfigFile")]
    public class SaveAsTests : EditorWindowSandbox
    {
        [Fact]
        public void ZapiszOfANewActAsksWhereAndWritesTheTypedTextThere()
        {
            // The directory comes from the registered config controller, so the package lands
            // where the editor treats files as unsaved. The random GUID name keeps runs from
            // colliding there.
            string temp = CreatePackage(Path.Combine(DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>().TempDirectory,
                Guid.NewGuid().ToString("N") + ".zipx"), "§ 1. Uchwala się budżet gminy Testowo na rok 2024.", zipx =>
                {
                    SaveFormatting(zipx);
                    // These three bytes are read back after the save to show that the attachment
                    // was carried over unchanged.
                    zipx.Save("Zalacznik1.pdf", new byte[] { 1, 2, 3 }, false);
                });
            string chosen = Path.Combine(dir, "budzet.zipx");
            bool asked = false;
            try
            {
                using (var timer = new Timer { Interval = 200 })
                {
                    // the save dialog: the chosen name in its file name box, then its Save button
                    timer.Tick += (s, e) =>
                    {
                        // The dialog is recognised only by being modal, visible and having an
                        // accept button. Until it appears the tick handler returns and polling
                        // continues every 200 ms.
                        var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && f.AcceptButton != null);
                        // The file name box is taken to be the dialog's first editable drop-down
                        // combo box.
                        var name = dialog?.Controls.OfType<ComboBox>().FirstOrDefault(x => x.DropDownStyle == ComboBoxStyle.DropDown);
                        if (name == null)
                            return;
                        // This is set before the click so the later assert can tell whether the
                        // dialog was ever reached.
                        asked = true;
                        name.Text = chosen;
                        ((Button)dialog.AcceptButton).PerformClick();
                    };
                    timer.Start();
                    InEditor(temp, form =>
                    {
                        var document = form.MainEditor.Document;
                        document.InsertText(document.Range.End, "\r\n§ 2. Uchwała wchodzi w życie z dniem podjęcia.");
                        // PerformClick does not return while the modal dialog runs its own message
                        // loop, and that loop is what lets the timer's tick handler fire and
                        // answer the dialog.
                        form.Ribbon.Items.Cast<BarItem>().Single(x => x.Caption == "Zapisz").PerformClick();
                        Assert.Equal(chosen, form.FileName);
                        // The window title is expected to be the chosen file name without its
                        // extension.
                        Assert.Equal("budzet", form.Text);
                    });
                }

                Assert.True(asked);
                using (var zipx = ZipxFileController.Open(chosen))
                {
                    Assert.Contains("Uchwała wchodzi w życie z dniem podjęcia.", zipx.GetXml().Value);
                    Assert.Equal(new byte[] { 1, 2, 3 }, zipx.GetFileData("Zalacznik1.pdf"));
                }
            }
            finally
            {
                // Only the temporary source package is removed here; the saved copy lies under
                // dir.
                File.Delete(temp);
            }
        }
    }
}
