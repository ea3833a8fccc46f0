// Stand-in for DevExpress XtraSpellChecker (the registry of spell-check controllers per text control), written for this project.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    /// <summary>Keeps one spell-check controller per text control; the controller is made from the registered type with the control as its argument.</summary>
    public class SpellCheckTextControllersManager
    {
        static readonly SpellCheckTextControllersManager defaultManager = new SpellCheckTextControllersManager();
        readonly Dictionary<Control, object> controllers = new Dictionary<Control, object>();

        public static SpellCheckTextControllersManager Default { get { return defaultManager; } }

        public object GetSpellCheckTextControlController(Control control)
        {
            object controller;
            return control != null && controllers.TryGetValue(control, out controller) ? controller : null;
        }

        public void RegisterTextControlController(Control control, Type controllerType)
        {
            if (control == null || controllerType == null)
                return;
            controllers[control] = Activator.CreateInstance(controllerType, control);
            control.Disposed += (s, e) => controllers.Remove(control);
        }
    }
}
