/*
 * Fills the document options editor from its Options object and keeps the editor's controls
 * consistent as the user changes them. loadData copies each formatting section into its controls.
 * Where a section leaves a font family empty or a size at 0, it uses the act's base font. For the
 * stamp, legal basis, justification and attachment sections it writes those defaults back into
 * Options before handing the objects to per-element sub-panels built inside scrollable containers.
 * After the header and stamp values are loaded, the enable helpers shared with the change handlers
 * run, so the initial enabled state matches what the handlers would produce. The remaining
 * handlers pass toolbar clicks on to load, save or a subscribed CustomButtonClick handler, reload
 * from an entry chosen in the settings list, and repaint panels after scrolling.
 */
namespace VELVENEX.Configuration.Export.Controls
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Xml.Linq;

	using Solmeren.Zipx.Package.Properties.Formatting;
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;

	using global::CommonShared;
	using global::CommonShared.Enumerations;
	using global::CommonShared.Extensions;

	public partial class DocumentOptionsControl : ElementFormatingControlBase
	{
		/// <summary>
		/// Wczytuje dane z obiektu DocumentOptions do kontrolek.
		/// </summary>
		private void loadData()
		{
			// When IsLegislatorClient is set, the PDF-creation checkbox and the city name editor
			// with its label are hidden. They are still filled below, so the values from Options
			// stay in those controls.
			if (this.IsLegislatorClient)
			{
				this.UseWord2007ToCreatePdfFile.Visible = false;
				this.LegalActHeader_CityName.Visible = false;
				this.lblLegalActHeader_CityName.Visible = false;
			}

			// Enum values are shown through GetDescription, so these combo boxes are matched by
			// description text, not by index.
			this.LegalActFormatting_Alignment.Text = this.Options.LegalActFormatting.Alignment.GetDescription();
			this.LegalActFormatting_FontFamily.Text = this.Options.LegalActFormatting.FontFamily;
			this.LegalActFormatting_FontSize.Value = this.Options.LegalActFormatting.FontSize;
			this.UseWord2007ToCreatePdfFile.Checked = this.Options.LegalActFormatting.UseWord2007ToCreatePdfFile;
			this.AutoScaleImages.Checked = this.Options.LegalActFormatting.AutoScaleImages;
			this.NlAsNewParagraph.Checked = this.Options.LegalActFormatting.NlAsNewParagraph;
			this.EmptyDateAndNumberInProjectStatus.Checked = this.Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus;
			this.ShowCommentsInPDF.Checked = this.Options.LegalActFormatting.ShowCommentsInPDF;

			// Columns is stored as a count starting at 1, while the combo index starts at 0. For
			// example, Columns = 2 selects index 1, which is the index
			// PageSetup_Columns_SelectedIndexChanged requires to enable the spacing editor.
			this.PageSetup_Columns.SelectedIndex = this.Options.PageSetup.Columns - 1;
			this.PageSetup_ColumnsSpacing.Value = this.Options.PageSetup.ColumnSpacing.ToDecimal();
			// Orientation and paper size are mapped by their integer value, so the item order in
			// these combos has to follow the enum order.
			this.PageSetup_Orientation.SelectedIndex = this.Options.PageSetup.Orientation.ToInt();
			this.PageSetup_PaperSize.SelectedIndex = this.Options.PageSetup.PaperSize.ToInt();
			this.PageSetup_MarginTop.Value = this.Options.PageSetup.Margins.Top.ToDecimal();
			this.PageSetup_MarginLeft.Value = this.Options.PageSetup.Margins.Left.ToDecimal();
			this.PageSetup_MarginRight.Value = this.Options.PageSetup.Margins.Right.ToDecimal();
			this.PageSetup_MarginBottom.Value = this.Options.PageSetup.Margins.Bottom.ToDecimal();

			this.LegalActHeader_Type.Text = this.Options.LegalActHeader.Type.GetDescription();
			this.LegalActHeader_Alignment.Text = this.Options.LegalActHeader.Alignment.GetDescription();
			this.LegalActHeader_NumberEmptySpace.Text = this.Options.LegalActHeader.NumberEmptySpace.GetDescription();
			this.LegalActHeader_NumberEmptySpaceCount.Value = this.Options.LegalActHeader.NumberEmptySpaceCount;
			this.LegalActHeader_DateEmptySpace.Text = this.Options.LegalActHeader.DateEmptySpace.GetDescription();
			this.LegalActHeader_DateEmptySpaceCount.Value = this.Options.LegalActHeader.DateEmptySpaceCount;
			this.LegalActHeader_CityName.Text = this.Options.LegalActHeader.CityName;
			this.LegalActHeader_ShowEmblem.Checked = this.Options.LegalActHeader.ShowEmblem;

			// Each header part falls back to the base font when its own family is null or empty or
			// its size is 0. For example, a LegalActType.FontSize of 0 with a base size of 12
			// shows 12. Only the controls get the fallback here; these parts in Options are left
			// unchanged.
			this.LegalActTypeOptions_IsBold.Checked = this.Options.LegalActHeader.LegalActType.IsBold;
			this.LegalActTypeOptions_IsCaps.Checked = this.Options.LegalActHeader.LegalActType.IsCaps;
			this.LegalActTypeFontFamily.Text = this.Options.LegalActHeader.LegalActType.FontFamily.IsNotNullOrEmpty() ? this.Options.LegalActHeader.LegalActType.FontFamily : this.Options.LegalActFormatting.FontFamily;
			this.LegalActTypeFontSize.Value = this.Options.LegalActHeader.LegalActType.FontSize != 0 ? this.Options.LegalActHeader.LegalActType.FontSize : this.Options.LegalActFormatting.FontSize;

			// LegislativeBody may be null. In that case the controls get fixed defaults (bold,
			// caps, visible, no extra break line) and the base font, and no object is created in
			// Options.
			if (this.Options.LegalActHeader.LegislativeBody != null)
			{
				this.LegislativeBodyOptions_IsBold.Checked = this.Options.LegalActHeader.LegislativeBody.IsBold;
				this.LegislativeBodyOptions_IsCaps.Checked = this.Options.LegalActHeader.LegislativeBody.IsCaps;
				this.LegislativeBodyOptions_Visible.Checked = this.Options.LegalActHeader.LegislativeBody.Visible;
				this.LegislativeBodyOptions_AdditionalBreakLine.Checked = this.Options.LegalActHeader.LegislativeBody.AdditionalBreakLine;
				this.LegislativeBodyFontFamily.Text = this.Options.LegalActHeader.LegislativeBody.FontFamily.IsNotNullOrEmpty() ? this.Options.LegalActHeader.LegislativeBody.FontFamily : this.Options.LegalActFormatting.FontFamily;
				this.LegislativeBodyFontSize.Value = this.Options.LegalActHeader.LegislativeBody.FontSize != 0 ? this.Options.LegalActHeader.LegislativeBody.FontSize : this.Options.LegalActFormatting.FontSize;
			}
			else
			{
				this.LegislativeBodyOptions_IsBold.Checked = true;
				this.LegislativeBodyOptions_IsCaps.Checked = true;
				this.LegislativeBodyOptions_Visible.Checked = true;
				this.LegislativeBodyOptions_AdditionalBreakLine.Checked = false;
				this.LegislativeBodyFontFamily.Text = this.Options.LegalActFormatting.FontFamily;
				this.LegislativeBodyFontSize.Value = this.Options.LegalActFormatting.FontSize;
			}

			// NumberPosition is cast to its integer value and used directly as the combo index, so
			// the items must follow the enum order. Number and Date are read without the null
			// check used for LegislativeBody and Stamp.
			this.NumberOptions_IsBold.Checked = this.Options.LegalActHeader.Number.IsBold;
			this.NumberOptions_IsCaps.Checked = this.Options.LegalActHeader.Number.IsCaps;
			this.NumberOptions_ShowAlways.Checked = this.Options.LegalActHeader.Number.ShowAlways;
			this.NumberOptions_NumberPosition.SelectedIndex = (int)this.Options.LegalActHeader.Number.NumberPosition;
			this.NumberOptions_DontShowPrefix.Checked = this.Options.LegalActHeader.Number.DontShowPrefix;
			this.LegalActNumberFontFamily.Text = this.Options.LegalActHeader.Number.FontFamily.IsNotNullOrEmpty() ? this.Options.LegalActHeader.Number.FontFamily : this.Options.LegalActFormatting.FontFamily;
			this.LegalActNumberFontSize.Value = this.Options.LegalActHeader.Number.FontSize != 0 ? this.Options.LegalActHeader.Number.FontSize : this.Options.LegalActFormatting.FontSize;

			this.DateOptions_IsBold.Checked = this.Options.LegalActHeader.Date.IsBold;
			this.DateOptions_IsCaps.Checked = this.Options.LegalActHeader.Date.IsCaps;
			this.DateOptions_ShowAlways.Checked = this.Options.LegalActHeader.Date.ShowAlways;
			this.DateOptions_SpaceAfter.Value = this.Options.LegalActHeader.Date.SpaceAfter.ToDecimal();
			this.DateOptions_SpaceBefore.Value = this.Options.LegalActHeader.Date.SpaceBefore.ToDecimal();
			this.DateOptions_YearShortcut.Checked = this.Options.LegalActHeader.Date.WithoutYearShortcut;
			this.DateOptions_WithoutYearWhenDateIsEmpty.Checked = this.Options.LegalActHeader.Date.WithoutYearWhenDateIsEmpty;
			this.LegalActDateFontFamily.Text = this.Options.LegalActHeader.Date.FontFamily.IsNotNullOrEmpty() ? this.Options.LegalActHeader.Date.FontFamily : this.Options.LegalActFormatting.FontFamily;
			this.LegalActDateFontSize.Value = this.Options.LegalActHeader.Date.FontSize != 0 ? this.Options.LegalActHeader.Date.FontSize : this.Options.LegalActFormatting.FontSize;

			// Unlike the header parts above, a non-null Stamp is changed in place. A null
			// FontFamily becomes the base family and a null Text becomes an empty string. These
			// values stay in Options, and the Replace call on Text below never sees null.
			if (this.Options.LegalActHeader.Stamp != null)
			{
				if (this.Options.LegalActHeader.Stamp.FontFamily == null)
				{
					this.Options.LegalActHeader.Stamp.FontFamily = this.Options.LegalActFormatting.FontFamily;
				}

				if (this.Options.LegalActHeader.Stamp.Text == null)
				{
					this.Options.LegalActHeader.Stamp.Text = string.Empty;
				}

				this.StampSettings_FontFamily.Text = this.Options.LegalActHeader.Stamp.FontFamily;
				this.StampSettings_FontSize.Value = this.Options.LegalActHeader.Stamp.FontSize;
				this.StampSettings_LineSpacing.Text = this.Options.LegalActHeader.Stamp.LineSpacing.GetDescription();
				this.StampSettings_ShowEmblem.Checked = this.Options.LegalActHeader.Stamp.ShowEmblem;
				this.StampSettings_SpaceAfter.Value = this.Options.LegalActHeader.Stamp.SpaceAfter.ToDecimal();
				this.StampSettings_SpaceBefore.Value = this.Options.LegalActHeader.Stamp.SpaceBefore.ToDecimal();
				// Stored stamp text separates lines with '|', and each one is turned into a CRLF
				// break for the multi-line editor. For example, "A|B" shows as two lines.
				this.StampSettings_Text.Text = this.Options.LegalActHeader.Stamp.Text.Replace("|", "\r\n");
				this.StampSettings_Visible.Checked = this.Options.LegalActHeader.Stamp.Visible;
			}
			else
			{
				// With no Stamp, the editor shows a hidden stamp with single line spacing, zero
				// spacing before and after, no emblem, empty text and the base font.
				// Options.LegalActHeader.Stamp stays null.
				this.StampSettings_Visible.Checked = false;
				this.StampSettings_FontFamily.Text = this.Options.LegalActFormatting.FontFamily;
				this.StampSettings_FontSize.Value = this.Options.LegalActFormatting.FontSize;
				this.StampSettings_LineSpacing.Text = global::CommonShared.Enumerations.LineSpacingValue.Single.GetDescription();
				this.StampSettings_ShowEmblem.Checked = false;
				this.StampSettings_SpaceAfter.Value = 0M;
				this.StampSettings_SpaceBefore.Value = 0M;
				this.StampSettings_Text.Text = string.Empty;
			}

			// Both enable helpers read the controls (StampSettings_Visible and
			// LegalActHeader_Type), not Options. They must therefore run after those controls have
			// been filled above, or they would use the previous state.
			this.SetStampSettingsEnabled();

			this.SetLegalActHeaderEnabled();

			// Project note and footer fonts are copied exactly as stored, with no fallback to the
			// base font.
			this.ProjectNote_Alignment.Text = this.Options.ProjectNote.Alignment.GetDescription();
			this.ProjectNote_DetailedText.Text = this.Options.ProjectNote.DetailedText;
			this.ProjectNote_FontFamily.Text = this.Options.ProjectNote.FontFamily;
			this.ProjectNote_FontSize.Value = this.Options.ProjectNote.FontSize;
			this.ProjectNote_HeaderIsBold.Checked = this.Options.ProjectNote.HeaderIsBold;
			this.ProjectNote_HeaderIsItalics.Checked = this.Options.ProjectNote.HeaderInItalics;
			this.ProjectNote_HeaderIsUnderline.Checked = this.Options.ProjectNote.HeaderIsUnderlined;
			this.ProjectNote_HeaderText.Text = this.Options.ProjectNote.HeaderText;
			this.ProjectNote_HeaderVisible.Checked = this.Options.ProjectNote.HeaderVisible;
			this.ProjectNote_LeftIndent.Value = this.Options.ProjectNote.LeftIndent.ToDecimal();
			this.ProjectNote_RightIndent.Value = this.Options.ProjectNote.RightIndent.ToDecimal();
			this.ProjectNote_Visible.Checked = this.Options.ProjectNote.Visible;

			this.Title_IsBold.Checked = this.Options.Title.IsBold;
			this.Title_IsCaps.Checked = this.Options.Title.IsCaps;
			this.Title_Alignment.Text = this.Options.Title.Alignment.GetDescription();
			this.Title_LineSpacing.Text = this.Options.Title.LineSpacing.GetDescription();
			this.Title_SpaceAfter.Value = this.Options.Title.SpaceAfter.ToDecimal();
			this.Title_SpaceBefore.Value = this.Options.Title.SpaceBefore.ToDecimal();
			this.LegalActTitleFontFamily.Text = this.Options.Title.FontFamily.IsNotNullOrEmpty() ? this.Options.Title.FontFamily : this.Options.LegalActFormatting.FontFamily;
			this.LegalActTitleFontSize.Value = this.Options.Title.FontSize != 0 ? this.Options.Title.FontSize : this.Options.LegalActFormatting.FontSize;

			this.Footer_FontFamily.Text = this.Options.Footer.FontFamily;
			this.Footer_FontSize.Value = this.Options.Footer.FontSize;
			this.Footer_IdVisible.Checked = this.Options.Footer.IdVisible;
			this.Footer_PageNumberVisible.Checked = this.Options.Footer.PageNumberVisible;
			this.Footer_StatusVisible.Checked = this.Options.Footer.StatusVisible;
			this.Footer_Visible.Checked = this.Options.Footer.Visible;
			this.Footer_ShowPageTotal.Checked = this.Options.Footer.ShowPageTotal;
			this.Footer_ShowPageTotalText.Checked = this.Options.Footer.ShowPageTotalText;
			this.Footer_PageStartingNumber.Value = this.Options.Footer.PageStartingNumber;
			this.Footer_DifferentOddAndEvenPages.Checked = this.Options.Footer.DifferentOddAndEvenPages;
			this.Footer_ShowLine.Checked = this.Options.Footer.ShowLine;
			this.Footer_RestartPageNumberingForAttachments.Checked = this.Options.Footer.RestartPageNumberingForAttachments;

			// Each container is emptied before the GetControl calls that receive it, so a repeated
			// loadData starts again from an empty set of panels.
			this.scHigherOrderElements.Controls.Clear();
			HigherOrderElementFormattingControl.GetControl(this.Options.Oddzial, "oddzial", this.scHigherOrderElements);
			HigherOrderElementFormattingControl.GetControl(this.Options.Rozdzial, "rozdzial", this.scHigherOrderElements);
			HigherOrderElementFormattingControl.GetControl(this.Options.Dzial, "dzial", this.scHigherOrderElements);
			HigherOrderElementFormattingControl.GetControl(this.Options.Tyt, "tyt", this.scHigherOrderElements);
			HigherOrderElementFormattingControl.GetControl(this.Options.Ksiega, "ksiega", this.scHigherOrderElements);
			HigherOrderElementFormattingControl.GetControl(this.Options.Czesc, "czesc", this.scHigherOrderElements);

			this.scRedactionElementsFormatting.Controls.Clear();
			// A Srodtytul that exists but is not bold is replaced in Options by a new
			// ElementFormatting. The new one is centred, bold, without caps, with single line
			// spacing, zero indents, no keep flags and 6 before and after. A null Srodtytul is
			// left as it is and passed on unchanged.
			if (this.Options.Srodtytul.IsNotNull() && !this.Options.Srodtytul.IsBold)
			{
				this.Options.Srodtytul = new ElementFormatting
				{
					Alignment = TextAlignment.Center,
					FirstLineIndent = 0d,
					IsBold = true,
					IsCaps = false,
					KeepTogether = false,
					KeepWithNext = false,
					LeftIndent = 0d,
					LeftIndentWithPrior = false,
					LineSpacing = LineSpacingValue.Single,
					RightIndent = 0d,
					SpaceAfter = 6d,
					SpaceBefore = 6d
				};
			}

			SubtitleElementFormattingControl.GetControl(this.Options.Srodtytul, this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.CyfraRzymska, "cyfra-rzymska", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.WielkaLitera, "wielka-litera", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.PopiatneTiret, "popiatne-tiret", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.PoczworneTiret, "poczworne-tiret", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.PotrojneTiret, "potrojne-tiret", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.PodwojneTiret, "podwojne-tiret", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Tiret, "tiret", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Litera, "litera", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Punkt, "punkt", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Ustep, "ustep", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Paragraf, "paragraf", this.scRedactionElementsFormatting);
			RedactionElementFormattingControl.GetControl(this.Options.Artykul, "artykul", this.scRedactionElementsFormatting);

			this.scElements.Controls.Clear();
			ElementFormattingControl.GetControl(this.Options.Blok, "blok", this.scElements);
			ElementFormattingControl.GetControl(this.Options.Preambula, "Preambuła", this.scElements);
			{
				// The legal basis gets the base family and size written into Options itself when
				// they are empty or 0, so its panel receives a filled-in object rather than
				// relying on a display-only fallback.
				if (this.Options.PodstawaPrawna.FontFamily.IsNullOrEmpty())
				{
					this.Options.PodstawaPrawna.FontFamily = this.Options.LegalActFormatting.FontFamily;
				}
				if (this.Options.PodstawaPrawna.FontSize == 0)
				{
					this.Options.PodstawaPrawna.FontSize = this.Options.LegalActFormatting.FontSize;
				}
				LegalBasisElementFormattingControl.GetControl(this.Options.PodstawaPrawna, this.scElements);
			}
			ElementFormattingControl.GetControl(this.Options.Akapit, "akapit", this.scElements);

			this.scOtherElements.Controls.Clear();
			SignatureElementFormattingControl.GetControl(this.Options.Podpisy, "podpisy", this.scOtherElements);
			{
				// The table panels are built in all cases and then hidden for Legislator. This
				// check uses Solmeren.Common.Utils.IsLegislator(), not IsLegislatorClient.
				var ctr = TableElementFormattingControl.GetControl(this.Options.TabelaZObramowaniem, "Tabela z obramowaniem", this.scOtherElements);
				var ctr2 = TableElementFormattingControl.GetControl(this.Options.TabelaBezObramowaniem, "Tabela bez obramowania", this.scOtherElements);
				if (Solmeren.Common.Utils.IsLegislator())
				{
					ctr.Visible = false;
					ctr2.Visible = false;
				}
			}
			{
				FootNoteElementFormattingControl.GetControl(this.Options.TrescPrzypisow, "Treść przypisów", this.scOtherElements);
			}
			{
				// The justification fills five fields the same way. The body and header families
				// take the base family, and the body size, header size and
				// MinistryAutoHeaderFontSize take the base size. For example, with a base size of
				// 12, each of the three sizes left at 0 becomes 12.
				if (this.Options.Uzasadnienie.FontFamily.IsNullOrEmpty())
				{
					this.Options.Uzasadnienie.FontFamily = this.Options.LegalActFormatting.FontFamily;
				}
				if (this.Options.Uzasadnienie.FontSize == 0)
				{
					this.Options.Uzasadnienie.FontSize = this.Options.LegalActFormatting.FontSize;
				}

				if (this.Options.Uzasadnienie.MinistryAutoHeaderFontSize == 0)
				{
					this.Options.Uzasadnienie.MinistryAutoHeaderFontSize = this.Options.LegalActFormatting.FontSize;
				}
				if (this.Options.Uzasadnienie.HeaderFontFamily.IsNullOrEmpty())
				{
					this.Options.Uzasadnienie.HeaderFontFamily = this.Options.LegalActFormatting.FontFamily;
				}
				if (this.Options.Uzasadnienie.HeaderFontSize == 0)
				{
					this.Options.Uzasadnienie.HeaderFontSize = this.Options.LegalActFormatting.FontSize;
				}
				JustificationElementFormattingControl.GetControl(this.Options.Uzasadnienie, "uzasadnienie", this.scOtherElements);
			}
			BinaryAttachmentElementFormattingControl.GetControl(this.Options.ZalacznikBinarny, "Załącznik binarny", this.scOtherElements);
			{
				// The attachment section repeats the justification defaults field by field on
				// Zalacznik, again writing into Options before its panel is built.
				if (this.Options.Zalacznik.FontFamily.IsNullOrEmpty())
				{
					this.Options.Zalacznik.FontFamily = this.Options.LegalActFormatting.FontFamily;
				}
				if (this.Options.Zalacznik.FontSize == 0)
				{
					this.Options.Zalacznik.FontSize = this.Options.LegalActFormatting.FontSize;
				}

				if (this.Options.Zalacznik.MinistryAutoHeaderFontSize == 0)
				{
					this.Options.Zalacznik.MinistryAutoHeaderFontSize = this.Options.LegalActFormatting.FontSize;
				}
				if (this.Options.Zalacznik.HeaderFontFamily.IsNullOrEmpty())
				{
					this.Options.Zalacznik.HeaderFontFamily = this.Options.LegalActFormatting.FontFamily;
				}
				if (this.Options.Zalacznik.HeaderFontSize == 0)
				{
					this.Options.Zalacznik.HeaderFontSize = this.Options.LegalActFormatting.FontSize;
				}
				AttachmentElementFormattingControl.GetControl(this.Options.Zalacznik, "zalacznik", this.scOtherElements);
			}

			this.scAmendments.Controls.Clear();
			{
				// Both amendment panels are built first and then adjusted when IsLegislatorClient
				// is set. The second panel is hidden, and the historical panel is switched through
				// SetLegislatorOptions.
				var ctr = HistoricalElementFormattingControl.GetControl(this.Options.Historyczny, "Historical", this.scAmendments);
				var ctr2 = ElementFormattingControl.GetControl(this.Options.ZnacznikNowelizacyjny, "Znaczniki nowelizacyjne", this.scAmendments);
				if (IsLegislatorClient)
				{
					ctr2.Visible = false;
					ctr.SetLegislatorOptions();
				}
			}

			CitationElementFormattingControl.GetControl(this.Options.Cytowanie, "cytowanie", this.scAmendments);

			// The navigation bar opens on the header group after each load, whichever group was
			// active before.
			this.navBar.ActiveGroup = this.grLegalActHeader;
		}

		/// <summary>
		/// Obsługa zdarzenia: kliknięcie LoadFromFile.
		/// </summary>
		private void btnImport_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Uses the LoadFromFile overload without arguments. The settings list uses the
			// overload that takes a settings name.
			this.LoadFromFile();
		}

		/// <summary>
		/// Obsługa zdarzenia: kliknięcie Savetofile.
		/// </summary>
		private void btnSave_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.SaveToFile();
		}

		#region LegalActHeaderEvents

		private void LegalActHeader_Type_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Enabled states are updated first. The presets below only change checkbox values and
			// do not affect which controls are enabled.
			this.SetLegalActHeaderEnabled();

			// Index 3 clears bold, caps and visibility of the legislative body, clears bold, caps
			// and ShowAlways of the number, and sets DontShowPrefix. Index 0 sets the opposite of
			// each. Any other index leaves these checkboxes as the user set them.
			if (this.LegalActHeader_Type.SelectedIndex == 3)
			{
				this.LegislativeBodyOptions_IsBold.Checked = false;
				this.LegislativeBodyOptions_IsCaps.Checked = false;
				this.LegislativeBodyOptions_Visible.Checked = false;
				this.NumberOptions_IsBold.Checked = false;
				this.NumberOptions_IsCaps.Checked = false;
				this.NumberOptions_ShowAlways.Checked = false;
				this.NumberOptions_DontShowPrefix.Checked = true;
			}

			if (this.LegalActHeader_Type.SelectedIndex == 0)
			{
				this.LegislativeBodyOptions_IsBold.Checked = true;
				this.LegislativeBodyOptions_IsCaps.Checked = true;
				this.LegislativeBodyOptions_Visible.Checked = true;
				this.NumberOptions_IsBold.Checked = true;
				this.NumberOptions_IsCaps.Checked = true;
				this.NumberOptions_ShowAlways.Checked = true;
				this.NumberOptions_DontShowPrefix.Checked = false;
			}
		}

		private void SetLegalActHeaderEnabled()
		{
			// Indexes 0 and 3 share the alignment and empty-space controls. The city name applies
			// only to index 1, the emblem to indexes 1 and 2, and number position only to index 0.
			// For example, index 2 enables only the emblem checkbox in this group.
			bool enabledForStandArrangement = this.LegalActHeader_Type.SelectedIndex == 0 || this.LegalActHeader_Type.SelectedIndex == 3;
			this.LegalActHeader_Alignment.Enabled = enabledForStandArrangement;
			this.LegalActHeader_NumberEmptySpace.Enabled = enabledForStandArrangement;
			this.LegalActHeader_NumberEmptySpaceCount.Enabled = enabledForStandArrangement;
			this.LegalActHeader_DateEmptySpace.Enabled = enabledForStandArrangement;
			this.LegalActHeader_DateEmptySpaceCount.Enabled = enabledForStandArrangement;

			this.LegalActHeader_CityName.Enabled = this.LegalActHeader_Type.SelectedIndex == 1;

			this.LegalActHeader_ShowEmblem.Enabled = this.LegalActHeader_Type.SelectedIndex == 1 || this.LegalActHeader_Type.SelectedIndex == 2;

			this.NumberOptions_NumberPosition.Enabled = this.LegalActHeader_Type.SelectedIndex == 0;
		}
		#endregion

		/// <summary>
		/// Builds the path of Legislator.exe beside the executing assembly and compares it, without
		/// regard to case through ToUpper, with the fixed path under the user's local application
		/// data folder. Only a match of the full path returns true.
		/// </summary>
		private bool IsRunFromNetworkShare()
		{
			string legislatorPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Legislator.exe");
			if (legislatorPath.ToUpper().Equals(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\app\\Legislator.exe").ToUpper()))
			{
				return true;
			}

			return false;
		}

		private string GetNetworkSharePath()
		{
			// Reads AppPath.xml from the same local application data folder that
			// IsRunFromNetworkShare compares against, and returns the value of the parsed root as
			// the path.
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\app\\AppPath.xml");
			var root = path.LoadAndParseXml();
			return root.Value();
		}

		private void Footer_Visible_CheckedChanged(object sender, EventArgs e)
		{
			// Every footer setting follows the Visible checkbox. Disabling blocks editing but
			// keeps the values the controls hold.
			this.Footer_FontFamily.Enabled = this.Footer_Visible.Checked;
			this.Footer_FontSize.Enabled = this.Footer_Visible.Checked;
			this.Footer_IdVisible.Enabled = this.Footer_Visible.Checked;
			this.Footer_PageNumberVisible.Enabled = this.Footer_Visible.Checked;
			this.Footer_StatusVisible.Enabled = this.Footer_Visible.Checked;
			this.Footer_DifferentOddAndEvenPages.Enabled = this.Footer_Visible.Checked;
			this.Footer_ShowLine.Enabled = this.Footer_Visible.Checked;
			this.Footer_ShowPageTotal.Enabled = this.Footer_Visible.Checked;
			this.Footer_ShowPageTotalText.Enabled = this.Footer_Visible.Checked;
			this.Footer_RestartPageNumberingForAttachments.Enabled = this.Footer_Visible.Checked;
			this.Footer_PageStartingNumber.Enabled = this.Footer_Visible.Checked;
		}
		private void PageSetup_Columns_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Spacing is editable only at index 1, which loadData maps from a stored Columns of 2.
			this.PageSetup_ColumnsSpacing.Enabled = this.PageSetup_Columns.SelectedIndex == 1;
		}

		private void ProjectNote_Visible_CheckedChanged(object sender, EventArgs e)
		{
			// Walks only the direct children of scProjectNote. Labels and the Visible checkbox
			// itself stay enabled, so the note can be switched back on after being turned off.
			foreach (System.Windows.Forms.Control control in this.scProjectNote.Controls)
			{
				if (control != this.ProjectNote_Visible && !(control is DevExpress.XtraEditors.LabelControl))
				{
					control.Enabled = this.ProjectNote_Visible.Checked;
				}
			}
		}

		private void ProjectNote_HeaderVisible_CheckedChanged(object sender, EventArgs e)
		{
			// The header text and its bold, italic and underline styles depend only on
			// HeaderVisible here. ProjectNote_Visible_CheckedChanged can separately disable them
			// as children of the project note panel.
			this.ProjectNote_HeaderText.Enabled = this.ProjectNote_HeaderVisible.Checked;
			this.ProjectNote_HeaderIsBold.Enabled = this.ProjectNote_HeaderVisible.Checked;
			this.ProjectNote_HeaderIsItalics.Enabled = this.ProjectNote_HeaderVisible.Checked;
			this.ProjectNote_HeaderIsUnderline.Enabled = this.ProjectNote_HeaderVisible.Checked;
		}

		private void btnCustomButton_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The null check skips the call when no handler is subscribed. btnCustomButton, not
			// the incoming sender, is passed to the handlers.
			if (this.CustomButtonClick != null)
			{
				this.CustomButtonClick(this.btnCustomButton, e);
			}
		}

		private void settingsList_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
				// IsBusy stays true for the whole reload, and layout is suspended so the many
				// control updates are not laid out one by one. Both are undone in finally, even if
				// loading throws.
				this.IsBusy = true;
				this.SuspendLayout();

				// The Enabled state is captured before loading. If the editor was disabled,
				// EnableOrDisableControls(false) is applied again and the control repainted, so it
				// stays disabled after the reload.
				bool wasEnabledBeforeLoad = this.Enabled;

				// The selected entry's EditValue is turned into a string and used as the name of
				// the settings to load.
				this.LoadFromFile(this.settingsList.EditValue.ToString());

				if (!wasEnabledBeforeLoad)
				{
					this.EnableOrDisableControls(wasEnabledBeforeLoad);
					this.Invalidate();
				}
			}

			finally
			{
				// These run whether loading succeeded or failed. Layout resumes, and the modified
				// notification is raised for every selection change, including one whose load
				// threw.
				this.IsBusy = false;
				this.ResumeLayout();
				this.RaiseModifiedEvent(sender, e);
			}
		}

		private void xtraScrollableControl_Scroll(object sender, DevExpress.XtraEditors.XtraScrollEventArgs e)
		{
			// Only the end of a scroll triggers a repaint of the scrolled container. Intermediate
			// scroll steps do not.
			if (e.Type == System.Windows.Forms.ScrollEventType.EndScroll)
			{
				(sender as DevExpress.XtraEditors.XtraScrollableControl).Invalidate();
			}
		}

		private void StampSettings_Visible_CheckedChanged(object sender, EventArgs e)
		{
			// Shares SetStampSettingsEnabled with loadData, so toggling the checkbox and loading
			// saved settings give the same enabled state.
			this.SetStampSettingsEnabled();
		}

		private void SetStampSettingsEnabled()
		{
			// Every stamp field follows the Visible checkbox, which is not itself disabled here,
			// so the stamp can always be switched back on.
			bool enabled = this.StampSettings_Visible.Checked;
			this.StampSettings_FontFamily.Enabled = enabled;
			this.StampSettings_FontSize.Enabled = enabled;
			this.StampSettings_LineSpacing.Enabled = enabled;
			this.StampSettings_ShowEmblem.Enabled = enabled;
			this.StampSettings_SpaceAfter.Enabled = enabled;
			this.StampSettings_SpaceBefore.Enabled = enabled;
			this.StampSettings_Text.Enabled = enabled;
		}

		/// <summary>
		/// Obsługa zdarzenia: Obsługa metody DoEditValueChanged.
		/// </summary>
		private void OnEditValueChanged(object sender, EventArgs e)
		{
			// Passes sender and arguments unchanged to DoEditValueChanged.
			this.DoEditValueChanged(sender, e);
		}

		protected override void Dispose(bool disposing)
		{
			// Designer-created components are disposed only when disposing is true, as in the
			// standard dispose pattern. The base class is then always given the same flag.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
