/*
 * File-system helpers on DirectoryInfo: a recursive copy, a flat file copy with overwrite, a move
 * done as copy plus delete, and emptying a folder. Copy, CopyFiles and MoveTo swallow every
 * exception and return nothing, so a caller cannot tell a partial result from a full one. Null
 * arguments make them return without doing anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace System.IO {
    public static class DirectoryInfoExtension {
        public static void Copy(this DirectoryInfo source, DirectoryInfo destination) {
            try {
                if (source == null || destination == null) {
                    return;
                }

                if (!destination.Exists == true) {
                    destination.Create();
                }

                // Files at this level are copied first; then each subfolder is created under the
                // destination and copied recursively, so the whole tree is mirrored.
                source.CopyFiles(destination);

                foreach (var di in source.GetDirectories()) {
                    var child = new DirectoryInfo(Path.Combine(destination.FullName, di.Name));
                    child.Create();
                    di.Copy(child);
                }


            }
            catch {
            }
        }

        public static void CopyFiles(this DirectoryInfo source, DirectoryInfo destination) {
            try {
                if (source == null || destination == null) {
                    return;
                }

                if (!destination.Exists == true) {
                    destination.Create();
                }

                foreach (var i in source.GetFiles()) {
                    var fileName = Path.Combine(destination.FullName, i.Name);
                    // Overwrite is true, so existing destination files are replaced.
                    i.CopyTo(fileName, true);
                }
            }
            catch { }
        }

        public static void MoveTo(this DirectoryInfo value, DirectoryInfo destination) {
            try {
                // Unlike Copy, MoveTo needs the destination to exist already; otherwise nothing
                // happens.
                if (value == null || destination == null || !destination.Exists) {
                    return;
                }

                value.Copy(destination);
                // The source tree is deleted recursively once Copy returns.
                value.Delete(true);
            }
            catch { }
        }

        public static void DeleteContent(this DirectoryInfo value) {

            if (value == null || !value.Exists) {
                return;
            }
            // Each file and subfolder is deleted inside its own try, so one locked item does not
            // stop the rest; the folder itself is kept.
            foreach (var f in value.GetFiles()) {
                try {
                    f.Delete();
                }
                catch { }
            }

            foreach (var d in value.GetDirectories()) {
                try {
                    d.Delete(true);
                }
                catch { }
            }
        }
    }
}
