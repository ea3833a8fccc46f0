/*
 * A fixed dialog that shows a demo-version notice, two links that open web pages, and an OK button
 * that closes it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace VELVENEX.UI.Forms
{
	public class DemoSOLLALORInfoForm : DevExpress.XtraEditors.XtraForm
	{
		private System.ComponentModel.IContainer components;
		private SimpleButton btnOK;
		private LinkLabel linkCYVERA;
		private LinkLabel linkSollalorPage;
		private LabelControl labelControl1;
		private LabelControl labelControl2;
		private LabelControl labelControl3;
		private LabelControl labelControl4;
		private Panel panel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out all controls on a white panel that fills the form. linkCYVERA sits at the same
		/// point (117, 82) as labelControl4, over the blank gap left in labelControl3's sentence.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new SimpleButton();
			this.linkCYVERA = new LinkLabel();
			this.linkSollalorPage = new LinkLabel();
			this.labelControl1 = new LabelControl();
			this.labelControl2 = new LabelControl();
			this.labelControl3 = new LabelControl();
			this.labelControl4 = new LabelControl();
			this.panel1 = new Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnOK.Location = new Point(535, 147);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// linkCYVERA
			// 
			this.linkCYVERA.AutoSize = true;
			this.linkCYVERA.Cursor = Cursors.Hand;
			this.linkCYVERA.Font = new Font("Tahoma", 9.5f);
			this.linkCYVERA.Location = new Point(117, 82);
			this.linkCYVERA.Name = "linkCYVERA";
			this.linkCYVERA.Size = new Size(132, 16);
			this.linkCYVERA.TabIndex = 22;
			this.linkCYVERA.TabStop = true;
			this.linkCYVERA.Tag = "http://www.vendor.example/productdetails.aspx?ID=Legislator#tab6";
			this.linkCYVERA.Text = "http://www.vendor.example";
			this.linkCYVERA.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkCYVERA_LinkClicked);
			// 
			// linkSollalorPage
			// 
			this.linkSollalorPage.AutoSize = true;
			this.linkSollalorPage.Cursor = Cursors.Hand;
			this.linkSollalorPage.Font = new Font("Tahoma", 9.5f);
			this.linkSollalorPage.Location = new Point(269, 50);
			this.linkSollalorPage.Name = "linkSollalorPage";
			this.linkSollalorPage.Size = new Size(192, 16);
			this.linkSollalorPage.TabIndex = 21;
			this.linkSollalorPage.TabStop = true;
			this.linkSollalorPage.Tag = "http://demo.local-law.example/institution.aspx?id=3303";
			this.linkSollalorPage.Text = "http://demo.local-law.example";
			this.linkSollalorPage.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkSollalorPage_LinkClicked);
			// 
			// labelControl1
			// 
			this.labelControl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelControl1.Appearance.Font = new Font("Tahoma", 10f);
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new Point(19, 18);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new Size(709, 16);
			this.labelControl1.TabIndex = 23;
			this.labelControl1.Text = "Publikcja w bazie aktów własnych możliwa jest tylko z poziomu pełnej wersji programu.";
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Font = new Font("Tahoma", 10f);
			this.labelControl2.Location = new Point(19, 50);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new Size(249, 16);
			this.labelControl2.TabIndex = 24;
			this.labelControl2.Text = "Przykładowa baza dostępna jest na stronie ";
			// 
			// labelControl3
			// 
			this.labelControl3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.labelControl3.Appearance.Font = new Font("Tahoma", 10f);
			this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new Point(19, 82);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new Size(709, 16);
			this.labelControl3.TabIndex = 25;
			this.labelControl3.Text = "Wejdź na stronę www.vendor.example           , aby dowiedzieć się więcej i obejrzeć filmy instruktarzowe.";
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Font = new Font("Tahoma", 10f);
			this.labelControl4.Location = new Point(117, 82);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new Size(87, 16);
			this.labelControl4.TabIndex = 26;
			this.labelControl4.Text = "www.vendor.example";
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.White;
			this.panel1.Controls.Add(this.labelControl2);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Controls.Add(this.linkCYVERA);
			this.panel1.Controls.Add(this.labelControl4);
			this.panel1.Controls.Add(this.labelControl3);
			this.panel1.Controls.Add(this.linkSollalorPage);
			this.panel1.Controls.Add(this.labelControl1);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.ForeColor = Color.Black;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(625, 185);
			this.panel1.TabIndex = 27;
			// 
			// DemoSOLLALORInfoForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(625, 185);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Cursor = Cursors.Default;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DemoSOLLALORInfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Wersja DEMO";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		public DemoSOLLALORInfoForm()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Gives the caller an OK result. Enter also triggers this, because btnOK is the
			// AcceptButton.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void linkSollalorPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the full address kept in Tag, which is longer than the shown Text, with the
			// system's default handler.
			Process.Start(linkSollalorPage.Tag.ToString());
		}

		private void linkCYVERA_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(linkCYVERA.Tag.ToString());
		}
	}
}
