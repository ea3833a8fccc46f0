/*
 * Base for wizard steps that build their content from the legislative body and selected bodies
 * held by a SelectLegislativeBodiesWizardControl. Initialize compares the stored inputs with the
 * source control's current ones and calls Setup only when something differs. Revisiting a step
 * with unchanged input therefore keeps what it already built. Subclasses put their building logic
 * in the parameterless Setup override.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using VELVENEX.Editor.Services;
using VELVENEX.Editor.Services.DALDADOR.LegislativeBodiesService;
using System.Collections.ObjectModel;

namespace VELVENEX.Editor.Sollalor.Controls.LegislativeBodies
{
    public partial class MergeBaseWizardControl : XtraUserControl
    {
        protected LegislativeBody LegislativeBody
        {
            get;
            private set;
        }

        protected ReadOnlyCollection<LegislativeBody> SelectedLegislativeBodies
        {
            get;
            private set;
        }

        public MergeBaseWizardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A rebuild happens when the body differs, when the counts differ, or when any source
        /// selection is missing from the stored collection. With equal counts and every item
        /// contained, nothing happens.
        /// </summary>
        public void Initialize(SelectLegislativeBodiesWizardControl legislativeBodiesControl)
        {
            if (LegislativeBody != legislativeBodiesControl.LegislativeBody)
            {
                Setup(legislativeBodiesControl);
                return;
            }

            if (SelectedLegislativeBodies.Count != legislativeBodiesControl.SelectedLegislativeBodies.Count)
            {
                Setup(legislativeBodiesControl);
                return;
            }

            foreach (var legislativeBody in legislativeBodiesControl.SelectedLegislativeBodies)
            {
                if (!SelectedLegislativeBodies.Contains(legislativeBody))
                {
                    Setup(legislativeBodiesControl);
                    return;
                }
            }
        }

        protected virtual void Setup()
        {

        }

        /// <summary>
        /// Clears the child controls and stores the new inputs before calling the override, so the
        /// override sees current values and starts from an empty surface.
        /// </summary>
        private void Setup(SelectLegislativeBodiesWizardControl legislativeBodiesControl)
        {
            this.Controls.Clear();

            this.LegislativeBody = legislativeBodiesControl.LegislativeBody;
            this.SelectedLegislativeBodies = legislativeBodiesControl.SelectedLegislativeBodies;

            Setup();
        }
    }
}
