/*
 * Builds a tracking changes report as a .docx and then opens, previews or saves it. Both build
 * methods create a preset builder, render the header, user change list and time range parts in
 * that order, then a unit changes part, and hand the builder to saveReport; they differ only in
 * which builder writes that last part. basePath is fixed per instance on first use while filePath
 * gets a new generated name on each build, and saveReport may replace filePath with the user's
 * chosen location before it is returned.
 */
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using VELVENEX.Export.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Controls;
using Solmeren.WindowsForms.Splash;

namespace VELVENEX.Export.Reports
{
    public class TrackingChangesReportController : IDisposable
    {
        /// <summary>
        /// Set once per instance under the configured temporary directory and the mark's id; later
        /// builds on the same instance reuse it.
        /// </summary>
        private string basePath = string.Empty;
        private string filePath = string.Empty;

        /// <summary>
        /// unit, unitNumber and attachmentId go to the unit changes part; unit and unitNumber also
        /// choose between a modal and a modeless preview.
        /// </summary>
        public string BuildReport(IZipxConfiguration zipxConf, TrackingChangesReportShowOption showOption = TrackingChangesReportShowOption.OpenInWord, RedactionalUnit? unit = null, string unitNumber = null, string attachmentId = null)
        {
            if (basePath.IsNullOrEmpty())
            {
                basePath = Path.Combine(zipxConf.Settings.TemporaryDirectory, zipxConf.Mark.Id);
                Directory.CreateDirectory(basePath);
            }
            // A new generated name per build keeps earlier reports in the same folder from being
            // overwritten.
            filePath = Path.Combine(basePath, String.Empty.GenerateId() + ".docx");
            var builderCreator = new BuilderCreator();
            var builder = builderCreator.Create(zipxConf);

            var headerReportPartBuilder = new HeaderReportPartBuilder();
            headerReportPartBuilder.Render(builder, zipxConf);

            var usersChangesListReportPartBuilder = new UsersChangesListReportPartBuilder();
            usersChangesListReportPartBuilder.Render(builder, zipxConf);

            var trackingChangesTimeRangeReportPartBuilder = new TrackingChangesTimeRangeReportPartBuilder();
            trackingChangesTimeRangeReportPartBuilder.Render(builder, zipxConf);

            var unitChangesReportPartBuilder = new UnitChangesReportPartBuilder();
            unitChangesReportPartBuilder.Render(builder, zipxConf, unit, unitNumber, attachmentId);

            saveReport(showOption, unit, unitNumber, builder);
            return filePath;
        }

        /// <summary>
        /// Same flow as BuildReport, except that UnitChangesAdHocReportPartBuilder writes the last
        /// part.
        /// </summary>
        public string BuildReportAdHoc(IZipxConfiguration zipxConf, 
            TrackingChangesReportShowOption showOption = TrackingChangesReportShowOption.OpenInWord, 
            RedactionalUnit? unit = null, string unitNumber = null, string attachmentId = null)
        {
            if (basePath.IsNullOrEmpty())
            {
                basePath = Path.Combine(zipxConf.Settings.TemporaryDirectory, zipxConf.Mark.Id);
                Directory.CreateDirectory(basePath);
            }
            filePath = Path.Combine(basePath, String.Empty.GenerateId() + ".docx");
            var builderCreator = new BuilderCreator();
            var builder = builderCreator.Create(zipxConf);

            var headerReportPartBuilder = new HeaderReportPartBuilder();
            headerReportPartBuilder.Render(builder, zipxConf);

            var usersChangesListReportPartBuilder = new UsersChangesListReportPartBuilder();
            usersChangesListReportPartBuilder.Render(builder, zipxConf);

            var trackingChangesTimeRangeReportPartBuilder = new TrackingChangesTimeRangeReportPartBuilder();
            trackingChangesTimeRangeReportPartBuilder.Render(builder, zipxConf);
            
            var unitChangesReportPartBuilder_ad_hoc = new UnitChangesAdHocReportPartBuilder();
            unitChangesReportPartBuilder_ad_hoc.Render(builder, zipxConf, unit, unitNumber, attachmentId);

            saveReport(showOption, unit, unitNumber, builder);
            return filePath;
        }

        private void saveReport(TrackingChangesReportShowOption showOption, RedactionalUnit? unit, string unitNumber, Aspose.Words.DocumentBuilder builder)
        {
            // Ends the document with an empty paragraph whose formatting is cleared, after
            // whatever formatting the parts left on the builder.
            builder.Writeln();
            builder.CurrentParagraph.ParagraphFormat.ClearFormatting();
            builder.Document.Save(filePath);
            if (showOption == TrackingChangesReportShowOption.OpenInWord)
            {
                Process.Start(filePath);
            }
            else if (showOption == TrackingChangesReportShowOption.InternalWindow)
            {
                // A preview tied to a unit needs both a unit and a non-empty number; it is then
                // shown modally with the wait form hidden so it stays in front, otherwise it opens
                // modeless as an MDI child of the main form.
                var isUnitListEnabled = unit.HasValue && unitNumber.IsNotNullOrEmpty();
                var beingEditedDocument = true;
                var form = new WordPreviewDialogForm(filePath, beingEditedDocument)
                {
                    Text = "Historia zmian",
                    StartPosition = FormStartPosition.CenterParent,
                    MdiParent = isUnitListEnabled ? null : this.MainForm<Form>()
                };

                if (isUnitListEnabled)
                {
                    WaitForm.Hide();
                    form.ShowDialog();
                }
                else
                {
                    form.Show();
                }
            }
            else
            {
                // Only files under the system temp path are offered for saving elsewhere; if
                // basePath lies outside it, Explorer is pointed at the file where it already is.
                if (filePath.Contains(Path.GetTempPath()))
                {
                    using (var saveFileDialog = new SaveFileDialog())
                    {
                        saveFileDialog.Filter = "Dokument Microsoft Word (*.docx)|*.docx";
                        saveFileDialog.Title = "Zapisz raport";
                        if (saveFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            File.Copy(filePath, saveFileDialog.FileName, true);
                            // Updating filePath makes both Explorer and the value returned by
                            // BuildReport refer to the saved copy; on cancel both keep the
                            // original file.
                            this.filePath = saveFileDialog.FileName;
                        }
                    }
                }

                // Explorer's /select switch opens the containing folder with the file highlighted.
                var arg = string.Format("/select, \"{0}\"", this.filePath);
                Process.Start("Explorer.exe", arg);
            }
        }

        public void Dispose()
        {
        }
    }
}
