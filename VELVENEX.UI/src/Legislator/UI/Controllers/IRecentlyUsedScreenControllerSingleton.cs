/*
 * Contract pairing a Read that takes a control with a parameterless Write, plus a log controller.
 */
using System.Windows.Forms;

using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
	public interface IRecentlyUsedScreenControllerSingleton
    {
        ILogFileControllerSingleton LogFileController { get; }

		void Read(Control control);

		void Write();
    }
}
