using Solmeren.CommonClasses;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the program's documentation as AssemblyInformations.ShowApplicationDocumentation finds
    /// it beside the program; nothing is shown when it is not installed.
    /// </summary>
    public class ShowHelpFormController : IShowHelpFormController
    {
        public void ShowHelpForm()
        {
            new AssemblyInformation().ShowApplicationDocumentation();
        }
    }
}
