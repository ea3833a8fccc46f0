using System.Diagnostics;
using System.Reflection;

namespace Solmeren.WindowsForms.Splash.Extensions
{
    internal static class AssemblyExtensions
    {
        /// <summary>
        /// A build with the JIT optimizer off (a debug build) is a pre-release (developer) version.
        /// </summary>
        public static bool IsDeveloperVersion(this Assembly assembly)
        {
            var debuggable = (DebuggableAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(DebuggableAttribute));
            return debuggable != null && debuggable.IsJITOptimizerDisabled;
        }

        /// <summary>
        /// The text of the assembly's <see cref="AssemblyDevInfoAttribute"/>; null when it has none.
        /// </summary>
        public static string GetDevInfo(this Assembly assembly)
        {
            var devInfo = (AssemblyDevInfoAttribute)System.Attribute.GetCustomAttribute(assembly, typeof(AssemblyDevInfoAttribute));
            return devInfo != null ? devInfo.Info : null;
        }
    }
}
