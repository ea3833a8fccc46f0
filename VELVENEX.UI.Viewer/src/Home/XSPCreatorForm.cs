/*
 * The paths live only in the two text boxes, filled by the browse buttons or typed directly. Save
 * checks that the XML exists, asks for a target .xsp file and writes a zip with the fixed entries.
 * Any error is shown in a message box and nothing is raised.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Ionic.Zip;

namespace VELVENEX.UI.Viewer.Home
{
    /// <summary>
    /// Packs an act's XML (and, if chosen, its PDF) into an XSP archive, under the names SetForm reads back
    /// (akt.xml, akt.pdf). The saved file's path is kept in Tag and XSPSaved is raised.
    /// </summary>
    public class XSPCreatorForm : RibbonForm
    {
        private readonly TextBox txtXml = new TextBox { Dock = DockStyle.Top };
        private readonly TextBox txtPdf = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// Raised only after the archive is written and Tag holds its path, so handlers can read
        /// the path from Tag.
        /// </summary>
        public event XSPSavedHandler XSPSaved;

        public XSPCreatorForm()
        {
            Text = "Tworzenie pliku XSP";
            Icon = VELVENEX.UI.Viewer.Properties.Resources.XSP;
            RibbonControl ribbon = new RibbonControl { MdiMergeStyle = RibbonMdiMergeStyle.Always };
            RibbonPage page = new RibbonPage("Plik XSP");
            RibbonPageGroup group = new RibbonPageGroup("Plik");
            BarButtonItem btnXml = new BarButtonItem { Caption = "Wskaż plik XML" };
            BarButtonItem btnPdf = new BarButtonItem { Caption = "Wskaż plik PDF" };
            BarButtonItem btnSave = new BarButtonItem { Caption = "Zapisz plik XSP" };
            btnXml.ItemClick += (s, e) => Browse(txtXml, "Plik XML (*.xml)|*.xml");
            btnPdf.ItemClick += (s, e) => Browse(txtPdf, "Plik PDF (*.pdf)|*.pdf");
            btnSave.ItemClick += (s, e) => Save();
            ribbon.Items.AddRange(new BarItem[] { btnXml, btnPdf, btnSave });
            group.ItemLinks.Add(btnXml);
            group.ItemLinks.Add(btnPdf);
            group.ItemLinks.Add(btnSave);
            page.Groups.Add(group);
            ribbon.Pages.Add(page);
            // Top-docked controls stack in reverse order of adding, so the ribbon sits at the very
            // top, followed by the XML label, the XML box, the PDF label and the PDF box.
            Controls.Add(txtPdf);
            Controls.Add(new Label { Text = "Plik PDF:", Dock = DockStyle.Top });
            Controls.Add(txtXml);
            Controls.Add(new Label { Text = "Plik XML aktu:", Dock = DockStyle.Top });
            Controls.Add(ribbon);
        }

        private static void Browse(TextBox target, string filter)
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = filter })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                    target.Text = dialog.FileName;
            }
        }

        private void Save()
        {
            try
            {
                // A missing or empty XML path ends Save with this message in the catch below,
                // before any dialog opens.
                if (!File.Exists(txtXml.Text))
                    throw new Exception("Wskaż plik XML aktu prawnego.");
                using (SaveFileDialog dialog = new SaveFileDialog { Filter = "Plik Ustawy Sejmu RP (*.xsp)|*.xsp" })
                {
                    // Cancelling leaves Tag unchanged and raises no event.
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return;
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AddEntry("akt.xml", File.ReadAllBytes(txtXml.Text));
                        // The PDF is optional: a path that is empty or points nowhere is skipped
                        // without a message.
                        if (File.Exists(txtPdf.Text))
                            zip.AddEntry("akt.pdf", File.ReadAllBytes(txtPdf.Text));
                        zip.Save(dialog.FileName);
                    }
                    Tag = dialog.FileName;
                    XSPSaved?.Invoke(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.VelvenexMessageBox.ShowException(ex);
            }
        }
    }
}
