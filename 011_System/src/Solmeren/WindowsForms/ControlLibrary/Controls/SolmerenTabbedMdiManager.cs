using System.ComponentModel;

namespace Solmeren.WindowsForms.ControlLibrary.Controls
{
    /// <summary>
    /// The tabbed MDI manager of the Solmeren programs (the viewer uses it; 046 also names it and sets
    /// PreventPageChanging, which the viewer does not use).
    /// </summary>
    public class SolmerenTabbedMdiManager : DevExpress.XtraTabbedMdi.XtraTabbedMdiManager
    {
        public SolmerenTabbedMdiManager(IContainer container)
            : base(container)
        {
        }
    }
}
