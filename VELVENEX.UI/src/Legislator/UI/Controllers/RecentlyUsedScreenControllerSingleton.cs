/*
 * Saves a control's bounds to an XML file in the configuration directory and restores them on the
 * next start, along with the window state when the control is a form. Read must run first, because
 * it remembers the control that Write later saves. Until Read has been called, Write does nothing.
 * Both methods log any exception instead of throwing, so a damaged or missing file leaves the
 * default layout in place.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;

namespace Legislator.UI.Controllers
{
    /// <summary>
    /// Keeps the main window's place, size and state between starts, in Screen.xml of the
    /// configuration folder.
    /// </summary>
    public class RecentlyUsedScreenControllerSingleton : IRecentlyUsedScreenControllerSingleton
    {
        /// <summary>
        /// Set by Read before the file check, so the first Write can create the file even when none
        /// existed.
        /// </summary>
        private Control control;

        public ILogFileControllerSingleton LogFileController { get; }

        public RecentlyUsedScreenControllerSingleton(ILogFileControllerSingleton logFileController)
        {
            LogFileController = logFileController;
        }

        private string FilePath
        {
            get { return Path.Combine(LogFileController.ConfigFileController.DefaultDirectory, "Screen.xml"); }
        }

        public void Read(Control control)
        {
            this.control = control;
            try
            {
                if (!File.Exists(FilePath)) return;

                var screen = XElement.Load(FilePath);
                // Each cast of an XAttribute throws when the attribute is missing or not a number.
                // The catch then logs it, and the control keeps the bounds it already had.
                var bounds = new Rectangle((int)screen.Attribute("X"), (int)screen.Attribute("Y"), (int)screen.Attribute("Width"), (int)screen.Attribute("Height"));

                control.Bounds = bounds;
                if (control is Form form)
                {
                    // Without the Manual start position, the form would place itself by its own
                    // rule and ignore the restored location.
                    form.StartPosition = FormStartPosition.Manual;
                    form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState), (string)screen.Attribute("WindowState"));
                }
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
            }
        }

        public void Write()
        {
            if (control == null) return;
            try
            {
                var form = control as Form;
                // When the form is maximized or minimized, its Bounds describe that state, so
                // RestoreBounds is saved to keep the normal-state rectangle.
                var bounds = form != null && form.WindowState != FormWindowState.Normal ? form.RestoreBounds : control.Bounds;
                // Only Maximized or Normal is written, so a form closed while minimized comes back
                // in the normal state.
                new XElement("Screen",
                    new XAttribute("X", bounds.X), new XAttribute("Y", bounds.Y),
                    new XAttribute("Width", bounds.Width), new XAttribute("Height", bounds.Height),
                    new XAttribute("WindowState", form != null && form.WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal))
                    .Save(FilePath);
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex);
            }
        }
    }
}
