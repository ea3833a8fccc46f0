/*
 * Extension methods reading an assembly's file name, version and informational version. Names come
 * from CodeBase, a URI, taken after its last slash.
 */
using System.IO;
using System.Reflection;

namespace System.Reflection {
    public static class AssemblyExtensions {
        public static string GetAssemblyFileName(this Assembly assembly) {
            return Path.GetFileName(assembly.CodeBase);
        }

        public static string GetAssemblyFileNameWithoutExtension(this Assembly assembly) {
            return Path.GetFileNameWithoutExtension(assembly.CodeBase);
        }

        public static string GetAssemblyVersion(this Assembly assembly) {
            return assembly.GetName().Version.ToString();
        }

        public static Version GetVersion(this Assembly assembly) {
            return new Version(assembly.GetName().Version.ToString());
        }

        public static string GetInformationalVersion(this Assembly asm) {
            // When the IsNull check holds, an empty string is returned instead of reading
            // attributes.
            if (asm.IsNull()) {
                return string.Empty;
            }

            var attributes = asm.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);

            if (attributes.Length == 0) {
                return "";
            }

            // Only the first attribute is used, and inherited attributes are not searched.
            return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
        }
    }
}
