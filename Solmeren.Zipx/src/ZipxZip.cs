using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace Solmeren.Zipx
{
    /// <summary>
    /// One entry of a package listed by ZipxZip: its path inside the package, its time, and the
    /// package it comes from (IZipxFileController.Copy reads the data from there).
    /// </summary>
    public class ZipxZipEntry
    {
        public string ZipFilePath { get; internal set; }
        public string FileName { get; internal set; }
        public DateTime Time { get; internal set; }
    }

    /// <summary>
    /// The entries of one package; Get finds one by its path inside the package.
    /// </summary>
    public class ZipxZipList : List<ZipxZipEntry>
    {
        /// <summary>
        /// The entry with that path (case ignored), or null.
        /// </summary>
        public ZipxZipEntry Get(string fileName)
        {
            return this.FirstOrDefault(x => string.Equals(x.FileName, fileName, StringComparison.OrdinalIgnoreCase));
        }
    }

    public static class ZipxZip
    {
        /// <summary>
        /// Lists the files of a package, leaving out folders and files whose extension (with the
        /// dot, case ignored) is in the black list.
        /// </summary>
        public static ZipxZipList CreateListFromZip(string zipFilePath, IEnumerable<string> extensionsBlackList)
        {
            var blackList = (extensionsBlackList ?? Enumerable.Empty<string>()).Select(x => x.ToLower()).ToList();
            var result = new ZipxZipList();

            using (var zip = ZipFile.Read(zipFilePath))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsDirectory || blackList.Contains(Path.GetExtension(entry.FileName).ToLower()))
                        continue;

                    result.Add(new ZipxZipEntry { ZipFilePath = zipFilePath, FileName = entry.FileName, Time = entry.LastModified });
                }
            }

            return result;
        }
    }
}
