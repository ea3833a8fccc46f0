/*
 * Edits how one higher-order unit's number and title are formatted, using DevExpress editors in a
 * group box. A parent adds panels through GetControl, each tagged with an element name, and
 * GetFormatting later finds a panel by that name and calls Save. LoadData copies a format object
 * into the editors and fills missing option groups from the defaults. Save writes the editors back
 * into that same object. Enum settings travel as their description strings: the combo boxes list
 * descriptions, and Save maps the chosen text back to an enum value. Every editor change is passed
 * on to DoEditValueChanged.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using DevExpress.XtraEditors;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    /// <summary>
    /// Panel of a higher-order unit (część, księga, tytuł, dział, rozdział, oddział): how its
    /// number and its title are written.
    /// </summary>
    public class HigherOrderElementFormattingControl : ElementFormatingControlBase
    {
        private GroupControl grMain;
        private ComboBoxEdit Number_VisualType;
        private TextEdit Number_Prefix;
        private TextEdit Number_Postfix;
        private CheckEdit Number_IsBold;
        private CheckEdit Number_IsCaps;
        private ComboBoxEdit Number_LineSpacing;
        private ComboBoxEdit Title_Alignment;
        private CheckEdit Title_IsBold;
        private CheckEdit Title_IsCaps;
        private CheckEdit Title_IsInNewLine;
        private SpinEdit Title_SpaceBefore;
        private SpinEdit Title_SpaceAfter;
        private ComboBoxEdit Title_LineSpacing;

        public static HigherOrderElementFormattingControl GetControl(HigherOrderElementFormatting format, string elementName, Control parent)
        {
            // Panels are docked to the top of the parent so that panels added one after another
            // stack vertically, and the bottom padding of 10 keeps a gap between them.
            var c = new HigherOrderElementFormattingControl(format, elementName) { Padding = new Padding(0, 0, 0, 10) };
            parent.Controls.Add(c);
            c.Dock = DockStyle.Top;
            return c;
        }

        /// <summary>
        /// The first panel of the parent with a matching element name is saved; null when none
        /// matches.
        /// </summary>
        public static HigherOrderElementFormatting GetFormatting(string elementName, Control parent)
        {
            // Only direct children of the parent are scanned, so a panel nested inside another
            // container is not found. The returned object is the panel's own Format, changed in
            // place by Save.
            foreach (Control control in parent.Controls)
            {
                if (control is HigherOrderElementFormattingControl && (control as HigherOrderElementFormattingControl).ElementName == elementName)
                    return (control as HigherOrderElementFormattingControl).Save();
            }
            return null;
        }

        public HigherOrderElementFormatting Format { get; private set; }
        public string ElementName { get; private set; }

        public HigherOrderElementFormattingControl()
        {
            InitializeComponent();
            // The combo lists are filled with enum descriptions, the same strings that LoadData
            // puts into Text and Save parses back. The second constructor chains to this one, so
            // the lists exist before LoadData runs.
            Number_VisualType.Properties.Items.AddRange(typeof(NumberVisualType).GetDescriptions().ToArray());
            Number_LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray());
            Title_Alignment.Properties.Items.AddRange(typeof(TextAlignment).GetDescriptions().ToArray());
            Title_LineSpacing.Properties.Items.AddRange(typeof(LineSpacingValue).GetDescriptions().ToArray());
        }

        public HigherOrderElementFormattingControl(HigherOrderElementFormatting format, string elementName) : this()
        {
            LoadData(format, elementName);
        }

        /// <summary>
        /// A null format, or one without number or title options, is filled from
        /// HigherOrderElementFormatting.Default, and Save writes into that instance.
        /// </summary>
        public void LoadData(HigherOrderElementFormatting format, string elementName)
        {
            ElementName = elementName;
            Format = format ?? HigherOrderElementFormatting.Default;
            // Each missing option group is taken from Default on its own. For example, a format
            // that has only TitleOptions keeps its title settings and gets the default number
            // settings.
            if (Format.NumberOptions == null) Format.NumberOptions = HigherOrderElementFormatting.Default.NumberOptions;
            if (Format.TitleOptions == null) Format.TitleOptions = HigherOrderElementFormatting.Default.TitleOptions;

            // The element name is mapped to a RedactionalUnit. The unit's description becomes the
            // caption only when the unit's element name matches the given name exactly; otherwise
            // the caption is the name with its first letter upper-cased.
            RedactionalUnit unit = elementName.GetEnumByElementName<RedactionalUnit>();
            grMain.Text = unit.GetElementName() == elementName ? unit.GetDescription() : elementName.UppercaseFirst();

            Number_VisualType.Text = Format.NumberOptions.VisualType.GetDescription();
            Number_Prefix.Text = Format.NumberOptions.Prefix;
            Number_Postfix.Text = Format.NumberOptions.Postfix;
            Number_IsBold.Checked = Format.NumberOptions.IsBold;
            Number_IsCaps.Checked = Format.NumberOptions.IsCaps;
            Number_LineSpacing.Text = Format.NumberOptions.LineSpacing.GetDescription();

            Title_Alignment.Text = Format.TitleOptions.Alignment.GetDescription();
            Title_IsBold.Checked = Format.TitleOptions.IsBold;
            Title_IsCaps.Checked = Format.TitleOptions.IsCaps;
            Title_IsInNewLine.Checked = Format.TitleOptions.IsInNewLine;
            Title_SpaceBefore.Value = Format.TitleOptions.SpaceBefore.ToDecimal();
            Title_SpaceAfter.Value = Format.TitleOptions.SpaceAfter.ToDecimal();
            Title_LineSpacing.Text = Format.TitleOptions.LineSpacing.GetDescription();
        }

        /// <summary>
        /// Writes the editors into the loaded Format and returns that same instance.
        /// </summary>
        public HigherOrderElementFormatting Save()
        {
            // Each combo's text is turned back into an enum value through its description. Typing
            // is disabled in these combos, so the text normally comes from the listed
            // descriptions.
            Format.NumberOptions.VisualType = (NumberVisualType)typeof(NumberVisualType).GetEnumByDescriptionAttributeString(Number_VisualType.Text);
            Format.NumberOptions.Prefix = Number_Prefix.Text;
            Format.NumberOptions.Postfix = Number_Postfix.Text;
            Format.NumberOptions.IsBold = Number_IsBold.Checked;
            Format.NumberOptions.IsCaps = Number_IsCaps.Checked;
            Format.NumberOptions.LineSpacing = (LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(Number_LineSpacing.Text);

            Format.TitleOptions.Alignment = (TextAlignment)typeof(TextAlignment).GetEnumByDescriptionAttributeString(Title_Alignment.Text);
            Format.TitleOptions.IsBold = Title_IsBold.Checked;
            Format.TitleOptions.IsCaps = Title_IsCaps.Checked;
            Format.TitleOptions.IsInNewLine = Title_IsInNewLine.Checked;
            Format.TitleOptions.SpaceBefore = Title_SpaceBefore.Value.ToDouble();
            Format.TitleOptions.SpaceAfter = Title_SpaceAfter.Value.ToDouble();
            Format.TitleOptions.LineSpacing = (LineSpacingValue)typeof(LineSpacingValue).GetEnumByDescriptionAttributeString(Title_LineSpacing.Text);
            return Format;
        }

        /// <summary>
        /// AddEditor hooks this handler to every editor, so any change in the panel reaches
        /// DoEditValueChanged with the editor as sender.
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            DoEditValueChanged(sender, e);
        }

        private LabelControl AddLabel(string text, int x, int y)
        {
            // Labels are drawn 3 pixels below the y given, which lines their text up with an
            // editor placed at the same y.
            var label = new LabelControl { Text = text, Location = new System.Drawing.Point(x, y + 3), AutoSizeMode = LabelAutoSizeMode.Default };
            grMain.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Places, sizes and wires up the editor and adds it to the group box. Returning the editor
        /// lets InitializeComponent assign each field in one step.
        /// </summary>
        private T AddEditor<T>(T editor, int x, int y, int width) where T : BaseEdit
        {
            editor.Location = new System.Drawing.Point(x, y);
            editor.Width = width;
            editor.EditValueChanged += new EventHandler(OnEditValueChanged);
            grMain.Controls.Add(editor);
            return editor;
        }

        /// <summary>
        /// Check boxes are 200 wide, so a second box on the same row at x 230 starts 10 pixels
        /// after the first one ends (20 + 200 = 220).
        /// </summary>
        private CheckEdit AddCheck(string caption, int x, int y)
        {
            var check = new CheckEdit();
            check.Properties.Caption = caption;
            return AddEditor(check, x, y, 200);
        }

        /// <summary>
        /// Builds the layout in code. Rows are 26 pixels apart, with captions at x 20 and editors
        /// at x 180. The number section runs from y 52 to 156 and the title section from 212 to
        /// 342, each under a bold heading.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            grMain = new GroupControl { Dock = DockStyle.Fill, Name = "grMain", Text = "Jednostka" };
            grMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            grMain.AppearanceCaption.Options.UseFont = true;
            Controls.Add(grMain);

            AddLabel("Numer", 10, 28).Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            AddLabel("Rodzaj numeracji:", 20, 52);
            Number_VisualType = AddEditor(new ComboBoxEdit(), 180, 52, 160);
            Number_VisualType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            AddLabel("Przedrostek:", 20, 78);
            Number_Prefix = AddEditor(new TextEdit(), 180, 78, 160);
            AddLabel("Przyrostek:", 20, 104);
            Number_Postfix = AddEditor(new TextEdit(), 180, 104, 160);
            AddLabel("Interlinia:", 20, 130);
            Number_LineSpacing = AddEditor(new ComboBoxEdit(), 180, 130, 160);
            Number_LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            Number_IsBold = AddCheck("Pogrubienie", 20, 156);
            Number_IsCaps = AddCheck("Wielkie litery", 230, 156);

            AddLabel("Tytuł", 10, 188).Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            AddLabel("Wyrównanie:", 20, 212);
            Title_Alignment = AddEditor(new ComboBoxEdit(), 180, 212, 160);
            Title_Alignment.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            AddLabel("Odstęp przed:", 20, 238);
            Title_SpaceBefore = AddEditor(new SpinEdit(), 180, 238, 72);
            AddLabel("Odstęp po:", 20, 264);
            Title_SpaceAfter = AddEditor(new SpinEdit(), 180, 264, 72);
            AddLabel("Interlinia:", 20, 290);
            Title_LineSpacing = AddEditor(new ComboBoxEdit(), 180, 290, 160);
            Title_LineSpacing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            Title_IsBold = AddCheck("Pogrubienie", 20, 316);
            Title_IsCaps = AddCheck("Wielkie litery", 230, 316);
            Title_IsInNewLine = AddCheck("Tytuł w nowym wierszu", 20, 342);

            Name = "HigherOrderElementFormattingControl";
            Size = new System.Drawing.Size(529, 380);
            ResumeLayout(false);
        }
    }
}
