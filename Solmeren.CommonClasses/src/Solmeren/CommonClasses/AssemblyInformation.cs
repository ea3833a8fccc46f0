/*
 * Reads the identity and metadata of one assembly from its assembly-level attributes, its name and
 * its file, and exposes them through IAssemblyInformation. By default that assembly is the process
 * entry assembly. Each property reads the attributes again on every call. Each property returns an
 * empty string, or an empty Version, when no assembly is held, so an instance built without an
 * entry assembly answers quietly instead of throwing. The path helpers resolve file names against
 * the folder of the assembly's Location, and GetBuildDate reads the link stamp straight from the
 * file on disk. A separate static flag is computed once, shared by all instances, and tells
 * whether the process has a main window.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Solmeren.CommonClasses {
    public class AssemblyInformation : IAssemblyInformation {
        #region [MEMBERS]

        /// <summary>
        /// Cache for IsGuiApplication. It is null until the first read and then fixed for the rest
        /// of the process; being static, every instance shares it.
        /// </summary>
        static bool? m_IsGuiApplication;

        public Assembly CurrentAssembly { get; private set; }

        #endregion
        #region [PROPERTIES]

        public static bool IsGuiApplication {
            get {
                if (!m_IsGuiApplication.HasValue) {
                    // Set to false before probing, so a process without a window is also cached
                    // and the process is not queried again.
                    m_IsGuiApplication = false;

                    var currentProcess = Process.GetCurrentProcess();

                    if (currentProcess.IsNotNull()) {
                        // The process counts as a GUI application only if it has a non-zero main
                        // window handle at the moment of the first read; a window opened later is
                        // not seen.
                        if (currentProcess.MainWindowHandle != IntPtr.Zero) {
                            m_IsGuiApplication = true;
                        }
                    }
                }
                return m_IsGuiApplication.Value;
            }
        }

        #endregion
        #region [INTERFACES]

        #region [IAssemblyInformation]

        public string Title {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                // Only the first matching attribute is used, and inherited attributes are not
                // searched.
                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0) {
                    var titleAttribute = (AssemblyTitleAttribute)attributes[0];

                    if (titleAttribute.Title != "") {
                        return titleAttribute.Title;
                    }
                }

                // When there is no title attribute or its title is empty, this falls back to the
                // assembly file name without its extension; a code base ending in Tool.exe yields
                // Tool.
                return System.IO.Path.GetFileNameWithoutExtension(CurrentAssembly.CodeBase);
            }
        }

        public string Version {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                // Gives the dotted form of the assembly version, such as 1.2.0.0.
                return CurrentAssembly.GetName().Version.ToString();
            }
        }

        public Version VersionNumber {
            get {
                if (CurrentAssembly == null) {
                    // A missing assembly yields an empty Version, which formats as 0.0.
                    return new Version();
                }

                return CurrentAssembly.GetName().Version;
            }
        }

        public string Description {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                if (attributes.Length == 0) {
                    return "";
                }

                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string InformationalVersion {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);

                if (attributes.Length == 0) {
                    return "";
                }

                return ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;
            }
        }

        public string Product {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                if (attributes.Length == 0) {
                    return "";
                }

                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string Copyright {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0) {
                    return "";
                }

                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string Company {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0) {
                    return "";
                }

                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        public string Trademark {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var attributes = CurrentAssembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), false);
                if (attributes.Length > 0) {
                    var trademarkAttribute = (AssemblyTrademarkAttribute)attributes[0];

                    if (trademarkAttribute.Trademark != "") {
                        return trademarkAttribute.Trademark;
                    }
                }

                // Same fallback as Title: an empty or missing trademark gives the file name
                // without its extension.
                return System.IO.Path.GetFileNameWithoutExtension(CurrentAssembly.CodeBase);
            }
        }

        public string ApplicationDir {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                // Uses Location, a plain file path, rather than the CodeBase URI used for names;
                // the application-file helpers below all build on this directory.
                return System.IO.Path.GetDirectoryName(CurrentAssembly.Location);
            }
        }

        /// <summary>
        /// The development version text of the assembly's AssemblyDevInfoAttribute; empty when it
        /// has none.
        /// </summary>
        public string DevInfo {
            get {
                if (CurrentAssembly == null) {
                    return string.Empty;
                }

                var devInfo = (AssemblyDevInfoAttribute)Attribute.GetCustomAttribute(CurrentAssembly, typeof(AssemblyDevInfoAttribute));
                // Attribute.GetCustomAttribute returns null when the attribute is absent, which
                // maps to an empty string here.
                return devInfo != null ? devInfo.Info : string.Empty;
            }
        }
        #endregion

        #endregion
        #region [METHODs]

        #region [Override]

        public AssemblyInformation() {
            // GetEntryAssembly can return null, for example when the first managed code was
            // entered from unmanaged code; every getter then returns its empty value.
            CurrentAssembly = Assembly.GetEntryAssembly();
        }

        public AssemblyInformation(Assembly assembly) {
            // A null assembly is accepted and handled the same way as a missing entry assembly.
            CurrentAssembly = assembly;
        }

        #endregion

        public bool ApplicationFileExists(string fileName) {
            // With no assembly held, ApplicationDir is empty and Path.Combine returns fileName
            // unchanged, so the check is made against the current working directory.
            return System.IO.File.Exists(System.IO.Path.Combine(ApplicationDir, fileName));
        }

        public void WriteApplicationTextFile(string fileName, string text) {
            // Creates the file or overwrites it whole, writing UTF-8 text through the same path
            // GetApplicationFilePath builds.
            System.IO.File.WriteAllText(GetApplicationFilePath(fileName), text, System.Text.Encoding.UTF8);
        }

        public string GetApplicationFilePath(string fileName) {
            // An absolute fileName is returned as it is, because Path.Combine drops the directory
            // when the second part is rooted.
            return System.IO.Path.Combine(ApplicationDir, fileName);
        }

        /// <summary>
        /// When the assembly was built: the link time stamp in its PE header.
        /// </summary>
        public DateTime GetBuildDate() {
            // DateTime.MinValue signals that there is no assembly to read.
            if (CurrentAssembly == null) {
                return DateTime.MinValue;
            }

            // Only the first 2048 bytes are read, so the PE header must start inside them or the
            // lookups below throw.
            var header = new byte[2048];
            using (var stream = System.IO.File.OpenRead(CurrentAssembly.Location)) {
                stream.Read(header, 0, header.Length);
            }

            // Offset 60 of the DOS header holds the file offset of the PE header.
            int peHeaderOffset = BitConverter.ToInt32(header, 60);
            // The PE signature takes 4 bytes and the machine and section-count fields take 2 each,
            // so the link time stamp sits 8 bytes in; it counts seconds since the Unix epoch.
            int secondsSince1970 = BitConverter.ToInt32(header, peHeaderOffset + 8);
            // The stamp is read as UTC and then converted to local time; a stamp of 86400 is one
            // day after the epoch before that conversion.
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(secondsSince1970).ToLocalTime();
        }

        #endregion

        public static string GetAssemblyFileName(Assembly assembly) {
            // CodeBase is a URI, so the name is taken after its last slash; the assembly must not
            // be null.
            return System.IO.Path.GetFileName(assembly.CodeBase);
        }

        public static string GetAssemblyVersion(Assembly assembly) {
            // The assembly must not be null; the result is the dotted version text.
            return assembly.GetName().Version.ToString();
        }
    }
}
