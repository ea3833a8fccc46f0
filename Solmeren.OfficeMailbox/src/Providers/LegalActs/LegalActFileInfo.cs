/*
 * Describes one file on disk. FileInfo supplies the bare name and the absolute path, and the size
 * comes from opening the file for reading. A missing or unreadable file therefore fails at
 * construction, not when the size is used later.
 */
using System;
using System.IO;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    /// <summary>
    /// Informacje o szczegółach pojedynczego załącznika aktu prawnego
    /// </summary>
    public class LegalActFileInfo : ILegalActFileInfo
    {
        public string FileName { get; private set; }
        public string FilePath { get; private set; }
        public long FileSize { get; private set; }

        public LegalActFileInfo(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new Exception("Ścieżka do pliku jest nieprawidłowa!");
            }

            this.Initialize(fileName);
        }

        private void Initialize(string fileName)
        {
            FileInfo fi = new FileInfo(fileName);
            this.FileName = fi.Name;
            this.FilePath = fi.FullName;
            // The stream is opened only to read Length and is closed at once. File.OpenRead throws
            // if the file does not exist or cannot be read.
            using (Stream stream = File.OpenRead(fileName))
            {
                this.FileSize = stream.Length;
            }
        }
    }
}
