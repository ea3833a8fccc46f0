/*
 * A WinForms user control that edits one HistoricalElementFormatting object: add, change and
 * delete colours, a switch that turns colouring off, and the footer font family, size and italic
 * flag. LoadData copies the object's values into the editors, and Save writes the editor values
 * back into that same object and returns it. GetControl docks a new instance inside a parent, and
 * GetFormatting later finds it there by element name and calls Save. Every editor change is passed
 * on to the base class through DoEditValueChanged.
 */
using System;
using System.Windows.Forms;

using Solmeren.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Solmeren.Zipx.Package.Properties.Formatting;

namespace VELVENEX.Configuration.Export.Controls
{
    public partial class HistoricalElementFormattingControl : ElementFormatingControlBase
    {
        #region Public Static Methods

        public static HistoricalElementFormattingControl GetControl( HistoricalElementFormatting format, string elementName, Control parent )
        {
            // The 10-pixel bottom padding leaves a gap between controls stacked with DockStyle.Top
            // in the same parent.
            var c = new HistoricalElementFormattingControl( format, elementName ) { Padding = new Padding( 0, 0, 0, 10 ) };
            parent.Controls.Add( c );
            c.Dock = DockStyle.Top;

            return c;
        }


        public static HistoricalElementFormatting GetFormatting( string elementName, Control parent )
        {
            // Only the parent's direct children are searched. The first control whose ElementName
            // matches wins, and null comes back when none matches.
            foreach( Control ctrl in parent.Controls )
            {
                if( ctrl is HistoricalElementFormattingControl && (ctrl as HistoricalElementFormattingControl).ElementName == elementName )
                {
                    return (ctrl as HistoricalElementFormattingControl).Save();
                }
            }
            return null;
        }

        #endregion

        #region Public Properties

        public HistoricalElementFormatting Format { get; private set; }

        public string ElementName { get; private set; }

        #endregion

        #region Public Constructors

        public HistoricalElementFormattingControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Format is assigned only through LoadData. A control built with the parameterless
        /// constructor must have LoadData called before Save or LoadData() can read Format.
        /// </summary>
        public HistoricalElementFormattingControl( HistoricalElementFormatting format, string elementName )
            : this() 
        {
            LoadData( format, elementName );
        }

        #endregion

        #region Public Methods

        public void LoadData( HistoricalElementFormatting format, string elementName )
        {
            Format = format;
            ElementName = elementName;
            LoadData();
        }

        #endregion

        #region Private Methods

        private void LoadData()
        {
            AddColor.Color = Format.AddColor;
            ChangeColor.Color = Format.ChangeColor;
            DeleteColor.Color = Format.DeleteColor;

            HistoricalFooterFontFamily.Text = Format.HistoricalFooterFontFamily;
            HistoricalFooterFontSize.Value = Format.HistoricalFooterFontSize;
            IsItalic.Checked = Format.IsItalic;
            // Setting Checked here raises CheckedChanged when the value changes, so the colour
            // editors' enabled state follows the loaded setting.
            DisableColors.Checked = Format.DisableColors;
        }

        /// <summary>
        /// This changes the object passed in at load time rather than a copy, so the caller's
        /// instance holds the edited values.
        /// </summary>
        public HistoricalElementFormatting Save()
        {
            Format.AddColor = AddColor.Color;
            Format.ChangeColor = ChangeColor.Color;
            Format.DeleteColor = DeleteColor.Color;

            Format.HistoricalFooterFontFamily = HistoricalFooterFontFamily.Text;
            Format.HistoricalFooterFontSize = HistoricalFooterFontSize.Value.ToInt();
            Format.IsItalic = IsItalic.Checked;
            Format.DisableColors = DisableColors.Checked;

            return Format;
        }

        #endregion

        #region Private Event Handlers

        private void JaltavelFormatting_CheckedChanged( object sender, EventArgs e )
        {
            AddColor.Enabled = !DisableColors.Checked;
            ChangeColor.Enabled = !DisableColors.Checked;
            DeleteColor.Enabled = !DisableColors.Checked;
        }

        internal void SetLegislatorOptions()
        {
            // The footer section begins at y=149, so a height of 148 hides it and leaves only the
            // colour settings visible.
            Height = 148;
            grMain.Text = "Ustawienia tekstu porównawczego";
        }
        #endregion

        private void OnEditValueChanged( object sender, EventArgs e )
        {
            DoEditValueChanged( sender, e );
        }
    }
}
