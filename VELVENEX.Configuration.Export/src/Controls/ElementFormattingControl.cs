/*
 * Edits one element's ElementFormatting through the DevExpress editors laid out in the designer
 * part. LoadData copies the object's values into the editors, and Save writes the editors back
 * into the same object, or into a derived instance a subclass passes in. Each editor's value
 * change is handed to DoEditValueChanged of the base class. The static helpers add one control per
 * element to a parent and later find it by element name to collect its formatting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;

namespace VELVENEX.Configuration.Export.Controls
{
	public partial class ElementFormattingControl : ElementFormatingControlBase
	{
		/// <summary>
		/// Both combos are filled with enum description texts, because LoadData sets and Save reads
		/// them by those texts, not by index.
		/// </summary>
		public ElementFormattingControl()
		{
			InitializeComponent();
			Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray());
			LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray());
		}

		/// <summary>
		/// Chaining to this() first ensures the combos already hold their items when LoadData sets
		/// their Text.
		/// </summary>
		public ElementFormattingControl(ElementFormatting format, string elementName) : this()
		{
			LoadData(format, elementName);
		}

		public ElementFormatting Format { get; private set; }

		public string ElementName { get; private set; }

		public bool LeftIndentWithPriorVisible
		{
			get => LeftIndentWithPrior.Visible;
			set => LeftIndentWithPrior.Visible = value;
		}

		[Category("Behavior")]
		[Description("Show or hide group panel caption.")]
		public bool GroupVisible
		{
			// Reports true only for the Default border style; hiding also drops the caption.
			get => grMain.BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default;
			set
			{
				if (value == true)
				{
					grMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
					grMain.ShowCaption = true;
				}
				else
				{
					grMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					grMain.ShowCaption = false;
				}
				Invalidate();
			}
		}

		[Category("Behavior")]
		[Description("Show or hide font controls.")]
		public bool ShowFontControls
		{
			// The getter reads only the section label, while the setter switches all six font
			// editors and labels together.
			get => lblFont.Visible;
			set
			{
				lblFont.Visible = value;
				lblFontFamily.Visible = value;
				lblFontSize.Visible = value;
				lblFontSizeUnit.Visible = value;
				txtFontFamily.Visible = value;
				txtFontSize.Visible = value;

				Invalidate();
			}
		}

		/// <summary>
		/// The caption is the element name with its first letter uppercased, and the caption image
		/// is looked up by that name. For "akapit" the alignment combo is hidden and the
		/// force-align checkbox shown in its place.
		/// </summary>
		public void LoadData(ElementFormatting format, string elementName)
		{
			Format = format;
			ElementName = elementName;
			grMain.Text = elementName.UppercaseFirst();
			grMain.CaptionImage = ElementImages.GetImageDataByName(elementName);
			if (ElementName == "akapit")
			{
				lblAlignment.Text = "Wymuś justowanie";
				Alignment.Visible = false;
				cbForceAlign.Visible = true;
			}
			LoadData();
		}

		private void LoadData()
		{
			// A null format falls back to ElementFormatting.Default.
			if (Format == null)
				Format = ElementFormatting.Default;

			// A zero alignment value is shown as Normal; any exception from the conversion is
			// ignored so loading continues.
			try
			{
				if (Format.Alignment.ToInt() == 0)
				{
					Format.Alignment = TextAlignment.Normal;
				}
			}
			catch { }

			
			Alignment.Text = Format.Alignment.GetDescription();

			LeftIndent.Value = Format.LeftIndent.ToDecimal();
			RightIndent.Value = Format.RightIndent.ToDecimal();
			FirstLineIndent.Value = Format.FirstLineIndent.ToDecimal();
			LeftIndentWithPrior.Checked = Format.LeftIndentWithPrior;

			// Spacing values go through the unsigned conversion, while the indents above use the
			// signed one.
			SpaceBefore.Value = Format.SpaceBefore.ToDecimalUnsigned();
			SpaceAfter.Value = Format.SpaceAfter.ToDecimalUnsigned();
			LineSpacing.Text = Format.LineSpacing.GetDescription();

			IsBold.Checked = Format.IsBold;
			IsCaps.Checked = Format.IsCaps;
			KeepTogether.Checked = Format.KeepTogether;
			KeepWithNext.Checked = Format.KeepWithNext;
			cbForceAlign.Checked = Format.ForceAlign;
		}

		/// <summary>
		/// Writes into the Format object given to LoadData, so the caller gets back that same
		/// instance, updated.
		/// </summary>
		public ElementFormatting Save()
		{
			return Save(Format);
		}

		protected string FontFamily
		{
			get => txtFontFamily.Text;
			set => txtFontFamily.Text = value;
		}

		protected int FontSize
		{
			get => txtFontSize.Value.ToInt();
			set => txtFontSize.Value = value;
		}

		public void HideLeftIndentControls()
		{
			lblLeftIndent.Visible = LeftIndent.Visible = FirstLineIndent.Visible = lblFirstLineIndent.Visible = 
				LeftIndentUnit.Visible = FirstLineIndentUnit.Visible = false;
		}

		/// <summary>
		/// The 10-pixel bottom padding separates controls stacked with DockStyle.Top in one parent.
		/// </summary>
		public static ElementFormattingControl GetControl(ElementFormatting format, string elementName, Control parent)
		{
			var ctrl = new ElementFormattingControl(format, elementName);
			ctrl.Padding = new Padding(0, 0, 0, 10);
			parent.Controls.Add(ctrl);
			ctrl.Dock = DockStyle.Top;

			return ctrl;

		}

		/// <summary>
		/// Only direct children are searched; the first control whose ElementName matches is saved,
		/// and null is returned when none matches.
		/// </summary>
		public static ElementFormatting GetFormatting(string elementName, Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is ElementFormattingControl)
					if ((c as ElementFormattingControl).ElementName == elementName)
						return (c as ElementFormattingControl).Save();
			}

			return null;
		}

		/// <summary>
		/// The generic parameter lets a subclass pass its derived format and get it back typed; the
		/// combo texts are mapped back to enum values through their description attributes.
		/// </summary>
		protected T Save<T>(T format) where T: ElementFormatting
		{
			format.Alignment = (TextAlignment) typeof(TextAlignment).GetEnumByDescriptionAttributeString(Alignment.Text);
			format.LeftIndent = LeftIndent.Value.ToDouble();
			format.RightIndent = RightIndent.Value.ToDouble();
			format.FirstLineIndent = FirstLineIndent.Value.ToDouble();
			format.LeftIndentWithPrior = LeftIndentWithPrior.Checked;
			format.SpaceBefore = SpaceBefore.Value.ToDouble();
			format.SpaceAfter = SpaceAfter.Value.ToDouble();
			format.LineSpacing = (LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(LineSpacing.Text);
			format.IsBold = IsBold.Checked;
			format.IsCaps = IsCaps.Checked;
			format.KeepTogether = KeepTogether.Checked;
			format.KeepWithNext = KeepWithNext.Checked;
            format.ForceAlign = cbForceAlign.Checked;

			return format;
		}
		
		/// <summary>
		/// Also fires while LoadData assigns values, whenever an assigned value differs from the
		/// editor's current one.
		/// </summary>
		private void OnEditValueChanged(object sender, EventArgs e)
		{
			DoEditValueChanged(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
