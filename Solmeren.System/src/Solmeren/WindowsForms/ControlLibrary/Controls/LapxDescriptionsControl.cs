/*
 * Shows a Notes collection as a list of note controls, newest first, inside a scrollable panel,
 * with an add button above it. Adding, editing and deleting all work on the shared Descriptions
 * collection or its notes and then rebuild the whole list with LoadDescriptionControls; no row is
 * updated in place. The collection is set only by the public constructor, and the private
 * parameterless one just builds the layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Solmeren.WindowsForms.ControlLibrary.Forms;
using Solmeren.Zipx.Package.Properties;
using Solmeren.Zipx.Package.Properties.NotesElements;

using DevExpress.XtraEditors;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
	public class LapxDescriptionsControl : XtraUserControl
	{
		private System.ComponentModel.IContainer components;
		private SimpleButton btnAddDescription;
		private TableLayoutPanel table;
		private XtraScrollableControl scrollPanel;

		public LapxDescriptionsControl(Notes descriptions)
			: this()
		{
			this.Descriptions = descriptions;
		}

		public Notes Descriptions { get; private set; }

		private LapxDescriptionsControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Rebuilds from scratch: it clears the table, then adds one control per note ordered by
		/// Date descending, and with null Descriptions the list stays empty. DoEvents runs before
		/// and after each DoResize, so pending layout and paint messages are handled for every
		/// added row.
		/// </summary>
		public void LoadDescriptionControls()
		{
			this.table.Controls.Clear();
			if (this.Descriptions != null)
			{
				var qx = from xe in this.Descriptions
						 orderby xe.Date descending
						 select xe;
				foreach (var note in qx)
				{
					LapxDescriptionControl descriptionControl = new LapxDescriptionControl(note);
					// Anchored left and right, so each note stretches across the table's single
					// column.
					descriptionControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
					descriptionControl.EditButtonClicked += new EventHandler(this.descriptionControl_EditButtonClicked);
					descriptionControl.DeleteButtonClicked += new EventHandler(this.descriptionControl_DeleteButtonClicked);
					this.table.Controls.Add(descriptionControl);
					Application.DoEvents();
					descriptionControl.DoResize();
					this.table.Invalidate();
					Application.DoEvents();
				}
			}
		}

		private void btnAddDescription_Click(object sender, EventArgs e)
		{
			Note d = LapxDescriptionForm.Add();
			// A null note or a null collection leaves both the collection and the list unchanged.
			if (d != null && this.Descriptions != null)
			{
				this.Descriptions.Add(d);
				this.LoadDescriptionControls();
			}
		}

		private void descriptionControl_EditButtonClicked(object sender, EventArgs e)
		{
			LapxDescriptionControl control = sender as LapxDescriptionControl;
			if (control != null)
			{
				// The dialog's result is not used here; the rebuild shows the note's current text
				// and re-sorts the list by its current Date.
				LapxDescriptionForm.Edit(control.Description);
				this.LoadDescriptionControls();
			}
		}

		private void descriptionControl_DeleteButtonClicked(object sender, EventArgs e)
		{
			LapxDescriptionControl control = sender as LapxDescriptionControl;
			if (control != null)
			{
				// Only a Yes answer removes the note, and the list is rebuilt only then.
				DialogResult dr =
					BetterDialog.ShowDialog(
						"Czy na pewno usunąć tę notatkę?",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation);
				if (dr == DialogResult.Yes)
				{
					this.Descriptions.Remove(control.Description);
					this.LoadDescriptionControls();
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnAddDescription = new SimpleButton();
			this.table = new TableLayoutPanel();
			this.scrollPanel = new XtraScrollableControl();
			this.scrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAddDescription
			// 
			this.btnAddDescription.Location = new Point(3, 3);
			this.btnAddDescription.Name = "btnAddDescription";
			this.btnAddDescription.Size = new Size(75, 23);
			this.btnAddDescription.TabIndex = 0;
			this.btnAddDescription.Text = "Dodaj";
			this.btnAddDescription.Click += new EventHandler(this.btnAddDescription_Click);
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 1;
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			this.table.Dock = DockStyle.Top;
			this.table.Location = new Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 1;
			this.table.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			this.table.Size = new Size(681, 0);
			this.table.TabIndex = 1;
			// 
			// scrollPanel
			// 
			this.scrollPanel.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.scrollPanel.Controls.Add(this.table);
			this.scrollPanel.Location = new Point(3, 32);
			this.scrollPanel.Name = "scrollPanel";
			this.scrollPanel.Size = new Size(681, 474);
			this.scrollPanel.TabIndex = 2;
			// 
			// LapxDescriptionsControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.scrollPanel);
			this.Controls.Add(this.btnAddDescription);
			this.Name = "LapxDescriptionsControl";
			this.Size = new Size(687, 509);
			this.scrollPanel.ResumeLayout(false);
			this.scrollPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
