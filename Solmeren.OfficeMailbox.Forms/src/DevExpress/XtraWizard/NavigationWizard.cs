/*
 * Adds a left-hand navigation panel to a DevExpress wizard, but only when the style is Aero. The
 * constructor creates a child Panel for Aero, and CreateViewInfo then supplies a view info whose
 * model shrinks the page content area by the panel's width. On each page layout, the view info
 * places the panel in the freed strip at x = 0. The width and colour properties pass through to
 * the panel and fall back to defaults when no panel exists.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors.Drawing;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms.Design;
using DevExpress.XtraWizard;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Represents a NavigationWizard - a variation of the WizardControl with an additional Navigation panel in its root.
    /// </summary>
    public sealed class NavigationWizard : WizardControl
    {
        /// <summary>
        /// Minimum panel width, also returned when there is no panel. The setter clamps to it: 150
        /// becomes 187, while 250 stays 250.
        /// </summary>
        public const int DEFAULT_NAVIGATION_PANEL_WIDTH = 187;
        private Panel _navigationPanel;

        /// <summary>
        /// Provides access to the navigation panel of the current control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public Panel NavigationPanel
        {
            get
            {
                return _navigationPanel;
            }
            private set
            {
                _navigationPanel = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the the navigation panel.
        /// </summary>
        [Category("Appearance"),
        Description("Pozwala ustawić szerokość panela nawigacyjnego.")]
        public int NavigationPanelWidth
        {
            // Without a panel (non-Aero style) the getter reports the default and the setter
            // silently ignores the value.
            get
            {
                if(NavigationPanel != null)
                    return NavigationPanel.Width;
                return DEFAULT_NAVIGATION_PANEL_WIDTH;
            }
            set
            {
                if(NavigationPanel != null)
                    if(value > DEFAULT_NAVIGATION_PANEL_WIDTH)
                        NavigationPanel.Width = value;
                    else
                        NavigationPanel.Width = DEFAULT_NAVIGATION_PANEL_WIDTH;
            }
        }

        [Category("Appearance"),
        Description("Pozwala ustawić kolor panela nawigacyjnego.")]
        public Color NavigationPanelBackColor
        {
            // Reports White and ignores assignments when no panel was created.
            get
            {
                if(NavigationPanel != null)
                    return NavigationPanel.BackColor;
                return Color.White;
            }
            set
            {
                if(NavigationPanel != null)
                    NavigationPanel.BackColor = value;
            }
        }

        public NavigationWizard() : this(WizardStyle.WizardAero) { }
        public NavigationWizard(WizardStyle style)
        {
            // The style is assigned before the check so that only Aero wizards get a panel, which
            // the Aero view info and model later read.
            WizardStyle = style;
            if (WizardStyle == WizardStyle.WizardAero)
            {
                createNavigationPanel();
            }
        }

        /// <summary>
        /// Picks the view info from the style current at the time of the call. Only Aero gets the
        /// navigation-aware layout.
        /// </summary>
        protected override WizardViewInfo CreateViewInfo()
        {
            if (WizardStyle == WizardStyle.WizardAero)
                return new NavigationWizardViewInfo(this);
            else
                return base.CreateViewInfo();
        }

        public void SetNavigationPanelImage(Image image)
        {
            if (NavigationPanel != null)
            {
                NavigationPanel.BackgroundImage = image;
                // Processes pending window messages so the new background can paint before this
                // method returns.
                System.Windows.Forms.Application.DoEvents();
            }
        }
        private void createNavigationPanel()
        {
            if (NavigationPanel == null)
            {
                NavigationPanel = new Panel();
                // Setting Parent adds the panel to this wizard's Controls, so it is laid out and
                // drawn with it.
                NavigationPanel.Parent = this;
            }
        }
    }
    [Designer(typeof(ParentControlDesigner))]
    public sealed class NavigationWizardViewInfo : WizardViewInfo
    {
        public NavigationWizardViewInfo(WizardControl control) : base(control) { }
        protected override void UpdatePagesBounds()
        {
            base.UpdatePagesBounds();
            // These content bounds come from NavigationWizardAeroModel and are already shifted
            // right by the panel width. The panel takes the strip to their left, with the same top
            // and height.
            var bounds = Model.GetContentBounds();
            ((NavigationWizard) WizardControl).NavigationPanel.SetBounds(0, bounds.Y, ((NavigationWizard) WizardControl).NavigationPanel.Width, bounds.Height);
        }
        protected override WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            if(style == WizardStyle.WizardAero)
                return new NavigationWizardAeroModel(this);
            return base.CreateWizardModelCore(style);
        }
    }
    /// <summary>
    /// Represents the Model class that provides information about elements' bounds for the NavigationWizard control with the Aero style.
    /// </summary>
    public class NavigationWizardAeroModel : WizardViewInfo.WizardAeroModel
    {
        public NavigationWizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo) { }
        public override Rectangle GetContentBounds()
        {
            var bounds = base.GetContentBounds();
            var width = ((NavigationWizard)Wizard).NavigationPanel.Width;
            // Example: base content (10, 50, 600, 400) with a 187-wide panel becomes (197, 50,
            // 413, 400).
            return new Rectangle(bounds.X + width, bounds.Y, bounds.Width - width, bounds.Height);
        }
    }
}
