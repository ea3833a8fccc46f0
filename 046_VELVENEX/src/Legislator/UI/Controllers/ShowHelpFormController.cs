using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Opens the program's documentation, Doc\Dokumentacja.pdf beside the program; nothing is
    /// shown when it is not installed.
    /// </summary>
    public class ShowHelpFormController : IShowHelpFormController
    {
        public void ShowHelpForm()
        {
            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Doc", "Dokumentacja.pdf");
            if (File.Exists(filePath))
                Process.Start(filePath);
        }
    }
}
