/*
 * Options card that edits the SQL Server connection settings used to import from Besti@: server,
 * login, password and database name. The constructor builds the controls, then LoadData fills them
 * from the stored editor settings, and SaveOptions writes the four field texts back into that same
 * settings object. BuildConnectionString turns the current field text, saved or not, into one
 * connection string. Both the test button and the database-name dropdown use that string, and the
 * dropdown asks the server for its database list each time it opens. Each handler opens and closes
 * its own connection on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VELVENEX.Configuration.ConfigFileElements;
using VELVENEX.Configuration;
using VELVENEX.Editor.Common.Options;

namespace VELVENEX.Editor.UI.Controls.Options {
	/// <summary>
	/// Karta opcji dotyczących importu danych z programu Besti@
	/// </summary>
	public class BestiaCard : UserControl, IOptionsCard {
		private IContainer components;
		private Panel panel1;
		private Label label1;
		private PictureBox pictureBox1;
		private PanelControl panelControl1;
		private LabelControl labelControl1;
		private Panel panel2;
		private LabelControl labelControl2;
		private LabelControl labelControl3;
		private ComboBoxEdit txtDatabaseName;
		private TextEdit txtDatabasePassword;
		private TextEdit txtDatabaseLogin;
		private TextEdit txtDatabaseServer;
		private LabelControl labelControl5;
		private LabelControl labelControl4;
		private SimpleButton btnTestConnection;
		private LabelControl lblDatabaseConnectionError;
		private LabelControl lblDatabaseConnectionOK;

		/// <summary>
		/// InitializeComponent has to run first, because LoadData writes into the text fields it
		/// creates.
		/// </summary>
		public BestiaCard() {
			InitializeComponent();
			LoadData();
		}


		public bool IsDataLoaded { get; private set; }

		public string CardName { get { return "Integracja z programem Besti@"; } }

		public void LoadData() {
			// If no settings object is stored, the four fields keep their empty designer text, and
			// the card still counts as loaded.
			EditorSettingsData settings = ConfigFile.GetEditorSettingsData();
			if (settings != null) {
				txtDatabaseServer.Text = settings.BestiaDatabaseServer;
				txtDatabaseLogin.Text = settings.BestiaDatabaseUserId;
				txtDatabasePassword.Text = settings.BestiaDatabasePassword;
				txtDatabaseName.Text = settings.BestiaDatabaseName;
			}
			IsDataLoaded = true;
		}


		/// <summary>
		/// Field text is stored as entered, without testing the connection first.
		/// </summary>
		public bool SaveOptions() {
			// The whole settings object is fetched so that only the four Besti@ properties are
			// assigned and the other properties keep the values just read. A null result is
			// replaced by a new object, so the method always returns true.
			EditorSettingsData item = ConfigFile.GetEditorSettingsData();
			if (item == null) {
				item = new EditorSettingsData();
			}
			item.BestiaDatabaseServer = txtDatabaseServer.Text;
			item.BestiaDatabaseUserId = txtDatabaseLogin.Text;
			item.BestiaDatabasePassword = txtDatabasePassword.Text;
			item.BestiaDatabaseName = txtDatabaseName.Text;
			ConfigFile.SetEditorSettingsData(item);
			return true;
		}

		/// <summary>
		/// Built from the current field text rather than the saved settings, so the test and the
		/// database list use unsaved edits.
		/// </summary>
		private string BuildConnectionString() {
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			// The null fallbacks keep null out of the builder's setters.
			builder.DataSource = txtDatabaseServer.Text ?? string.Empty;
			builder.InitialCatalog = txtDatabaseName.Text ?? string.Empty;
			builder.UserID = txtDatabaseLogin.Text ?? string.Empty;
			builder.Password = txtDatabasePassword.Text ?? string.Empty;
			// A bad server name fails after about 5 seconds instead of the default 15, while the
			// UI thread waits.
			builder.ConnectTimeout = 5;
			return builder.ConnectionString;
		}

		private void btnTestConnection_Click(object sender, EventArgs e) {
			// Disabled during the blocking test to stop repeat clicks; the finally block always
			// re-enables it.
			btnTestConnection.Enabled = false;
			lblDatabaseConnectionError.Visible = false;
			lblDatabaseConnectionOK.Visible = false;
			// The connection is declared outside the try so finally can reach it. It stays null if
			// the constructor throws on a malformed connection string.
			SqlConnection Con = null;
			try {
				Con = new SqlConnection(BuildConnectionString());
				Con.Open();
				lblDatabaseConnectionOK.Visible = true;
			} catch (Exception ex) {
				// Every failure shows its message in the red label, whether a malformed connection
				// string, an unreachable server or a rejected login.
				lblDatabaseConnectionError.Text = ex.Message;
				lblDatabaseConnectionError.Visible = true;
			} finally {
				btnTestConnection.Enabled = true;
				// A failed Open leaves the connection closed, so only an opened one is closed
				// here.
				if (Con != null && Con.State == ConnectionState.Open) {
					Con.Close();
				}
			}
		}

		/// <summary>
		/// Runs each time before the dropdown opens, so the list is reloaded from the server on
		/// every open.
		/// </summary>
		private void txtDatabaseName_Properties_QueryPopUp(object sender, CancelEventArgs e) {
			SqlConnection Con = null;
			try {
				// Cleared first, so a failed query leaves an empty list, not the previous server's
				// names.
				txtDatabaseName.Properties.Items.Clear();
				Con = new SqlConnection(BuildConnectionString());
				Con.Open();
				// The database typed in the field goes into the connection string as Initial
				// Catalog. A name that doesn't exist on the server makes Open fail and cancels the
				// popup, so the field may need clearing before the list can load. The results come
				// back sorted by name.
				SqlCommand zapytanie = new SqlCommand("SELECT name FROM sys.sysdatabases ORDER BY name", Con);
				using (SqlDataReader odczyt = zapytanie.ExecuteReader()) {
					while (odczyt.Read()) {
						// Column 0 is the single name column selected by the query.
						txtDatabaseName.Properties.Items.Add(odczyt[0].ToString());

					}
				}
			} catch {
				// Any failure cancels the popup; the typed database name stays untouched.
				e.Cancel = true;
			} finally {
				if (Con != null && Con.State == ConnectionState.Open) {
					Con.Close();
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
			this.lblDatabaseConnectionError = new LabelControl();
			this.lblDatabaseConnectionOK = new LabelControl();
			this.btnTestConnection = new SimpleButton();
			this.txtDatabaseName = new ComboBoxEdit();
			this.txtDatabasePassword = new TextEdit();
			this.txtDatabaseLogin = new TextEdit();
			this.txtDatabaseServer = new TextEdit();
			this.labelControl5 = new LabelControl();
			this.labelControl4 = new LabelControl();
			this.labelControl3 = new LabelControl();
			this.labelControl2 = new LabelControl();
			this.panel1.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			((ISupportInitialize)this.panelControl1).BeginInit();
			this.panelControl1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.txtDatabaseName.Properties).BeginInit();
			((ISupportInitialize)this.txtDatabasePassword.Properties).BeginInit();
			((ISupportInitialize)this.txtDatabaseLogin.Properties).BeginInit();
			((ISupportInitialize)this.txtDatabaseServer.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.pictureBox1);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(929, 51);
			this.panel1.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Dock = DockStyle.Fill;
			this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
			this.label1.ForeColor = Color.Black;
			this.label1.Location = new Point(50, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(879, 51);
			this.label1.TabIndex = 1;
			this.label1.Text = "Ustawienia dotyczące importowania uchwał z programu Besti@";
			this.label1.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Dock = DockStyle.Left;
			this.pictureBox1.Image = global::VELVENEX.Editor.UI.Properties.Resources.Options_Bestia;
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
			this.panelControl1.Size = new Size(929, 26);
			this.panelControl1.TabIndex = 2;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
			this.labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl1.Dock = DockStyle.Fill;
			this.labelControl1.Location = new Point(7, 2);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(920, 22);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Połączenie z bazą danych Besti@";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblDatabaseConnectionError);
			this.panel2.Controls.Add(this.lblDatabaseConnectionOK);
			this.panel2.Controls.Add(this.btnTestConnection);
			this.panel2.Controls.Add(this.txtDatabaseName);
			this.panel2.Controls.Add(this.txtDatabasePassword);
			this.panel2.Controls.Add(this.txtDatabaseLogin);
			this.panel2.Controls.Add(this.txtDatabaseServer);
			this.panel2.Controls.Add(this.labelControl5);
			this.panel2.Controls.Add(this.labelControl4);
			this.panel2.Controls.Add(this.labelControl3);
			this.panel2.Controls.Add(this.labelControl2);
			this.panel2.Dock = DockStyle.Top;
			this.panel2.Location = new Point(0, 77);
			this.panel2.Name = "panel2";
			this.panel2.Size = new Size(929, 514);
			this.panel2.TabIndex = 3;
			// 
			// lblDatabaseConnectionError
			// 
			this.lblDatabaseConnectionError.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.lblDatabaseConnectionError.Appearance.ForeColor = Color.Red;
			this.lblDatabaseConnectionError.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lblDatabaseConnectionError.Location = new Point(115, 149);
			this.lblDatabaseConnectionError.Name = "lblDatabaseConnectionError";
			this.lblDatabaseConnectionError.Size = new Size(811, 13);
			this.lblDatabaseConnectionError.TabIndex = 10;
			this.lblDatabaseConnectionError.Text = "Database connection error";
			this.lblDatabaseConnectionError.Visible = false;
			// 
			// lblDatabaseConnectionOK
			// 
			this.lblDatabaseConnectionOK.Appearance.Image = global::VELVENEX.Editor.UI.Properties.Resources._16x16_OK;
			this.lblDatabaseConnectionOK.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
			this.lblDatabaseConnectionOK.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.lblDatabaseConnectionOK.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.lblDatabaseConnectionOK.AutoSizeMode = LabelAutoSizeMode.None;
			this.lblDatabaseConnectionOK.Location = new Point(332, 121);
			this.lblDatabaseConnectionOK.Name = "lblDatabaseConnectionOK";
			this.lblDatabaseConnectionOK.Size = new Size(84, 22);
			this.lblDatabaseConnectionOK.TabIndex = 9;
			this.lblDatabaseConnectionOK.Text = "Wszystko OK";
			this.lblDatabaseConnectionOK.Visible = false;
			// 
			// btnTestConnection
			// 
			this.btnTestConnection.Location = new Point(115, 120);
			this.btnTestConnection.Name = "btnTestConnection";
			this.btnTestConnection.Size = new Size(211, 23);
			this.btnTestConnection.TabIndex = 8;
			this.btnTestConnection.Text = "Testuj połączenie";
			this.btnTestConnection.Click += new EventHandler(this.btnTestConnection_Click);
			// 
			// txtDatabaseName
			// 
			this.txtDatabaseName.Location = new Point(115, 94);
			this.txtDatabaseName.Name = "txtDatabaseName";
			this.txtDatabaseName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.txtDatabaseName.Properties.QueryPopUp += new CancelEventHandler(this.txtDatabaseName_Properties_QueryPopUp);
			this.txtDatabaseName.Size = new Size(211, 20);
			this.txtDatabaseName.TabIndex = 7;
			// 
			// txtDatabasePassword
			// 
			this.txtDatabasePassword.Location = new Point(115, 68);
			this.txtDatabasePassword.Name = "txtDatabasePassword";
			this.txtDatabasePassword.Properties.UseSystemPasswordChar = true;
			this.txtDatabasePassword.Size = new Size(211, 20);
			this.txtDatabasePassword.TabIndex = 6;
			// 
			// txtDatabaseLogin
			// 
			this.txtDatabaseLogin.Location = new Point(115, 42);
			this.txtDatabaseLogin.Name = "txtDatabaseLogin";
			this.txtDatabaseLogin.Size = new Size(211, 20);
			this.txtDatabaseLogin.TabIndex = 5;
			// 
			// txtDatabaseServer
			// 
			this.txtDatabaseServer.Location = new Point(115, 16);
			this.txtDatabaseServer.Name = "txtDatabaseServer";
			this.txtDatabaseServer.Size = new Size(211, 20);
			this.txtDatabaseServer.TabIndex = 4;
			// 
			// labelControl5
			// 
			this.labelControl5.Location = new Point(44, 97);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new Size(65, 13);
			this.labelControl5.TabIndex = 3;
			this.labelControl5.Text = "Baza danych:";
			// 
			// labelControl4
			// 
			this.labelControl4.Location = new Point(78, 71);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new Size(31, 13);
			this.labelControl4.TabIndex = 2;
			this.labelControl4.Text = "Hasło:";
			// 
			// labelControl3
			// 
			this.labelControl3.Location = new Point(80, 45);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(29, 13);
			this.labelControl3.TabIndex = 1;
			this.labelControl3.Text = "Login:";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new Point(71, 19);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(38, 13);
			this.labelControl2.TabIndex = 0;
			this.labelControl2.Text = "Serwer:";
			// 
			// BestiaCard
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panel1);
			this.ForeColor = Color.Black;
			this.Name = "BestiaCard";
			this.Size = new Size(929, 723);
			this.panel1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox1).EndInit();
			((ISupportInitialize)this.panelControl1).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.txtDatabaseName.Properties).EndInit();
			((ISupportInitialize)this.txtDatabasePassword.Properties).EndInit();
			((ISupportInitialize)this.txtDatabaseLogin.Properties).EndInit();
			((ISupportInitialize)this.txtDatabaseServer.Properties).EndInit();
			this.ResumeLayout(false);
		}
	}
}
