/*
 * Pairs a radio button, docked left, with a terms control for one legislative body that fills the
 * rest of the panel. Selecting the button raises CheckChanged carrying that body.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VELVENEX.Editor.Services.DALDADOR.Services.LegalActsService;
using Solmeren.CommonClasses;

namespace VELVENEX.Editor.Sollalor.Controls.SettingsControls
{
    public partial class TermRadioButtonControl : UserControl
    {
        SollalorTermsControl termControl;
        public bool Checked
        {
            get { return radButton.Checked; }
            set { radButton.Checked = value; }
        }
        /// <summary>
        /// Delegates to the terms control, which Initialize creates during construction.
        /// </summary>
        public bool HasTerms { get { return termControl.HasTerms; } }
        public LegislativeBody LegislativeBody { get; private set; }

        public event EventHandler<EventArgs<LegislativeBody>> CheckChanged;

        public TermRadioButtonControl(LegislativeBody lb)
        {
            InitializeComponent();
            Initialize(lb);
            // Set after Initialize, so Initialize must use its argument rather than this property.
            LegislativeBody = lb;
        }

        private  void Initialize(LegislativeBody lb)
        {
            this.termControl = new SollalorTermsControl(lb, true);
            this.termControl.Dock = DockStyle.Fill;
            this.pnlContent.Controls.Add(termControl);
        }

        private void radButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both checking and unchecking, so handlers should read
            // Checked.
            if (CheckChanged != null)
                CheckChanged(this, new EventArgs<LegislativeBody>(this.LegislativeBody));
        }

        private void radButton_Enter(object sender, EventArgs e)
        {
            // Focusing the button, by click or Tab, selects this option.
            radButton.Checked = true;            
        }
    }
}
