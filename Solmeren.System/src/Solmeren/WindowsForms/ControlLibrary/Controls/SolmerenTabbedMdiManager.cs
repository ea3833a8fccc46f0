using System.ComponentModel;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    /// <summary>
    /// The tabbed MDI manager of the Solmeren programs (the viewer and the main program).
    /// </summary>
    public class SolmerenTabbedMdiManager : DevExpress.XtraTabbedMdi.XtraTabbedMdiManager
    {
        public SolmerenTabbedMdiManager(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Set by the main window while a page must not be switched.
        /// </summary>
        public bool PreventPageChanging { get; set; }
    }
}
