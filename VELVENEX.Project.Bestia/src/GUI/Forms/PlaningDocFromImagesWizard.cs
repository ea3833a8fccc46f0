/*
 * A wizard that collects planning-act metadata on the left and lets the user step through the
 * supplied images on the right, setting each image's title, import flag and rotation. The images
 * live in an ImageSettingsController built from the files. ShowImage binds one ImageSettings to
 * the picture and the editors, and the editors' change handlers write back into whichever settings
 * object is current. ShowPlanningDocumentWizard2 shows the form and hands the fields and the image
 * controller to PlaningDocFromImageController.CreateProject.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Solmeren.Common.Enumerations.LegalAct;
using Solmeren.CommonClasses;
using VELVENEX.Configuration;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Project.Bestia.Documents;
using VELVENEX.Project.Zipx;

namespace VELVENEX.Project.Bestia.GUI.Forms
{
    /// <summary>
    /// Kreator planu miejscowego z obrazów: metryczka aktu oraz przegląd obrazów (tytuł, import, obrót),
    /// z których PlaningDocFromImageController.CreateProject buduje projekt.
    /// </summary>
    internal class PlaningDocFromImagesWizard : XtraForm
    {
        /// <summary>
        /// Edited in place through the current ImageSettings and passed whole to CreateProject, so
        /// rotations, titles and import flags reach the project.
        /// </summary>
        private readonly ImageSettingsController images = new ImageSettingsController();
        private readonly LookUpEdit txtLegislativeBody = new LookUpEdit();
        private readonly LookUpEdit txtInstitution = new LookUpEdit();
        private readonly LookUpEdit txtLegalActType = new LookUpEdit();
        private readonly TextEdit txtLegalActNumber = new TextEdit();
        private readonly ComboBoxEdit txtLegalActStatus = new ComboBoxEdit();
        private readonly DateEdit txtLegalActDate = new DateEdit();
        private readonly MemoEdit txtLegalActTitle = new MemoEdit();
        private readonly MemoEdit txtPreamble = new MemoEdit();
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly TextEdit txtImageTitle = new TextEdit();
        private readonly CheckEdit cbImportImage = new CheckEdit { Text = "Importuj obraz" };
        /// <summary>
        /// Null while ShowImage loads the editors, so their change events do not write the incoming
        /// values into the previous image.
        /// </summary>
        private ImageSettings current;

        public PlaningDocFromImagesWizard(FileInfo[] files)
        {
            Text = Application.ProductName;
            Icon = Properties.Resources.Bestia;
            Width = 900;
            Height = 700;
            StartPosition = FormStartPosition.CenterParent;
            // Must run before the ShowImage(images.GetFirstImage) call at the end of the
            // constructor.
            images.CreaterImageList(files);

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(table, "Instytucja przekazująca", txtInstitution);
            AddRow(table, "Organ wydający", txtLegislativeBody);
            AddRow(table, "Rodzaj aktu", txtLegalActType);
            AddRow(table, "Numer", txtLegalActNumber);
            AddRow(table, "Status", txtLegalActStatus);
            AddRow(table, "Data", txtLegalActDate);
            AddRow(table, "Tytuł", txtLegalActTitle);
            AddRow(table, "Podstawa prawna", txtPreamble);
            AddRow(table, "Tytuł załącznika", txtImageTitle);
            AddRow(table, string.Empty, cbImportImage);
            txtLegalActTitle.Height = txtPreamble.Height = 50;

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new SimpleButton { Text = "Anuluj", DialogResult = DialogResult.Cancel };
            var btnOk = new SimpleButton { Text = "Zakończ", DialogResult = DialogResult.OK };
            // RightToLeft flow puts the first control at the right edge, so the buttons read, from
            // left to right: Poprzedni, Następny, Obróć w lewo, Obróć w prawo, Zakończ, Anuluj.
            // Rotation re-runs ShowImage so the picture is redrawn. When GetNextImage or
            // GetPrevImage is null, the last or first image is shown instead.
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOk,
                Button("Obróć w prawo", (s, e) => { if (current != null) { current.RotateR(); ShowImage(current); } }),
                Button("Obróć w lewo", (s, e) => { if (current != null) { current.RotateL(); ShowImage(current); } }),
                Button("Następny", (s, e) => ShowImage(images.GetNextImage ?? images.GetLastImage)),
                Button("Poprzedni", (s, e) => ShowImage(images.GetPrevImage ?? images.GetFirstImage)) });
            // Enter finishes the wizard and returns OK to ShowPlanningDocumentWizard2.
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            var split = new SplitContainer { Dock = DockStyle.Fill, SplitterDistance = 420 };
            split.Panel1.Controls.Add(table);
            split.Panel2.Controls.Add(picture);
            Controls.Add(split);
            Controls.Add(buttons);

            // A fixed status list; HideTextEditor allows picking only, so EditValue is always one
            // of these strings, starting at "projekt".
            txtLegalActStatus.Properties.Items.AddRange(new object[] { "projekt", "uchwalony", "przyjety", "ogloszony" });
            txtLegalActStatus.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            txtLegalActStatus.EditValue = "projekt";
            txtLegalActDate.EditValue = DateTime.Today;
            // Oid is the value and Name the display text. The chosen value is later converted to
            // LegalActType through Enum.Parse of its string form.
            txtLegalActType.Properties.DataSource = typeof(LegalActType).GetEnumTable(true, new string[0]);
            txtLegalActType.Properties.DisplayMember = "Name";
            txtLegalActType.Properties.ValueMember = "Oid";
            // The chained assignment gives all three lookups the same placeholder.
            txtLegalActType.Properties.NullText = txtInstitution.Properties.NullText = txtLegislativeBody.Properties.NullText = "<Wybierz>";
            // No ValueMember is set for these two lookups, so EditValue is the whole
            // InstitutionData or LegislativeBodyData object, which CreateProject receives through
            // the as casts.
            txtInstitution.Properties.DisplayMember = "InstitutionName";
            txtLegislativeBody.Properties.DisplayMember = "NameNominative";
            var institutions = ConfigFile.GetInstitutionData();
            // The first configured entry is preselected. With none, the lookup has no data source
            // and shows <Wybierz>, and the as cast later yields null.
            if (institutions != null && institutions.Length > 0)
            {
                txtInstitution.Properties.DataSource = new List<InstitutionData>(institutions);
                txtInstitution.EditValue = institutions[0];
            }
            var legBodies = ConfigFile.GetLegislativeBodyData();
            if (legBodies != null && legBodies.Length > 0)
            {
                txtLegislativeBody.Properties.DataSource = new List<LegislativeBodyData>(legBodies);
                txtLegislativeBody.EditValue = legBodies[0];
            }
            // Guarded by current, so the handlers do nothing while ShowImage is switching images.
            txtImageTitle.EditValueChanged += (s, e) => { if (current != null) current.Title = txtImageTitle.Text; };
            cbImportImage.CheckedChanged += (s, e) => { if (current != null) current.ImportImage = cbImportImage.Checked; };
            ShowImage(images.GetFirstImage);
        }

        /// <summary>
        /// Uses RowCount as the next free row: the first call places its label and editor in row 0
        /// and raises RowCount to 1, so rows appear in call order.
        /// </summary>
        private static void AddRow(TableLayoutPanel table, string caption, Control editor)
        {
            editor.Dock = DockStyle.Fill;
            table.Controls.Add(new Label { Text = caption, Dock = DockStyle.Fill }, 0, table.RowCount);
            table.Controls.Add(editor, 1, table.RowCount);
            table.RowCount++;
        }

        private static SimpleButton Button(string text, EventHandler click)
        {
            var button = new SimpleButton { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// A null settings clears the picture and the editors. Assigning Text and Checked fires the
        /// change handlers, which stay idle because current is null until the last line.
        /// </summary>
        private void ShowImage(ImageSettings settings)
        {
            current = null;
            picture.Image = settings != null ? settings.ImageToDisplay : null;
            txtImageTitle.Text = settings != null ? settings.Title : string.Empty;
            cbImportImage.Checked = settings != null && settings.ImportImage;
            current = settings;
        }

        /// <summary>
        /// Pokazuje kreator dla podanych obrazów i zwraca utworzony projekt; null, gdy użytkownik anuluje.
        /// </summary>
        public static ProjectFile ShowPlanningDocumentWizard2(FileInfo[] files)
        {
            // Stays null when the user cancels or closes the dialog before any successful
            // CreateProject.
            ProjectFile result = null;
            using (var form = new PlaningDocFromImagesWizard(files))
            {
                // The splash wait form is hidden so it does not cover the dialog.
                Solmeren.WindowsForms.Splash.WaitForm.Hide();
                // Po nieudanym imporcie okno otwiera się ponownie z zachowanymi danymi.
                while (form.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        Solmeren.WindowsForms.Splash.WaitForm.Show();
                        // An act type must be chosen: with EditValue null, ToString throws inside
                        // the try, the error is shown and the dialog opens again.
                        result = PlaningDocFromImageController.CreateProject(form.txtLegislativeBody.EditValue as LegislativeBodyData,
                                                                              form.txtInstitution.EditValue as InstitutionData,
                                                                              (LegalActType)Enum.Parse(typeof(LegalActType), form.txtLegalActType.EditValue.ToString()),
                                                                              form.txtLegalActNumber.Text,
                                                                              form.txtLegalActStatus.EditValue.ToString(),
                                                                              form.txtLegalActTitle.Text,
                                                                              form.txtLegalActDate.DateTime,
                                                                              form.txtPreamble.Text,
                                                                              null,
                                                                              form.images);
                        // Leaves the loop only after CreateProject returns without throwing.
                        break;
                    }
                    catch (Exception err)
                    {
                        VelvenexMessageBox.ShowException(err);
                    }
                }
            }
            return result;
        }
    }
}
