using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using VELVENEX.UI.CommandLine.Model;

namespace VELVENEX.UI.CommandLine
{
    /// <summary>
    /// Builds, reads, merges and writes the command file (VELVENEX.UI.CommandLine.Model.CommandLineFile)
    /// that carries a start request from the arguments to the running editor.
    /// </summary>
    public class CommandLineFileController : IDisposable
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(CommandLineFile));

        /// <summary>
        /// The callers hand in the program's folder; the request's paths are stored whole, so it is
        /// not needed to read or write them.
        /// </summary>
        public CommandLineFileController(string applicationPath)
        {
        }

        /// <summary>
        /// Reads a command file; null when the file is missing or is no command file.
        /// </summary>
        public ICommandLineFile GetCommandLineFile(string commandLineFilePath)
        {
            if (!File.Exists(commandLineFilePath)) return null;

            try
            {
                using (var stream = File.OpenRead(commandLineFilePath))
                    return (CommandLineFile)serializer.Deserialize(stream);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        public void SaveCommandLineFile(ICommandLineFile commandLineFile, string commandLineFilePath, bool close = false)
        {
            var file = commandLineFile as CommandLineFile ?? Merge(new CommandLineFile(), commandLineFile);
            if (close) file.Closed = true;

            using (var stream = File.Create(commandLineFilePath))
                serializer.Serialize(stream, file);
        }

        /// <summary>
        /// Applies the request of newCommandLineFile on top of commandLineFile (what an earlier run
        /// left in temp): every value the new request sets replaces the old one.
        /// </summary>
        public ICommandLineFile MergeCommandLineFiles(ICommandLineFile commandLineFile, ICommandLineFile newCommandLineFile)
        {
            if (commandLineFile == null) return newCommandLineFile;

            return Merge(commandLineFile, newCommandLineFile);
        }

        private static T Merge<T>(T target, ICommandLineFile source) where T : ICommandLineFile
        {
            foreach (var property in typeof(ICommandLineFile).GetProperties())
            {
                var value = property.GetValue(source);
                var unset = value == null || value.Equals(false) || value.Equals(DateTime.MinValue)
                            || (value is List<string> list && list.Count == 0);
                if (!unset) property.SetValue(target, value);
            }
            return target;
        }

        public ICommandLineFile OpenFile(string filePath)
        {
            return new CommandLineFile { OpenFile = true, ExistingFilePath = GetFullPath(filePath) };
        }

        public ICommandLineFile OpenFiles(params string[] filePaths)
        {
            return new CommandLineFile { OpenFile = true, FilesToOpen = filePaths.Select(GetFullPath).ToList() };
        }

        public ICommandLineFile SignDocument(string filePath)
        {
            return new CommandLineFile { SignDocument = true, ExistingFilePath = GetFullPath(filePath) };
        }

        public ICommandLineFile PublishInSollalor(string filePath)
        {
            return new CommandLineFile { PublishInSollalor = true, ExistingFilePath = GetFullPath(filePath) };
        }

        /// <summary>
        /// The office-mailbox request wizard opened on a prepared request package.
        /// </summary>
        public ICommandLineFile OpenRequest(string filePath)
        {
            return new CommandLineFile { OpenUpeWizard = true, ExistingFilePath = GetFullPath(filePath) };
        }

        public ICommandLineFile OpenUpeWizard()
        {
            return new CommandLineFile { OpenUpeWizard = true };
        }

        public ICommandLineFile CreateRequest(params string[] filePaths)
        {
            return new CommandLineFile { CreateRequest = true, FilesToPublish = filePaths.Select(GetFullPath).ToList() };
        }

        /// <summary>
        /// The new document is written to filePath; an empty path lets the editor ask for one.
        /// </summary>
        public ICommandLineFile CreateNewFile(string filePath)
        {
            return new CommandLineFile { CreateNewFile = true, PrefferedFilePath = GetFullPath(filePath) };
        }

        public ICommandLineFile CreateNewAmendmentFile(string filePath)
        {
            return new CommandLineFile { CreateNewAmendmentFile = true, PrefferedFilePath = GetFullPath(filePath) };
        }

        public ICommandLineFile CreateNewConsolidationFile(string filePath)
        {
            return new CommandLineFile { CreateNewConsolidationFile = true, PrefferedFilePath = GetFullPath(filePath) };
        }

        /// <summary>
        /// Paths are stored whole, because the running instance that reads the request may work in
        /// another current folder than the process that wrote it.
        /// </summary>
        private static string GetFullPath(string filePath)
        {
            return string.IsNullOrEmpty(filePath) ? filePath : Path.GetFullPath(filePath);
        }

        public void Dispose()
        {
        }
    }
}
