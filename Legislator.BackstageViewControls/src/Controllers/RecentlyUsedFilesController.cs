using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Legislator.BackstageViewControls.Models;
using Legislator.Configuration.Controllers;
using Legislator.Forms.Controllers;

namespace Legislator.BackstageViewControls.Controllers
{
    /// <summary>
    /// Each instance reads and writes the same file on every call, so the main window and the
    /// backstage view, which hold instances of their own, always see one list.
    /// </summary>
    public class RecentlyUsedFilesController : IRecentlyUsedFilesController
    {
        public const string FILE_NAME = "Legislator.UI.MRU.xml";

        /// <summary>
        /// How many files that are not pinned the list keeps.
        /// </summary>
        public const int MAX_COUNT = 10;

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public ILogFileControllerSingleton LogFileController { get; }

        public IMessageBoxControllerSingleton MessageBoxController { get; }

        public RecentlyUsedFilesController(IConfigFileControllerSingleton configFileController, ILogFileControllerSingleton logFileController, IMessageBoxControllerSingleton messageBoxController)
        {
            ConfigFileController = configFileController;
            LogFileController = logFileController;
            MessageBoxController = messageBoxController;
        }

        public string FilePath
        {
            get { return Path.Combine(ConfigFileController.DefaultDirectory, FILE_NAME); }
        }

        public IList<RecentlyUsedFileInfo> GetFiles()
        {
            return Load().OrderByDescending(x => x.Pinned).ThenByDescending(x => x.ModifyDate).ToList();
        }

        /// <summary>
        /// Files in the program's temporary folder (new documents not yet saved elsewhere) are
        /// not listed, as the former MRU list skipped them.
        /// </summary>
        public void Append(RecentlyUsedFileInfo file)
        {
            if (file.FilePath.StartsWith(ConfigFileController.TempDirectory, StringComparison.OrdinalIgnoreCase))
                return;
            var files = Load();
            var existing = files.FirstOrDefault(x => SamePath(x.FilePath, file.FilePath));
            if (existing != null)
            {
                // A file already on the list keeps its pin.
                file.Pinned = file.Pinned || existing.Pinned;
                files.Remove(existing);
            }
            files.Insert(0, file);
            // The oldest files that are not pinned go first once the list is too long.
            foreach (var old in files.Where(x => !x.Pinned).OrderByDescending(x => x.ModifyDate).Skip(MAX_COUNT).ToList())
                files.Remove(old);
            Save(files);
        }

        public void Pin(string filePath, bool pinned)
        {
            var files = Load();
            foreach (var file in files.Where(x => SamePath(x.FilePath, filePath)))
                file.Pinned = pinned;
            Save(files);
        }

        public void Remove(string filePath)
        {
            var files = Load();
            files.RemoveAll(x => SamePath(x.FilePath, filePath));
            Save(files);
        }

        public void Clear()
        {
            var files = Load();
            files.RemoveAll(x => !x.Pinned);
            Save(files);
        }

        private static bool SamePath(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A list that cannot be read is logged and counts as empty, so the next save writes it
        /// anew.
        /// </summary>
        private List<RecentlyUsedFileInfo> Load()
        {
            var files = new List<RecentlyUsedFileInfo>();
            if (!File.Exists(FilePath))
                return files;
            try
            {
                foreach (var xe in XElement.Load(FilePath).Elements("File"))
                {
                    files.Add(new RecentlyUsedFileInfo()
                    {
                        FilePath = (string)xe.Attribute("FilePath"),
                        ModifyDate = XmlConvert.ToDateTime((string)xe.Attribute("ModifyDate"), XmlDateTimeSerializationMode.RoundtripKind),
                        Pinned = (bool?)xe.Attribute("Pinned") ?? false
                    });
                }
            }
            catch (Exception ex)
            {
                LogFileController.LogException(ex, "Nie udało się odczytać listy ostatnio używanych plików " + FilePath);
                files.Clear();
            }
            return files;
        }

        private void Save(IEnumerable<RecentlyUsedFileInfo> files)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            new XElement("RecentlyUsedFiles",
                files.Select(x => new XElement("File",
                    new XAttribute("FilePath", x.FilePath),
                    new XAttribute("ModifyDate", XmlConvert.ToString(x.ModifyDate, XmlDateTimeSerializationMode.RoundtripKind)),
                    new XAttribute("Pinned", x.Pinned)))).Save(FilePath);
        }
    }
}
