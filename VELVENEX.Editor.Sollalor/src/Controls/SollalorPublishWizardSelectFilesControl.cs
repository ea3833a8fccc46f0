/*
 * A wizard step that offers two ways to pick a legal act from disk for publishing: one zipx
 * package (a lapx file can be converted first), or any set of files. Each click handler opens a
 * file dialog, checks the chosen names, builds a publish-data object and raises ZipxSelected or
 * FilesSelected for the host to handle. Exceptions inside either handler are caught and shown in a
 * message box, so the host gets no event when validation fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Solmeren.CommonClasses;
using Solmeren.Zipx;
using Solmeren.Zipx.Package;
using DALDADOR.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Configuration;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Import.Xml;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

namespace VELVENEX.Editor.Sollalor.Controls
{
	public class SollalorPublishWizardSelectFilesControl : XtraUserControl
	{
		#region Designer fields

		private IContainer components;
		private AppMenuBox btnChooseOtherFiles;
		private PanelControl panel5;
		private Label label3;
		private AppMenuBox btnChooseLapxFile;

		#endregion

		#region Event FilesSelected

		/// <summary>
		/// Raised even when every chosen file was skipped or rejected, so the data can hold zero
		/// files.
		/// </summary>
		internal event EventHandler<EventArgs<CustomLegalActPublishData>> FilesSelected;

		#endregion

		#region Event ZipxSelected

		/// <summary>
		/// Raised only for a package whose IsBlocked is true.
		/// </summary>
		internal event EventHandler<EventArgs<ZipxLegalActPublishData>> ZipxSelected;

		#endregion	

		#region Constructor
		
		public SollalorPublishWizardSelectFilesControl()
		{
			this.InitializeComponent();
		}

		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
				this.components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SollalorPublishWizardSelectFilesControl));
			this.btnChooseOtherFiles = new AppMenuBox();
			this.panel5 = new PanelControl();
			this.label3 = new Label();
			this.btnChooseLapxFile = new AppMenuBox();
			((ISupportInitialize)this.panel5).BeginInit();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnChooseOtherFiles
			// 
			this.btnChooseOtherFiles.BackColor = Color.White;
			this.btnChooseOtherFiles.DescriptionText = "Wybierz pliki aktu w innych formatach.";
			this.btnChooseOtherFiles.HeaderText = "Wybierz pliki aktu";
			this.btnChooseOtherFiles.Image = (Image)resources.GetObject("btnChooseOtherFiles.Image");
			this.btnChooseOtherFiles.Location = new Point(28, 151);
			this.btnChooseOtherFiles.Name = "btnChooseOtherFiles";
			this.btnChooseOtherFiles.Size = new Size(574, 77);
			this.btnChooseOtherFiles.TabIndex = 19;
			this.btnChooseOtherFiles.Text = "appMenuBox1";
			this.btnChooseOtherFiles.Click += new EventHandler(this.btnChooseOtherFiles_Click);
			// 
			// panel5
			// 
			this.panel5.Appearance.BackColor = Color.FromArgb(254, 239, 174);
			this.panel5.Appearance.BackColor2 = Color.FromArgb(250, 230, 146);
			this.panel5.Appearance.ForeColor = Color.FromArgb(27, 41, 62);
			this.panel5.Appearance.GradientMode = LinearGradientMode.Vertical;
			this.panel5.Appearance.Options.UseBackColor = true;
			this.panel5.Appearance.Options.UseForeColor = true;
			this.panel5.BorderStyle = BorderStyles.NoBorder;
			this.panel5.Controls.Add(this.label3);
			this.panel5.Dock = DockStyle.Top;
			this.panel5.Location = new Point(0, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new Size(643, 36);
			this.panel5.TabIndex = 18;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.BackColor = Color.Transparent;
			this.label3.Dock = DockStyle.Fill;
			this.label3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.label3.Location = new Point(0, 0);
			this.label3.Margin = new Padding(0);
			this.label3.Name = "label3";
			this.label3.Padding = new Padding(27, 5, 0, 5);
			this.label3.Size = new Size(138, 36);
			this.label3.TabIndex = 1;
			this.label3.Text = "Pobierz \r\ndokument z dysku";
			// 
			// btnChooseLapxFile
			// 
			this.btnChooseLapxFile.BackColor = Color.White;
			this.btnChooseLapxFile.DescriptionText = "Wybierz plik Edytora Aktów Prawnych XML.";
			this.btnChooseLapxFile.HeaderText = "Wybierz plik z edytora";
			this.btnChooseLapxFile.Image = (Image)resources.GetObject("btnChooseLapxFile.Image");
			this.btnChooseLapxFile.Location = new Point(28, 57);
			this.btnChooseLapxFile.Name = "btnChooseLapxFile";
			this.btnChooseLapxFile.Size = new Size(574, 77);
			this.btnChooseLapxFile.TabIndex = 17;
			this.btnChooseLapxFile.Text = "appMenuBox1";
			this.btnChooseLapxFile.Click += new EventHandler(this.btnChooseZipxFile_Click);
			// 
			// SollalorPublishWizardSelectFilesControl
			// 
			this.Appearance.BackColor = Color.Transparent;
			this.Appearance.Options.UseBackColor = true;
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.btnChooseOtherFiles);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.btnChooseLapxFile);
			this.Name = "SollalorPublishWizardSelectFilesControl";
			this.Size = new Size(643, 476);
			((ISupportInitialize)this.panel5).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// Wired to btnChooseLapxFile in InitializeComponent.
		/// </summary>
		private void btnChooseZipxFile_Click(object sender, EventArgs e)
		{
			try
			{
				using (OpenFileDialog oFile = new OpenFileDialog
					                  	{
					                  		InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
					                  		Filter = "Plik VELVENEX Legislator (*.zipx)|*.zipx|Plik systemu Legislator (*.lapx)|*.lapx"
					                  	})
				{
					if (oFile.ShowDialog() == DialogResult.OK)
					{
						FileInfo file = new FileInfo(oFile.FileName);
						// The 100-character limit counts the name with its extension; the
						// exception goes to the catch below.
						if (file.Name.Length > 100)
							throw new Exception("Za długa nazwa pliku! Nazwa pliku nie może przekraczać 100 znaków!");

						// The user must agree to convert a lapx file; declining ends the handler
						// with no event. After conversion, file points at the converted package,
						// and the IZipxFile is disposed before the package is opened again below.
						if (file.Name.ToLower().EndsWith(".lapx"))
						{
							if (VelvenexMessageBox.ShowQuestion("Otwierany plik posiada rozszerzenie *.lapx. Czy przekonwertować ten plik na ZIPX?") == DialogResult.Yes)
							{
								using (IZipxFile tFile = ZipxController.ConvertToZipx(file.FullName, new InternalFileCreator(DependencyInjectionController.Instance.GetInstance<IZipxConfigurationControllerSingleton>())))
								{
									file = new FileInfo(tFile.FileName);
								}
							}
							else
								return;
						}

						// A file whose extension does not match FileFormats.Zipx.GetDescription()
						// is dropped with no event and no message.
						if (file.Extension.ToLower() == FileFormats.Zipx.GetDescription())
						{
							ZipxLegalActPublishData publishData = new ZipxLegalActPublishData(file.FullName);
							if (publishData.ZipxFile.IsBlocked)
							{
								if (ZipxSelected != null)
									ZipxSelected(this, new EventArgs<ZipxLegalActPublishData>(publishData));
							}
							else
								throw new Exception("Plik aktu prawnego musi być podpisany bądź zablokowany!");
						}
					}
				}
			}
			catch (Exception ex)
			{
				VelvenexMessageBox.ShowException(ex);
			}
		}

		private void btnChooseOtherFiles_Click(object sender, EventArgs e)
		{
			try
			{
				using (OpenFileDialog oFile = new OpenFileDialog
					                  	{
					                  		InitialDirectory = ConfigFile.GetAdministrativeData().DefaultDirectory,
					                  		Multiselect = true,
					                  		Filter = "Wszystkie pliki (*.*)|*.*"
					                  	})
				{
					if (oFile.ShowDialog() == DialogResult.OK)
					{
						CustomLegalActPublishData publishData = new CustomLegalActPublishData();

						// Every name is checked before any file is added, so one long name rejects
						// the whole selection.
						foreach (string file in oFile.FileNames)
						{
							if (Path.GetFileName(file).Length > 100)
								throw new Exception("Nazwa jednego z plików przekracza 100 znaków!");
						}

						foreach (string file in oFile.FileNames)
						{
							// Lapx files are skipped silently; Contains also matches any extension
							// that includes "lapx".
							bool isLapx = Path.GetExtension(file).ToLower().Contains("lapx");
							if (!isLapx)
							{
								try
								{
									PublishFileType type = PublishFileType.Zalacznik;

									// The first file that is added becomes Glowny, in FileNames
									// order. With a.pdf, b.lapx and c.doc selected, a.pdf is
									// Glowny and c.doc is Zalacznik; if a.pdf fails to load, c.doc
									// becomes Glowny.
									if (publishData.Files.Count() == 0)
										type = PublishFileType.Glowny;

									// For example, "akt_nr.1.pdf" gives the display name "akt nr
									// 1".
									string name = Path.GetFileNameWithoutExtension(file).Replace("_", " ").Replace(".", " ");

									PublishFile publishFile = new PublishFile(type, file, name);

									publishData.AddFile(publishFile);
								}
								catch (Exception ex)
								{
									// A file that fails only shows a warning; the loop goes on
									// with the remaining files.
									VelvenexMessageBox.ShowWarning(string.Format("{0}\r\n{1}", ex.Message, file));
								}
							}
						}

						if (FilesSelected != null)
							FilesSelected(this, new EventArgs<CustomLegalActPublishData>(publishData));
					}
				}
			}
			catch (Exception ex)
			{
				VelvenexMessageBox.ShowException(ex);
			}
		}

		#endregion	
	}
}
