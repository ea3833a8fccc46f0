/*
 * Options card that holds the path to the WIZJA XML configuration file. The constructor fills the
 * path from the shared editor settings. The text part of the editor is hidden, so the path can
 * only be changed through the editor's button, which opens a file picker. SaveOptions writes the
 * path back into the same settings object that BestiaCard also reads and writes, and it stores an
 * empty string when the file is missing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration;
using VELVENEX.Editor.Common.Options;

namespace VELVENEX.Editor.UI.Controls.Options {
	/// <summary>
	/// Karta opcji dotyczących importu danych z programu WIZJA
	/// </summary>
	public class WIZJACard : UserControl, IOptionsCard {
		private IContainer components;
		private Panel panel1;
		private Label label1;
		private PictureBox pictureBox1;
		private PanelControl panelControl1;
		private LabelControl labelControl1;
		private Panel panel2;
		private LabelControl labelControl2;
		private ButtonEdit beWIZJADirectory;

		public WIZJACard()
		{
			InitializeComponent();
			// Controls must exist before LoadData fills the path field.
			LoadData();
		}


		public bool IsDataLoaded { get; private set; }

		public string CardName { get { return "Integracja z programem Wizja"; } }

		public void LoadData() {
			// This is the same settings object that holds the Besti@ connection fields. Only the
			// WIZJA path is read from it here.
			EditorSettingsData wizjaSettings = ConfigFile.GetEditorSettingsData();
			// With no stored settings the field keeps its empty designer text.
			if (wizjaSettings != null) {
				beWIZJADirectory.Text = wizjaSettings.WIZJAConfigLocation;
			}
			IsDataLoaded = true;
		}


		public bool SaveOptions() {
			EditorSettingsData wizjaItem = ConfigFile.GetEditorSettingsData();
			// A missing settings object is created fresh, so saving always succeeds; otherwise
			// only the WIZJA path changes and other stored settings are kept.
			if (wizjaItem == null) {
				wizjaItem = new EditorSettingsData();
			}
			// An empty path, or one whose file no longer exists, is saved as an empty string
			// rather than the stale text.
			wizjaItem.WIZJAConfigLocation = string.IsNullOrEmpty(beWIZJADirectory.Text) || !File.Exists(beWIZJADirectory.Text) ? string.Empty : beWIZJADirectory.Text;
			ConfigFile.SetEditorSettingsData(wizjaItem);
			return true;
		}

		/// <summary>
		/// The picker accepts a single .xml file. Its full path becomes the field text, and
		/// SaveOptions later checks that text with File.Exists before storing it.
		/// </summary>
		private void buttonEdit1_Properties_ButtonClick(object sender, ButtonPressedEventArgs e) {
			using (OpenFileDialog fd = new OpenFileDialog()) {
				fd.Title = "Plik konfiguracyjny WIZJA";
				fd.Filter = "Plik XML (*.xml)|*.xml";
				fd.Multiselect = false;
				// Cancelling the picker leaves the current path unchanged.
				if (fd.ShowDialog(this) == DialogResult.OK) {
					beWIZJADirectory.Text = fd.FileName;
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.panel1 = new Panel();
			this.label1 = new Label();
			this.pictureBox1 = new PictureBox();
			this.panelControl1 = new PanelControl();
			this.labelControl1 = new LabelControl();
			this.panel2 = new Panel();
			this.labelControl2 = new LabelControl();
			this.beWIZJADirectory = new ButtonEdit();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.beWIZJADirectory.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(835, 51);
			this.panel1.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Dock = DockStyle.Fill;
			this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.label1.Location = new Point(50, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(785, 51);
			this.label1.TabIndex = 1;
			this.label1.Text = "Ustawienia dotyczące importowania zawartości z programu WIZJA";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = DockStyle.Left;
			this.pictureBox1.Image = global::VELVENEX.Editor.UI.Properties.Resources.Options_Wizja;
			this.pictureBox1.Location = new Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(50, 51);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.labelControl1);
			this.panelControl1.Dock = DockStyle.Top;
			this.panelControl1.Location = new Point(0, 51);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Padding = new Padding(5, 0, 0, 0);
			this.panelControl1.Size = new Size(835, 26);
			this.panelControl1.TabIndex = 3;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl1.Dock = DockStyle.Fill;
			this.labelControl1.Location = new Point(7, 2);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(826, 22);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Lokalizacja pliku konfiguracyjego programu WIZJA";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.labelControl2);
			this.panel2.Controls.Add(this.beWIZJADirectory);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Location = new Point(0, 77);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(835, 514);
			this.panel2.TabIndex = 4;
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new Point(7, 20);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(199, 13);
			this.labelControl2.TabIndex = 1;
			this.labelControl2.Text = "Ścieżka do pliku konfiguracyjnego WIZJA:";
			// 
			// beWIZJADirectory
			// 
			this.beWIZJADirectory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.beWIZJADirectory.Location = new Point(7, 39);
			this.beWIZJADirectory.Name = "beWIZJADirectory";
			this.beWIZJADirectory.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			this.beWIZJADirectory.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
			this.beWIZJADirectory.Properties.ButtonClick += new ButtonPressedEventHandler(this.buttonEdit1_Properties_ButtonClick);
			this.beWIZJADirectory.Size = new Size(816, 20);
			this.beWIZJADirectory.TabIndex = 0;
			// 
			// WIZJACard
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.ForeColor = Color.Black;
			this.Name = "WIZJACard";
			this.Size = new Size(835, 542);
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			((ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.beWIZJADirectory.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
