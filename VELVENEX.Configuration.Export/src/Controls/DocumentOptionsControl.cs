/*
 * A Windows Forms editor for document export formatting options, shown in a nav bar of groups with
 * a toolbar holding import, save, a custom button and a preset selector. The first call to
 * LoadData or LoadFromFile runs Initialize once. Initialize fills the combo boxes from enum
 * descriptions, writes the bundled preset files to a folder under local application data and lists
 * them in the selector. LoadData then stores the given DocumentOptionsData and calls loadData.
 * LoadFromFile loads a file into that same Options object, so LoadData must have supplied one
 * first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Solmeren.Zipx.Package.Properties.Formatting;
using CommonShared.Extensions;
using CommonShared.Enumerations;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Solmeren.CommonClasses;
using System.Xml.Linq;
using System.IO;
using System.Data;
using DevExpress.Utils;
using VELVENEX.Configuration.Export.Properties;
using DevExpress.XtraBars;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class DocumentOptionsControl : ElementFormatingControlBase
    {
        private FontEdit LegalActFormatting_FontFamily;
        private LabelControl labelControl5;
        private ComboBoxEdit LegalActFormatting_Alignment;
        private SpinEdit LegalActFormatting_FontSize;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl1;
        private ComboBoxEdit LegalActHeader_Type;
        private LabelControl labelControl2;
        private ComboBoxEdit LegalActHeader_Alignment;
        private LabelControl labelControl6;
        private ComboBoxEdit LegalActHeader_NumberEmptySpace;
        private SpinEdit LegalActHeader_NumberEmptySpaceCount;
        private LabelControl labelControl7;
        private LabelControl lblLegalActHeader_CityName;
        private TextEdit LegalActHeader_CityName;
        private CheckEdit LegalActHeader_ShowEmblem;
        private LabelControl labelControl9;
        private PanelControl pnlMetric;
        private GroupControl grLegalActTypeOptions;
        private PanelControl panelControl2;
        private CheckEdit LegalActTypeOptions_IsBold;
        private CheckEdit LegalActTypeOptions_IsCaps;
        private LabelControl labelControl11;
        private LabelControl labelControl10;
        private GroupControl grLegislativeBodyOptions;
        private CheckEdit LegislativeBodyOptions_Visible;
        private LabelControl labelControl14;
        private CheckEdit LegislativeBodyOptions_IsCaps;
        private CheckEdit LegislativeBodyOptions_IsBold;
        private LabelControl labelControl12;
        private LabelControl labelControl13;
        private GroupControl grNumberOptions;
        private CheckEdit NumberOptions_ShowAlways;
        private LabelControl labelControl15;
        private CheckEdit NumberOptions_IsCaps;
        private CheckEdit NumberOptions_IsBold;
        private LabelControl labelControl16;
        private LabelControl labelControl17;
        private GroupControl grDateOptions;
        private CheckEdit DateOptions_ShowAlways;
        private LabelControl labelControl18;
        private CheckEdit DateOptions_IsCaps;
        private CheckEdit DateOptions_IsBold;
        private LabelControl labelControl19;
        private LabelControl labelControl20;
        private LabelControl labelControl25;
        private SpinEdit DateOptions_SpaceAfter;
        private LabelControl labelControl24;
        private SpinEdit DateOptions_SpaceBefore;
        private LabelControl labelControl23;
        private LabelControl labelControl21;
        /// <summary>
        /// The constructor that takes options opens this nav bar on the grLegalActFormatting group.
        /// </summary>
        private NavBarControl navBar;
        private NavBarGroup grLegalActFormatting;
        private NavBarGroup grLegalActHeader;
        private NavBarGroupControlContainer grLegalActFormattingContainer;
        private NavBarGroupControlContainer grLegalActHeaderContainer;
        private NavBarGroupControlContainer grProjectNoteOptionsContainer;
        private NavBarGroup grProjectNoteOptions;
        private TextEdit ProjectNote_HeaderText;
        private LabelControl labelControl26;
        private TextEdit ProjectNote_DetailedText;
        private LabelControl labelControl27;
        private CheckEdit ProjectNote_Visible;
        private LabelControl labelControl29;
        private CheckEdit ProjectNote_HeaderVisible;
        private LabelControl labelControl28;
        private LabelControl labelControl30;
        private FontEdit ProjectNote_FontFamily;
        private LabelControl labelControl31;
        private LabelControl labelControl32;
        private SpinEdit ProjectNote_FontSize;
        private CheckEdit ProjectNote_HeaderIsUnderline;
        private CheckEdit ProjectNote_HeaderIsItalics;
        private CheckEdit ProjectNote_HeaderIsBold;
        private LabelControl labelControl33;
        private ComboBoxEdit ProjectNote_Alignment;
        private LabelControl labelControl34;
        private SpinEdit ProjectNote_RightIndent;
        private LabelControl labelControl35;
        private SpinEdit ProjectNote_LeftIndent;
        private LabelControl labelControl36;
        private XtraScrollableControl xtraScrollableControl1;
        private LabelControl labelControl37;
        private SpinEdit PageSetup_ColumnsSpacing;
        private LabelControl labelControl38;
        private RadioGroup PageSetup_Columns;
        private ComboBoxEdit PageSetup_Orientation;
        private LabelControl lblPageSetup_Orientation;
        private RadioGroup PageSetup_PaperSize;
        private LabelControl labelControl39;
        private LabelControl labelControl40;
        private LabelControl labelControl41;
        private SpinEdit PageSetup_MarginLeft;
        private LabelControl labelControl42;
        private SpinEdit PageSetup_MarginRight;
        private LabelControl labelControl43;
        private SpinEdit PageSetup_MarginTop;
        private LabelControl labelControl44;
        private SpinEdit PageSetup_MarginBottom;
        private GroupControl grTitleOptions;
        private CheckEdit Title_IsCaps;
        private CheckEdit Title_IsBold;
        private LabelControl labelControl45;
        private LabelControl labelControl46;
        private LabelControl labelControl47;
        private ComboBoxEdit Title_Alignment;
        private LabelControl labelControl48;
        private LabelControl labelControl49;
        private FontEdit Footer_FontFamily;
        private LabelControl labelControl50;
        private LabelControl labelControl51;
        private SpinEdit Footer_FontSize;
        private XtraScrollableControl xtraScrollableControl2;
        private XtraScrollableControl scProjectNote;
        private CheckEdit Footer_PageNumberVisible;
        private CheckEdit Footer_StatusVisible;
        private CheckEdit Footer_IdVisible;
        private CheckEdit Footer_Visible;
        private NavBarGroup grHigherOrderElements;
        private NavBarGroupControlContainer navBarGroupControlContainer1;
        private XtraScrollableControl scHigherOrderElements;
        private NavBarGroup grRedactionElementsFormatting;
        private NavBarGroupControlContainer navBarGroupControlContainer2;
        /// <summary>
        /// After each load, LoadData gives every RedactionElementFormattingControl in this
        /// container a fixed height of 420 with its own scrolling.
        /// </summary>
        private XtraScrollableControl scRedactionElementsFormatting;
        private NavBarGroup grElements;
        private NavBarGroupControlContainer navBarGroupControlContainer3;
        private XtraScrollableControl scElements;
        private NavBarGroup grOtherElements;
        private NavBarGroupControlContainer navBarGroupControlContainer4;
        private XtraScrollableControl scOtherElements;
        private PanelControl panelControl4;
        /// <summary>
        /// Toolbar items are shown or hidden by ShowToolbar and CustomButtonVisible, which set
        /// BarItemVisibility rather than removing items.
        /// </summary>
        private BarManager barManager;
        private Bar bar2;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem btnImport;
        private BarButtonItem btnSave;
        private RadioGroup NumberOptions_NumberPosition;
        private BarButtonItem btnCustomButton;
        private LabelControl labelControl55;
        private SpinEdit Title_SpaceBefore;
        private LabelControl labelControl56;
        private ComboBoxEdit Title_LineSpacing;
        private SpinEdit Title_SpaceAfter;
        private LabelControl labelControl57;
        private LabelControl labelControl58;
        private NavBarGroup grAmendments;
        private NavBarGroupControlContainer navBarGroupControlContainer5;
        private XtraScrollableControl scAmendments;
        private CheckEdit UseWord2007ToCreatePdfFile;
        private LabelControl labelControl59;
        private SpinEdit Footer_PageStartingNumber;
        private CheckEdit Footer_ShowPageTotal;
        /// <summary>
        /// The preset selector; loadSettingList binds its repository lookup to a table of preset
        /// names and paths, and hides this item when that fails.
        /// </summary>
        private BarEditItem settingsList;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit settingsListCombo;
        private CheckEdit AutoScaleImages;
        private LabelControl labelControl61;
        private LabelControl labelControl65;
        private LabelControl labelControl64;
        private LabelControl labelControl63;
        private LabelControl labelControl62;
        private CheckEdit NlAsNewParagraph;
        private CheckEdit DateOptions_YearShortcut;
        private CheckEdit EmptyDateAndNumberInProjectStatus;
        private PanelControl panelControl3;
        private PanelControl panelControl1;
        private PanelControl panelControl5;
        private LabelControl labelControl22;
        private PanelControl panelControl7;
        private PanelControl panelControl6;
        private CheckEdit LegislativeBodyOptions_AdditionalBreakLine;
        private GroupControl grStampSettings;
        private MemoEdit StampSettings_Text;
        private CheckEdit StampSettings_ShowEmblem;
        private CheckEdit StampSettings_Visible;
        private LabelControl labelControl73;
        private LabelControl labelControl74;
        private LabelControl labelControl72;
        private SpinEdit StampSettings_FontSize;
        private FontEdit StampSettings_FontFamily;
        private LabelControl labelControl68;
        private SpinEdit StampSettings_SpaceBefore;
        private LabelControl labelControl69;
        private ComboBoxEdit StampSettings_LineSpacing;
        private SpinEdit StampSettings_SpaceAfter;
        private LabelControl labelControl70;
        private LabelControl labelControl71;
        private LabelControl labelControl75;
        private CheckEdit DateOptions_WithoutYearWhenDateIsEmpty;
        private CheckEdit NumberOptions_DontShowPrefix;
        private LabelControl labelControl8;
        private CheckEdit Footer_DifferentOddAndEvenPages;
        private CheckEdit Footer_ShowLine;
        private ImageCollection imageCollection;
        private ComboBoxEdit LegalActHeader_DateEmptySpace;
        private SpinEdit LegalActHeader_DateEmptySpaceCount;
        private LabelControl labelControl79;
        private LabelControl labelControl80;
        private FontEdit LegislativeBodyFontFamily;
        private LabelControl labelControl82;
        private SpinEdit LegislativeBodyFontSize;
        private FontEdit LegalActTypeFontFamily;
        private LabelControl labelControl81;
        private SpinEdit LegalActTypeFontSize;
        private LabelControl labelControl87;
        private LabelControl labelControl88;
        private LabelControl labelControl85;
        private FontEdit LegalActTitleFontFamily;
        private LabelControl labelControl86;
        private SpinEdit LegalActTitleFontSize;
        private LabelControl labelControl89;
        private LabelControl labelControl90;
        private LabelControl labelControl84;
        private FontEdit LegalActDateFontFamily;
        private LabelControl labelControl83;
        private SpinEdit LegalActDateFontSize;
        private LabelControl labelControl91;
        private LabelControl labelControl92;
        private LabelControl labelControl66;
        private FontEdit LegalActNumberFontFamily;
        private LabelControl labelControl67;
        private SpinEdit LegalActNumberFontSize;
        private LabelControl labelControl93;
        private LabelControl labelControl94;
        private LabelControl labelControl76;
        private LabelControl labelControl96;
        private LabelControl labelControl97;
        private LabelControl labelControl95;
        private CheckEdit Footer_RestartPageNumberingForAttachments;
        private CheckEdit Footer_ShowPageTotalText;
        private TableLayoutPanel tableLayoutPanel1;
        private CheckEdit ShowCommentsInPDF;

        /// <summary>
        /// Backing value for the Enabled property; it starts true, and the HeaderType setter does
        /// nothing while it is false.
        /// </summary>
        private bool m_Enabled = true;

        /// <summary>
        /// Enabled is declared with new, so it hides Control.Enabled instead of overriding it; code
        /// that holds this control through a Control or base-class reference reaches the base
        /// property, not this one.
        /// </summary>
        [System.ComponentModel.Description("Enable or disable controls.")]
        [System.ComponentModel.Category("Layout")]
        [System.ComponentModel.DefaultValue(true)]
        public new bool Enabled
        {
            get { return m_Enabled; }
            set
            {
                // The value is passed straight through; m_Enabled changes only after
                // EnableOrDisableControls and Invalidate have run.
                if (value == false)
                {
                    EnableOrDisableControls(false);
                }
                else
                {
                    EnableOrDisableControls(true);    
                }
                 
                Invalidate();
                m_Enabled = value;
            }
        }

        [System.ComponentModel.Description("Show or hide standard buttons on toolbar panel.")]
        [System.ComponentModel.Category("Layout")]
        public bool ShowToolbar
        {
            // The getter reports the bar itself, so it returns true when the custom button alone
            // keeps the bar shown, even after ShowToolbar was set to false.
            get { return bar2.Visible; }
            set
            {
                // Only the import and save items follow the value; the custom button keeps its own
                // visibility.
                btnImport.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                btnSave.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;

                // CustomButtonVisible is read only at this moment and its own setter never touches
                // bar2, so set it before ShowToolbar; for example ShowToolbar = false with the
                // custom button already visible leaves the bar showing just that button.
                bar2.Visible = value || CustomButtonVisible;

                this.Invalidate();
            }
        }

        [System.ComponentModel.Description("Show or hide Custom button.")]
        [System.ComponentModel.Category("Behavior")]
        public bool CustomButtonVisible
        {
            // Only BarItemVisibility.Always counts as visible.
            get { return btnCustomButton.Visibility == BarItemVisibility.Always; }
            set
            {
                btnCustomButton.Visibility = value ? BarItemVisibility.Always : BarItemVisibility.Never;
                this.Invalidate();
            }
        }

        [System.ComponentModel.Description("Set or get Custom button text.")]
        [System.ComponentModel.Category("Behavior")]
        public string CustomButtonText
        {
            get { return btnCustomButton.Caption; }
            set
            {
                // The value has the form "caption|tooltip": "Send|Sends the document" sets the
                // caption "Send" and a tooltip titled "Send" with "Sends the document" under a
                // separator. Parts after the second are ignored, and the getter returns only the
                // caption.
                var parts = value.Split('|');
                if (parts.Length > 0)
                {
                    btnCustomButton.Caption = parts[0];
                }

                if(parts.Length > 1)
                {
                    // A new SuperToolTip replaces any earlier one; a value without "|" leaves the
                    // previous tooltip in place.
                    btnCustomButton.SuperTip = new SuperToolTip();
                    btnCustomButton.SuperTip.Items.AddTitle(parts[0]);
                    btnCustomButton.SuperTip.Items.AddSeparator();
                    btnCustomButton.SuperTip.Items.Add(parts[1]);
                }
                
                this.Invalidate();
            }
        }

        public event EventHandler<ItemClickEventArgs> CustomButtonClick;

        /// <summary>
        /// True only while LoadData runs and reset in its finally block; LoadFromFile does not set
        /// it.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsBusy { get; private set; }

        /// <summary>
        /// Assigned only by LoadData; LoadFromFile(string) loads into this same instance, so it
        /// needs LoadData to have run with a non-null object.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public DocumentOptionsData Options { get; private set; }

        /// <summary>
        /// Chooses the "Legislator" or "VELVENEX" folder under local application data.
        /// loadSettingList reads it once, during Initialize, so a later change does not refresh the
        /// preset list, while LoadFromFile() reads it on every call.
        /// </summary>
        public bool IsLegislatorClient { get; set; }

        /// <summary>
        /// Set only when the open dialog returns OK for a file that exists.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string UserDefinedName { get; private set; }

        [System.ComponentModel.Description("Set or get legal act header type.")]
        [System.ComponentModel.Category("Behavior")]
        public LegalActHeaderType HeaderType
        {
            get
            {
                // Any exception, for instance from a null Options or LegalActHeader, yields
                // LegalActHeaderType.None.
                try
                {
                    return this.Options.LegalActHeader.Type;
                }
                catch
                {
                    return LegalActHeaderType.None;
                }
            }
            set
            {
                try
                {
                    // While the control is disabled the new value is ignored entirely. The text is
                    // the enum description, the same form Initialize added as combo items, so it
                    // matches one of them.
                    if (m_Enabled)
                    {
                        this.LegalActHeader_Type.Text = value.GetDescription();
                        // Before LoadData, Options is null and only the editor text changes; any
                        // exception in this setter is swallowed.
                        if (Options.IsNotNull())
                        {
                            this.Options.LegalActHeader.Type = value;
                        }
                        this.Invalidate();    
                    }
                }
                catch
                {
                }
            }
        }

        [System.ComponentModel.Description("Set or get project note visibility.")]
        [System.ComponentModel.Category("Behavior")]
        public bool ProjectNoteVisibility
        {
            get
            {
                // When the options cannot be read, the control reports the project note as
                // visible.
                try
                {
                    return Options.ProjectNote.Visible;
                }
                catch
                {
                    return true;
                }
            }
            set
            {
                try
                {
                    // Unlike HeaderType, this setter applies even when Enabled is false.
                    ProjectNote_Visible.Checked = value;
                    if(Options.IsNotNull())
                    {
                        Options.ProjectNote.Visible = value;    
                    }
                    this.Invalidate();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Set only after a load finishes without an exception; it is never set back to false.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsLoaded { get; private set; }

        /// <summary>
        /// Guards Initialize so it runs once, before the first load.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsInitialized { get; private set; }

        public DocumentOptionsControl()
        {
            // Both flags stay false until the first LoadData or LoadFromFile call.
            InitializeComponent();

            IsLoaded = false;
            IsInitialized = false;
        }

        protected void Initialize()
        {
            // AddRange appends to the item lists, so running this again would duplicate every
            // entry; the IsInitialized check prevents that.
            PageSetup_Orientation.Properties.Items.AddRange(typeof(PageOrientationOptions).GetDescriptions().ToArray());
            LegalActHeader_Type.Properties.Items.AddRange(typeof(LegalActHeaderType).GetDescriptions().ToArray());
            ProjectNote_Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray());
            LegalActHeader_Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray());
            Title_Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray());
            LegalActHeader_NumberEmptySpace.Properties.Items.AddRange(typeof(EmptySpaceType).GetDescriptions().ToArray());
            LegalActHeader_DateEmptySpace.Properties.Items.AddRange(typeof(EmptySpaceType).GetDescriptions().ToArray());
            Title_LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray());
            StampSettings_LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray());


            // Because loadSettingList swallows its own errors, IsInitialized becomes true even
            // when the preset list could not be built.
            loadSettingList();

            IsInitialized = true;
        }

        private void loadSettingList()
        {
            try
            {
                // The folder is local application data plus the client name, for example a
                // "VELVENEX" folder with a DefaultFormatting subfolder.
                var clientName = IsLegislatorClient ? "Legislator" : "VELVENEX";
                var localAppData = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

                var templateDir = Path.Combine(localAppData, clientName);
                var defaultFormattingDir = Path.Combine(templateDir, "DefaultFormatting");

                // Directory.CreateDirectory also creates the client folder when it is missing.
                if (!Directory.Exists(defaultFormattingDir))
                    Directory.CreateDirectory(defaultFormattingDir);

                // Every initialization writes the bundled presets again and overwrites any file
                // with the same name, so edits to these copies do not survive the next
                // initialization; other .lapc files in the folder are left as they are.
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "2_1_kolumna_techniki_prawodowacze.lapc"), Resources._2_1_kolumna_techniki_prawodowacze);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "3_1_kolumna_par_i_art_wysrodkowane.lapc"), Resources._3_1_kolumna_par_i_art_wysrodkowane);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "4_2_kolumny_techniki_prawodowacze.lapc"), Resources._4_2_kolumny_techniki_prawodowacze);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "5_1_kolumny_techniki_prawodowacze.lapc"), Resources._5_1_kolumny_techniki_prawodowacze);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "6_1_kolumna_par_i_art_wysrodkowane_numer_data_nie_pokazywane.lapc"), Resources._6_1_kolumna_par_i_art_wysrodkowane_numer_data_nie_pokazywane);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "7_2_kolumny_techniki_prawodowacze_numer_data_nie_pokazywane.lapc"), Resources._7_2_kolumny_techniki_prawodowacze_numer_data_nie_pokazywane);
                File.WriteAllBytes(Path.Combine(defaultFormattingDir, "8_1_dostepnosc_kolumna_techniki_prawodowacze.lapc"), Resources._8_1_dostepnosc_kolumna_techniki_prawodowacze);


                DataTable dt = new DataTable();

                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("Path", typeof(string));
                // The list holds every .lapc file in the folder, bundled or added by the user, in
                // the order the file system returns them.
                var files = Directory.GetFiles(defaultFormattingDir, "*.lapc");
                foreach (var file in files)
                {
                    // Each file must parse as XML with a Name attribute on its root. A file that
                    // fails to parse or has no such attribute throws and ends the loop, and the
                    // catch then hides the selector.
                    var xmlfile = XElement.Load(file);
                    dt.Rows.Add(xmlfile.Attribute("Name").Value, file);
                }
                // Rows show the Name and use the full file path as the value.
                settingsListCombo.DataSource = dt;
                settingsListCombo.DisplayMember = "Name";
                settingsListCombo.ValueMember = "Path";
            }
            catch
            {
                // Any file or XML failure hides the preset selector instead of raising; rows added
                // before the failure are never bound.
                settingsList.Visibility = BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// LoadData runs inside the constructor, before a caller can set IsLegislatorClient. Unless
        /// InitializeComponent sets it, this path lists presets from the "VELVENEX" folder.
        /// </summary>
        public DocumentOptionsControl(DocumentOptionsData options) : this()
        {
            // LoadData runs Initialize first, so this constructor leaves the control fully set up.
            LoadData(options);
            navBar.ActiveGroup = grLegalActFormatting;
        }

        public void LoadData(DocumentOptionsData options)
        {
            try
            {
                // IsBusy, the suspended layout and the wait cursor are all restored in the finally
                // block, even when loading throws.
                IsBusy = true;
                SuspendLayout();
                Cursor.Current = Cursors.WaitCursor;

                if (IsInitialized == false)
                {
                    Initialize();
                }

                // The reference is replaced rather than copied, and loadData fills the editors
                // from the new object.
                Options = options;
                loadData();

                // Only RedactionElementFormattingControl children are resized; other child types
                // keep their size.
                foreach (var item in scRedactionElementsFormatting.Controls)
                {
                    if (item is RedactionElementFormattingControl)
                    {
                        var control = item as RedactionElementFormattingControl;
                        control.AutoScroll = true;
                        control.Height = 420;
                    }
                }

                // Reached only without an exception; any error passes to the caller after the
                // finally block has run.
                IsLoaded = true;
            }
            finally
            {
                ResumeLayout();
                IsBusy = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike LoadData, this overload neither sets IsBusy nor suspends layout, and it calls
        /// Options.Load on the existing object, so callers holding Options see the loaded values.
        /// </summary>
        public void LoadFromFile(string filename)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (IsInitialized == false)
                {
                    Initialize();
                }

                Options.Load(filename);
                loadData();

                IsLoaded = true;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public void LoadFromFile()
        {
            // The dialog is disposed when the using block ends, whatever the result.
            using (var dialogControl = new DocumentOptionsOpenDialogControl())
            {
                var clientName = IsLegislatorClient ? "Legislator" : "VELVENEX";

                // The dialog starts in the client folder, the parent of the DefaultFormatting
                // folder that holds the bundled presets.
                dialogControl.MSDialog.InitialDirectory = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), clientName);

                if (dialogControl.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog or a missing file leaves both Options and UserDefinedName
                    // unchanged.
                    if (File.Exists(dialogControl.FileName))
                    {
                        // UserDefinedName is set before loading, so it keeps the new name even if
                        // LoadFromFile then throws.
                        UserDefinedName = dialogControl.UserDefinedName;
                        LoadFromFile(dialogControl.FileName);
                    }
                }
            }
        }
    }
}
