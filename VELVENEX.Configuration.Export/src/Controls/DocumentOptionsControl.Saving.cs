/*
 * Copies the values of the option editors back into the shared Options object and writes it to
 * disk, and also restyles and enables or disables those editors. Save reads each settings group in
 * turn. Combo box text becomes an enum value through its Description attribute, a selected index
 * is cast straight to an enum, and spin values become int or double. Per-element formatting comes
 * from the static GetFormatting of each element control type. Both SaveToFile overloads go through
 * Save, so every write reflects the controls at that moment. SetGroupColorColors restyles the nav
 * bar and its children, and EnableOrDisableControls walks the same containers recursively to
 * toggle editors.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using CommonShared.Extensions;
using System.IO;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Enumerations;

namespace VELVENEX.Configuration.Export.Controls
{
	public partial class DocumentOptionsControl : ElementFormatingControlBase
	{
		#region methods

		/// <summary>
		/// Writes into the existing Options object in place and returns that same instance, so
		/// anyone already holding Options sees the new values. For each enum combo, the combo text
		/// must equal a Description attribute of the target enum, because
		/// GetEnumByDescriptionAttributeString works from the text.
		/// </summary>
		public DocumentOptionsData Save()
		{
			Options.LegalActFormatting.Alignment = (TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(LegalActFormatting_Alignment.Text);
			Options.LegalActFormatting.FontFamily = LegalActFormatting_FontFamily.Text;
			Options.LegalActFormatting.FontSize = LegalActFormatting_FontSize.Value.ToInt();
			Options.LegalActFormatting.UseWord2007ToCreatePdfFile = this.UseWord2007ToCreatePdfFile.Checked;
			Options.LegalActFormatting.AutoScaleImages = this.AutoScaleImages.Checked;
			Options.LegalActFormatting.NlAsNewParagraph= this.NlAsNewParagraph.Checked;
			Options.LegalActFormatting.EmptyDateAndNumberInProjectStatus = this.EmptyDateAndNumberInProjectStatus.Checked;
			Options.LegalActFormatting.ShowCommentsInPDF = ShowCommentsInPDF.Checked;
			// The column list is zero-based while the setting counts columns: index 0 gives 1
			// column and index 2 gives 3 columns.
			Options.PageSetup.Columns = PageSetup_Columns.SelectedIndex + 1;
			Options.PageSetup.ColumnSpacing = PageSetup_ColumnsSpacing.Value.ToDouble();
			Options.PageSetup.Orientation = (PageOrientationOptions)typeof(PageOrientationOptions).GetEnumByDescriptionAttributeString(PageSetup_Orientation.Text);
			// The selected index is cast directly to PaperKindSize, so the order of the combo
			// items must match the numeric order of the enum. For example, the fourth item (index
			// 3) becomes the value 3.
			Options.PageSetup.PaperSize = ((PaperKindSize)(PageSetup_PaperSize.SelectedIndex));
			Options.PageSetup.Margins.Top = PageSetup_MarginTop.Value.ToDouble();
			Options.PageSetup.Margins.Left = PageSetup_MarginLeft.Value.ToDouble();
			Options.PageSetup.Margins.Right = PageSetup_MarginRight.Value.ToDouble();
			Options.PageSetup.Margins.Bottom = PageSetup_MarginBottom.Value.ToDouble();
			Options.LegalActHeader.Type = (LegalActHeaderType)typeof(LegalActHeaderType).GetEnumByDescriptionAttributeString(LegalActHeader_Type.Text);
			Options.LegalActHeader.Alignment= (TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(LegalActHeader_Alignment.Text);
			Options.LegalActHeader.NumberEmptySpace= (EmptySpaceType)typeof(EmptySpaceType).GetEnumByDescriptionAttributeString(LegalActHeader_NumberEmptySpace.Text);
			Options.LegalActHeader.NumberEmptySpaceCount = LegalActHeader_NumberEmptySpaceCount.Value.ToInt();
			Options.LegalActHeader.DateEmptySpace= (EmptySpaceType)typeof(EmptySpaceType).GetEnumByDescriptionAttributeString(LegalActHeader_DateEmptySpace.Text);
			Options.LegalActHeader.DateEmptySpaceCount = LegalActHeader_DateEmptySpaceCount.Value.ToInt();
			Options.LegalActHeader.CityName = LegalActHeader_CityName.Text;
			Options.LegalActHeader.ShowEmblem = LegalActHeader_ShowEmblem.Checked;
			Options.LegalActHeader.LegalActType.IsBold = LegalActTypeOptions_IsBold.Checked;
			Options.LegalActHeader.LegalActType.IsCaps = LegalActTypeOptions_IsCaps.Checked;
			Options.LegalActHeader.LegalActType.FontFamily = LegalActTypeFontFamily.Text;
			Options.LegalActHeader.LegalActType.FontSize = LegalActTypeFontSize.Value.ToInt();
			// LegislativeBody can be null in loaded options, so it is created before its fields
			// are set. LegalActType, Number and Date further down get no such check and are used
			// as they are.
			if(Options.LegalActHeader.LegislativeBody == null)
				Options.LegalActHeader.LegislativeBody = new Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions.LegislativeBodyOptions();
			Options.LegalActHeader.LegislativeBody.IsBold = LegislativeBodyOptions_IsBold.Checked;
			Options.LegalActHeader.LegislativeBody.IsCaps = LegislativeBodyOptions_IsCaps.Checked;
			Options.LegalActHeader.LegislativeBody.Visible = LegislativeBodyOptions_Visible.Checked;
			Options.LegalActHeader.LegislativeBody.AdditionalBreakLine = LegislativeBodyOptions_AdditionalBreakLine.Checked;
			Options.LegalActHeader.LegislativeBody.FontFamily = LegislativeBodyFontFamily.Text;
			Options.LegalActHeader.LegislativeBody.FontSize = LegislativeBodyFontSize.Value.ToInt();
			Options.LegalActHeader.Number.IsBold = NumberOptions_IsBold.Checked;
			Options.LegalActHeader.Number.IsCaps = NumberOptions_IsCaps.Checked;
			Options.LegalActHeader.Number.ShowAlways = NumberOptions_ShowAlways.Checked;
			// As with paper size, the item order of the position combo must follow the numeric
			// values of LegalActNumberPosition.
			Options.LegalActHeader.Number.NumberPosition = ((LegalActNumberPosition)(NumberOptions_NumberPosition.SelectedIndex));
			Options.LegalActHeader.Number.DontShowPrefix = NumberOptions_DontShowPrefix.Checked;
			Options.LegalActHeader.Number.FontFamily = LegalActNumberFontFamily.Text;
			Options.LegalActHeader.Number.FontSize = LegalActNumberFontSize.Value.ToInt();
			Options.LegalActHeader.Date.IsBold = DateOptions_IsBold.Checked;
			Options.LegalActHeader.Date.IsCaps = DateOptions_IsCaps.Checked;
			Options.LegalActHeader.Date.ShowAlways = DateOptions_ShowAlways.Checked;
			Options.LegalActHeader.Date.SpaceAfter = DateOptions_SpaceAfter.Value.ToDouble(true);
			Options.LegalActHeader.Date.SpaceBefore = DateOptions_SpaceBefore.Value.ToDouble(true);
			Options.LegalActHeader.Date.WithoutYearShortcut = DateOptions_YearShortcut.Checked;
			Options.LegalActHeader.Date.WithoutYearWhenDateIsEmpty = DateOptions_WithoutYearWhenDateIsEmpty.Checked;
			Options.LegalActHeader.Date.FontFamily = LegalActDateFontFamily.Text;
			Options.LegalActHeader.Date.FontSize = LegalActDateFontSize.Value.ToInt();
			// Stamp gets the same null check as LegislativeBody, so saving works even for options
			// that had no stamp section.
			if(Options.LegalActHeader.Stamp == null)
				Options.LegalActHeader.Stamp = new Solmeren.Zipx.Package.Properties.Formatting.LegalActHeaderOptions.StampSettings();
			Options.LegalActHeader.Stamp.FontFamily = StampSettings_FontFamily.Text;
			Options.LegalActHeader.Stamp.FontSize = StampSettings_FontSize.Value.ToInt();
			Options.LegalActHeader.Stamp.LineSpacing = (LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(StampSettings_LineSpacing.Text);
			Options.LegalActHeader.Stamp.ShowEmblem = StampSettings_ShowEmblem.Checked;
			Options.LegalActHeader.Stamp.SpaceAfter = StampSettings_SpaceAfter.Value.ToDouble();
			Options.LegalActHeader.Stamp.SpaceBefore = StampSettings_SpaceBefore.Value.ToDouble();
			// Multi-line stamp text is stored on one line with "|" between lines. For example,
			// "Line one\r\nLine two" becomes "Line one|Line two". "\r\n" is replaced first so that
			// each Windows line break gives a single separator and no stray "\r" is left.
			Options.LegalActHeader.Stamp.Text = StampSettings_Text.Text.Replace("\r\n", "|").Replace("\n", "|");
			Options.LegalActHeader.Stamp.Visible = StampSettings_Visible.Checked;
			Options.ProjectNote.Alignment= (TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(ProjectNote_Alignment.Text);
			Options.ProjectNote.DetailedText = ProjectNote_DetailedText.Text;
			Options.ProjectNote.FontFamily = ProjectNote_FontFamily.Text;
			Options.ProjectNote.FontSize = ProjectNote_FontSize.Value.ToInt();
			Options.ProjectNote.HeaderIsBold = ProjectNote_HeaderIsBold.Checked;
			Options.ProjectNote.HeaderInItalics = ProjectNote_HeaderIsItalics.Checked;
			Options.ProjectNote.HeaderIsUnderlined = ProjectNote_HeaderIsUnderline.Checked;
			Options.ProjectNote.HeaderText = ProjectNote_HeaderText.Text;
			Options.ProjectNote.HeaderVisible = ProjectNote_HeaderVisible.Checked;
			Options.ProjectNote.LeftIndent = ProjectNote_LeftIndent.Value.ToDouble();
			Options.ProjectNote.RightIndent = ProjectNote_RightIndent.Value.ToDouble();
			Options.ProjectNote.Visible = ProjectNote_Visible.Checked;
			Options.Title.Alignment= (TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(Title_Alignment.Text);
			Options.Title.IsBold = Title_IsBold.Checked;
			Options.Title.IsCaps = Title_IsCaps.Checked;
			// IsInNewLine is always stored as true, whatever the editors show.
			Options.Title.IsInNewLine = true;
			Options.Title.LineSpacing= (LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(Title_LineSpacing.Text);
			Options.Title.SpaceAfter = Title_SpaceAfter.Value.ToDouble(true);
			Options.Title.SpaceBefore = Title_SpaceBefore.Value.ToDouble(true);
			Options.Title.FontFamily = LegalActTitleFontFamily.Text;
			Options.Title.FontSize = LegalActTitleFontSize.Value.ToInt();
			Options.Footer.FontFamily = Footer_FontFamily.Text;
			Options.Footer.FontSize = Footer_FontSize.Value.ToInt();
			Options.Footer.IdVisible = Footer_IdVisible.Checked;
			Options.Footer.PageNumberVisible = Footer_PageNumberVisible.Checked;
			Options.Footer.StatusVisible = Footer_StatusVisible.Checked;
			Options.Footer.Visible = Footer_Visible.Checked;
			Options.Footer.PageStartingNumber=  Footer_PageStartingNumber.Value.ToInt();
			Options.Footer.ShowPageTotal = Footer_ShowPageTotal.Checked;
			Options.Footer.ShowPageTotalText = Footer_ShowPageTotalText.Checked;
			Options.Footer.ShowLine = Footer_ShowLine.Checked;
			Options.Footer.DifferentOddAndEvenPages = Footer_DifferentOddAndEvenPages.Checked;
			Options.Footer.RestartPageNumberingForAttachments = Footer_RestartPageNumberingForAttachments.Checked;
			// Each element's formatting is taken from the static GetFormatting of its control
			// type, which is given a key string and the scrollable container holding its editors.
			// Changing a key or a container changes what is read.
			Options.Czesc = HigherOrderElementFormattingControl.GetFormatting("czesc", scHigherOrderElements);
			Options.Ksiega = HigherOrderElementFormattingControl.GetFormatting("ksiega", scHigherOrderElements);
			Options.Tyt = HigherOrderElementFormattingControl.GetFormatting("tyt", scHigherOrderElements);
			Options.Dzial = HigherOrderElementFormattingControl.GetFormatting("dzial", scHigherOrderElements);
			Options.Rozdzial = HigherOrderElementFormattingControl.GetFormatting("rozdzial", scHigherOrderElements);
			Options.Oddzial = HigherOrderElementFormattingControl.GetFormatting("oddzial", scHigherOrderElements);
			Options.Artykul = RedactionElementFormattingControl.GetFormatting("artykul", scRedactionElementsFormatting);
			Options.Paragraf = RedactionElementFormattingControl.GetFormatting("paragraf", scRedactionElementsFormatting);
			Options.Ustep = RedactionElementFormattingControl.GetFormatting("ustep", scRedactionElementsFormatting);
			Options.Punkt = RedactionElementFormattingControl.GetFormatting("punkt", scRedactionElementsFormatting);
			Options.Litera = RedactionElementFormattingControl.GetFormatting("litera", scRedactionElementsFormatting);
			Options.Tiret = RedactionElementFormattingControl.GetFormatting("tiret", scRedactionElementsFormatting);
			Options.PodwojneTiret = RedactionElementFormattingControl.GetFormatting("podwojne-tiret", scRedactionElementsFormatting);
			Options.PotrojneTiret = RedactionElementFormattingControl.GetFormatting("potrojne-tiret", scRedactionElementsFormatting);
			Options.PoczworneTiret = RedactionElementFormattingControl.GetFormatting("poczworne-tiret", scRedactionElementsFormatting);
			Options.PopiatneTiret = RedactionElementFormattingControl.GetFormatting("popiatne-tiret", scRedactionElementsFormatting);
			Options.WielkaLitera = RedactionElementFormattingControl.GetFormatting("wielka-litera", scRedactionElementsFormatting);
			Options.CyfraRzymska = RedactionElementFormattingControl.GetFormatting("cyfra-rzymska", scRedactionElementsFormatting);
			// The subtitle formatting is read from the redaction-elements container with no key,
			// unlike the other entries in this block.
			Options.Srodtytul = SubtitleElementFormattingControl.GetFormatting(scRedactionElementsFormatting);
			Options.Blok = ElementFormattingControl.GetFormatting("blok", scElements);
			Options.Akapit = ElementFormattingControl.GetFormatting("akapit", scElements);
			// Some keys are lowercase identifiers, while others are phrases with spaces and
			// diacritics. They are passed exactly as written, so they must not be normalised.
			Options.Preambula = ElementFormattingControl.GetFormatting("Preambuła", scElements);
			Options.PodstawaPrawna = LegalBasisElementFormattingControl.GetFormatting("Podstawa prawna", scElements);
			Options.ZnacznikNowelizacyjny = ElementFormattingControl.GetFormatting("Znaczniki nowelizacyjne", scAmendments);
			Options.Historyczny = HistoricalElementFormattingControl.GetFormatting("Historical", scAmendments);
			Options.Cytowanie = CitationElementFormattingControl.GetFormatting("cytowanie", scAmendments);
			Options.Zalacznik = AttachmentElementFormattingControl.GetFormatting("zalacznik", scOtherElements);
			Options.ZalacznikBinarny = BinaryAttachmentElementFormattingControl.GetFormatting("Załącznik binarny", scOtherElements);
			Options.Uzasadnienie = JustificationElementFormattingControl.GetFormatting("uzasadnienie", scOtherElements);
			Options.TrescPrzypisow = FootNoteElementFormattingControl.GetFormatting("Treść przypisów", scOtherElements);
			Options.TabelaBezObramowaniem = TableElementFormattingControl.GetFormatting("Tabela bez obramowania", scOtherElements);
			Options.TabelaZObramowaniem = TableElementFormattingControl.GetFormatting("Tabela z obramowaniem", scOtherElements);
			Options.Podpisy = SignatureElementFormattingControl.GetFormatting("podpisy", scOtherElements);
			return Options;
		}

		/// <summary>
		/// Asks the user for a target file, saves the options there, and mirrors the file to a
		/// network share when the program runs from one. Every failure inside the try, for either
		/// copy, ends in one error box and nothing is rethrown.
		/// </summary>
		public void SaveToFile()
		{
			using (DocumentOptionsSaveDialogControl dlg = new DocumentOptionsSaveDialogControl())
			{
				// The dialog's starting folder under local application data depends on the client
				// type, so the two client types start in different folders.
				var folderName = IsLegislatorClient ? "Legislator\\DefaultFormatting" : "VELVENEX";
				var folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folderName);
				dlg.FileDlgInitialDirectory = folderPath;

				if (dlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// If no display name was typed, one is derived from the chosen file path
						// with FileGetShortName, so the saved options always get a name.
						if (string.IsNullOrEmpty(dlg.UserDefinedName))
							dlg.UserDefinedName = dlg.FileName.FileGetShortName();

						// The local copy is written first. If it throws, the network copy is never
						// attempted.
						SaveToFile(dlg.FileName, dlg.UserDefinedName);

						if (IsRunFromNetworkShare())
						{
							string networkSharePath = GetNetworkSharePath();
							// Without an existing share folder, the network copy is skipped
							// silently and only the local file is written.
							if ( networkSharePath.DirectoryExists() == true )
							{
								// The parent "Configuration" folder is created before
								// "Configuration\DefaultFormatting", so both levels exist before
								// the file is written.
								Path.Combine(  networkSharePath, "Configuration" ).DirectoryCreate();
								Path.Combine(networkSharePath, @"Configuration\DefaultFormatting").DirectoryCreate();
								// Only the file name of the local path is kept, so the network
								// copy has the same file name inside the share's DefaultFormatting
								// folder.
								string folderNetworkPath = Path.Combine(networkSharePath, @"Configuration\DefaultFormatting\" + dlg.FileName.FileGetName());
								// This second call runs Save again, so the network copy is rebuilt
								// from the same, unchanged control values.
								SaveToFile(folderNetworkPath, dlg.UserDefinedName);
							}
						}
					}
					catch (Exception ex)
					{
						// The error box adds the exception message under a fixed heading and uses
						// the application's product name as its title.
						XtraMessageBox.Show("Nie udało się zapisać ustawień formatowania aktów prawnych XML.\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Gathers the current editor values through Save, then hands persistence to the options
		/// object's own Save with the file path and display name.
		/// </summary>
		public void SaveToFile(string filename, string userDefinedName)
		{
			var options = Save();
			options.Save(filename, userDefinedName);
		}

		/// <summary>
		/// Colours the navigation bar from two colours. Plain headers and group backgrounds use
		/// back, while active, hot-tracked and pressed headers and all borders use the darker
		/// back.Dark1(). The navigation pane header uses back.Light(). Text in each state uses
		/// fore.
		/// </summary>
		public void SetGroupColorColors(Color back, Color fore)
		{
			this.navBar.PaintStyleName = "NavigationPane";
			this.navBar.BorderStyle = BorderStyles.NoBorder;
			this.navBar.Appearance.GroupHeader.BackColor = back;
			this.navBar.Appearance.GroupHeader.ForeColor = fore;
			this.navBar.Appearance.GroupHeader.BorderColor = back.Dark1();
			this.navBar.Appearance.GroupHeaderActive.BackColor = back.Dark1();
			this.navBar.Appearance.GroupHeaderActive.ForeColor = fore;
			this.navBar.Appearance.GroupHeaderHotTracked.BackColor = back.Dark1();
			this.navBar.Appearance.GroupHeaderHotTracked.ForeColor = fore;
			this.navBar.Appearance.GroupHeaderPressed.BackColor = back.Dark1();
			this.navBar.Appearance.GroupHeaderPressed.ForeColor = fore;
			this.navBar.Appearance.NavigationPaneHeader.BackColor = back.Light();
			this.navBar.Appearance.NavigationPaneHeader.ForeColor = fore;
			this.navBar.Appearance.GroupBackground.BackColor = back;
			this.navBar.Appearance.GroupBackground.ForeColor = fore;
			// Each group's container is restyled one control type at a time, and only the control
			// types listed below are touched.
			foreach (NavBarGroup navBG in this.navBar.Groups)
			{
				NavBarGroupControlContainer cc = navBG.ControlContainer;

				// Group boxes leave the default look and feel for the fixed Office2003 style.
				// Their captions use the darker shade, and their bodies and borders use the plain
				// back colour and the darker shade.
				cc.GetControls<GroupControl>().ToList().ForEach(x =>
				{
					x.LookAndFeel.UseDefaultLookAndFeel = false;
					x.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Office2003;
					x.AppearanceCaption.BackColor = back.Dark1();
					x.AppearanceCaption.ForeColor = fore;
					x.Appearance.BackColor = back;
					x.Appearance.ForeColor = fore;
					x.Appearance.BorderColor = back.Dark1();
				});

				// Editors stop following the default look and feel and instead get the skin name
				// that is active now. A skin change made later is not picked up until this method
				// runs again.
				cc.GetControls<BaseEdit>().ToList().ForEach(c =>
				{
					c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
					c.Properties.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
				});

				// A CheckEdit is also a BaseEdit, so check boxes already got the skin in the
				// previous step. This step sets it again and adds the fore colour to their text.
				cc.GetControls<CheckEdit>().ToList().ForEach(c =>
				{
					c.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
					c.Properties.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
					c.Properties.Appearance.ForeColor = fore;
				});

				cc.GetControls<LabelControl>().ToList().ForEach(c =>
				{
					c.LookAndFeel.UseDefaultLookAndFeel = false;
					c.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName;
					c.Appearance.ForeColor = fore;
				});

				// Scrollable panels get the current skin plus the plain back and fore colours, so
				// the area behind the editors matches the group background.
				cc.GetControls<XtraScrollableControl>().ToList().ForEach(c =>
				{
					c.LookAndFeel.UseDefaultLookAndFeel = false;
					c.LookAndFeel.SkinName = DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName; c.BackColor = back; c.ForeColor = fore;
				});
			}
		}
		#endregion

		/// <summary>
		/// Only the scrollable containers placed directly in each group's container are visited.
		/// Other controls at that level are skipped, and matching containers are passed to the
		/// recursive overload.
		/// </summary>
		private void EnableOrDisableControls(bool flag)
		{
			foreach (NavBarGroup navBG in this.navBar.Groups)
			{
				foreach (var container in navBG.ControlContainer.Controls)
				{
					if (container is XtraScrollableControl)
					{
						Control control = container as Control;
						if (control.Name != "scProjectNote") //Nie dotyczy Noty projektu
						{
							EnableOrDisableControls(flag, control);
						}
					}
				}
			}
		}


		/// <summary>
		/// Walks the children of s. Every BaseEdit whose name is not excluded is enabled or
		/// disabled, and every other non-excluded control is searched further down.
		/// </summary>
		private void EnableOrDisableControls(bool flag, Control s)
		{
			foreach (Control control in s.Controls)
			{
				// A child whose name is in this list, or that is an attachment formatting control,
				// keeps its state. Nothing inside it is visited either, so an excluded panel such
				// as pnlMetric also protects every editor it contains.
				if (control.Name != "LegalActFormatting_FontFamily" && 
					control.Name != "LegalActFormatting_FontSize" && 
					control.Name != "LegalActFormatting_Alignment" && 
					control.Name != "PageSetup_MarginBottom" &&
					control.Name != "PageSetup_MarginLeft" &&
					control.Name != "PageSetup_MarginTop" &&
					control.Name != "PageSetup_MarginRight" &&
					control.Name != "PageSetup_PaperSize" &&
					control.Name != "Footer_FontFamily" &&
					control.Name != "Footer_FontSize" &&
					control.Name != "pnlMetric" && 
					control.Name != "cbForceAlign" &&
					control.Name != "TableFontSize" &&
					control.Name != "TableFontFamily" && 
					control.Name != "EmptyDateAndNumberInProjectStatus" &&
					!(control is AttachmentElementFormattingControl)
					)
				{
					// An editor is switched directly and its own children are not visited. Only
					// non-editor containers such as panels or group boxes are searched further
					// down.
					if (control is BaseEdit)
					{
						(control as BaseEdit).Enabled = flag;
					}
					else
					{
						EnableOrDisableControls(flag, control);
					}
				}

			}
		
		}
	}
}
