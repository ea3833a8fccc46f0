/*
 * Reads and edits a deployment manifest (the .application file) found in a given folder. The
 * constructor picks the file and parses it once into an XElement that all other members read.
 * Version and VersionDirectory query that tree. ModifyDeploymentProvider rewrites the
 * deploymentProvider codebase and saves the tree back to the same file. Sign runs an external
 * signing tool on that file, so signing after ModifyDeploymentProvider signs the edited manifest.
 * ModifyDeploymentProvider and Sign log failures and return false, while the constructor and
 * VersionDirectory throw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Linq;
using Solmeren.Common;

namespace Solmeren.CommonClasses.OneClickApp {
    public class ApplicationFileManager {
        /// <summary>
        /// Element names below are matched by local name only, so the manifest's XML namespace does
        /// not affect the lookups.
        /// </summary>
        private const string ASSEMBLY_IDENTITY_ELEMENT_NAME = "assemblyIdentity";
        private const string DEPLOYMENT_ELEMENT_NAME = "deployment";
        private const string DEPLOYMENT_PROVIDER_ELEMENT_NAME = "deploymentProvider";
        private const string DEPENDENCY_ELEMENT_NAME = "dependency";
        private const string DEPENDENCY_ASSEMBLY_ELEMENT_NAME = "dependentAssembly";
        private const string CODEBASE_ATTRIBUTE_NAME = "codebase";
        private const string VERSION_ATTRIBUTE_NAME = "version";

        private const string APPLICATION_FILE_EXTENSION = ".application";

        private DirectoryInfo directoryInfo;
        private FileInfo fileInfo;
        /// <summary>
        /// Cache for VersionDirectory; an empty value means it has not been computed yet.
        /// </summary>
        private string versionDirectory;

        private readonly XElement xml;

        public Version Version {
            get {
                // Recomputed from the parsed tree on every read.
                return GetVersion();
            }
        }

        public string VersionDirectory {
            get {
                if (string.IsNullOrEmpty(versionDirectory)) {
                    versionDirectory = GetVersionDirectory();
                    if (string.IsNullOrEmpty(versionDirectory)) {
                        // An empty result is never cached but thrown, so a manifest without a
                        // usable dependentAssembly codebase fails here on every read.
                        throw new Exception("Plik manifestu jest nieprawidłowy!");
                    }
                }
                return versionDirectory;
            }
        }

        public ApplicationFileManager(DirectoryInfo directoryInfo) {

            if (directoryInfo == null || !directoryInfo.Exists) {
                throw new Exception("Ścieżka do pliku jest nieprawidłowa!");
            }

            this.directoryInfo = directoryInfo;

            // Picks the first listed file whose extension is exactly .application; any others are
            // ignored.
            this.SetFileInfo(directoryInfo);

            if (fileInfo == null || !fileInfo.Exists){
                throw new Exception("Brak pliku .application w podanym folderze!");
            }

            // Parsed once; later changes to the file on disk are not seen by this instance.
            xml = GetXml();
        }

        public bool ModifyDeploymentProvider(string deploymentProviderDirectory) {
            try {
                // Any exception, including one from a missing codebase attribute, is logged and
                // turned into false.
                EditApplicationFile(deploymentProviderDirectory);
                return true;
            } catch (Exception ex) {
                SolmerenLogger.Log(ErrorLevels.Saved, ex);
                return false;
            }
        }

        public DirectoryInfo GetVersionDirectoryInfo() {

            // VersionDirectory ends with the separator left after cutting off the manifest file
            // name, so the directory part of the combined path is the version folder; null when
            // that folder does not exist.
            string pathToVersionDirectory = Path.Combine(directoryInfo.FullName, this.VersionDirectory);
            FileInfo appMainFile = new FileInfo(pathToVersionDirectory);
            var versionDir = new DirectoryInfo(appMainFile.DirectoryName);

            if (versionDir.Exists) {
                return versionDir;
            }
            return null;
        }

        public bool Sign(FileInfo signToolInfo, FileInfo certFileInfo, string password) {
            try {

                if (signToolInfo == null || !signToolInfo.Exists) {
                    throw new Exception("Niepoprawna ścieżka do aplikacji podpisującej!");
                }

                if (certFileInfo == null || !certFileInfo.Exists) {
                    throw new Exception("Niepoprawna ścieżka do certyfikatu!");
                }

                // Each value is escaped and wrapped in quotes, so paths with spaces and passwords
                // containing quotes reach the tool as single arguments.
                var args = string.Format("-Sign \"{0}\" -CertFile \"{1}\" -Password \"{2}\"", EscapeArgument(fileInfo.FullName), EscapeArgument(certFileInfo.FullName), EscapeArgument(password));
                var p = Process.Start(signToolInfo.FullName, args);
                // Blocks until the tool exits; the exit code is not read, so true only means the
                // tool was started and finished.
                p.WaitForExit();
                return true;
            } catch(Exception ex) {
                SolmerenLogger.Log(ErrorLevels.Saved, ex);
            }
            return false;
        }

        /// <summary>
        /// Applies the Windows command-line quoting rules. Backslashes before a quote are doubled
        /// and the quote is escaped, so a"b becomes a\"b. Trailing backslashes are doubled so they
        /// do not escape the closing quote the caller adds, so C:\dir\ becomes C:\dir\\. Null or
        /// empty input gives an empty string.
        /// </summary>
        private static string EscapeArgument(string value) {
            if (string.IsNullOrEmpty(value)) {
                return string.Empty;
            }
            var escaped = Regex.Replace(value, @"(\\*)""", "$1$1\\\"");
            return Regex.Replace(escaped, @"(\\+)$", "$1$1");
        }

        private string GetVersionDirectory() {
            foreach (var element in xml.Elements()) {
                if (element.Name.LocalName == DEPENDENCY_ELEMENT_NAME) {
                    foreach (var child in element.Elements()) {

                        if (child.Name.LocalName == DEPENDENCY_ASSEMBLY_ELEMENT_NAME) {
                            Console.WriteLine(child);
                            var codebaseAttribute = child.Attribute(CODEBASE_ATTRIBUTE_NAME);
                            string store = codebaseAttribute.Value;
                            if (!string.IsNullOrEmpty(store)) {
                                var a = store.Split('\\');
                                // Cuts off the last backslash-separated segment but keeps the
                                // backslash before it, so v1\App.exe.manifest gives v1\; only the
                                // first dependentAssembly found is used.
                                return store.Remove(store.Length - a[a.Length - 1].Length);
                            }
                            else {
                                // An empty codebase returns at once; later dependentAssembly
                                // elements are not tried.
                                return string.Empty;
                            }
                        }
                    }
                }
            }
            return string.Empty;
        }

        private void EditApplicationFile(string deploymentProviderDirectory) {
            foreach (var element in xml.Elements()) {
                if (element.Name.LocalName == DEPLOYMENT_ELEMENT_NAME) {
                    foreach (var child in element.Elements()) {

                        if (child.Name.LocalName == DEPLOYMENT_PROVIDER_ELEMENT_NAME) {
                            var codebaseAttribute = child.Attribute(CODEBASE_ATTRIBUTE_NAME);
                            string store = codebaseAttribute.Value;
                            var s = store.Split('/');
                            var fileName = s[s.Length - 1];
                            var localDeploymentDirectory = Path.Combine(deploymentProviderDirectory, fileName);
                            codebaseAttribute.Value = "file://" + localDeploymentDirectory.Replace('\\', '/');
                            // Saved without formatting, once for each matching deploymentProvider.
                            xml.Save(fileInfo.FullName, SaveOptions.DisableFormatting);
                        }
                    }
                }
            }
        }

        private XElement GetXml() {
            try {
                // ReadFile joins the lines without breaks, so the whole manifest is parsed as one
                // line.
                string content = ReadFile(fileInfo);
                return XElement.Parse(content);
            } catch (Exception ex) {
                throw new Exception(string.Format("Bład odczytu pliku {0}!", fileInfo.FullName), ex.InnerException);
            }
        }

        private void SetFileInfo(DirectoryInfo directoryInfo) {
            foreach (FileInfo f in directoryInfo.GetFiles()) {
                // The extension comparison is ordinal and case-sensitive.
                if (f.Extension == APPLICATION_FILE_EXTENSION) {
                    fileInfo = f;
                    return;
                }
            }
        }

        private Version GetVersion() {
            foreach (var element in xml.Elements()) {
                if (element.Name.LocalName == ASSEMBLY_IDENTITY_ELEMENT_NAME) {
                    var versionAttribute = element.Attribute(VERSION_ATTRIBUTE_NAME);
                    if (versionAttribute == null || string.IsNullOrEmpty(versionAttribute.Value)) {
                        break;
                    }
                    return new Version(versionAttribute.Value);
                }
            }
            return new Version(0, 0, 0, 0);
        }

        private string ReadFile(FileInfo appFileInfo) {
            var sb = new StringBuilder();
            using (var app = File.OpenText(appFileInfo.FullName)) {
                string temp = null;
                while ((temp = app.ReadLine()) != null) {
                    // Line breaks are dropped rather than replaced, so text content spanning lines
                    // is joined without a separator; the result is trimmed before parsing.
                    sb.Append(temp);
                }
            }
            return sb.ToString().Trim();
        }
    }
}
