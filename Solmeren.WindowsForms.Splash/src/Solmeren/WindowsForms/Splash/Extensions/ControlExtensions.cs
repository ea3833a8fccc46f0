using System.Collections.Generic;
using System.Windows.Forms;

namespace Solmeren.WindowsForms.Splash.Extensions
{
    internal static class ControlExtensions
    {
        /// <summary>
        /// All controls of type T below the parent, at any depth.
        /// </summary>
        public static IEnumerable<T> GetControls<T>(this Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                foreach (T grandChild in child.GetControls<T>())
                    yield return grandChild;
                if (child is T)
                    yield return (T)child;
            }
        }
    }
}
