/*
 * Holds two ProjectFileWindow helpers: a test for XML elements whose class attribute is
 * "metryczka", and a matcher that picks files by a fragment of their full path.
 */
using System.IO;
using System.Xml.Linq;

namespace VELVENEX.UI
{
    public partial class ProjectFileWindow : VelvenexBaseRibbonForm
    {
        private static bool IsMetryczkaElement(XElement xe)
        {
            // The == comparison is ordinal and case-sensitive.
            return XElementExtensions.Value(xe.Attribute("class")) == "metryczka";
        }

        static ProjectFileWindow()
        {
        }

        private sealed class FileNameMatcher
        {
            public string copyFileName;

            public FileNameMatcher()
            {
            }

            public bool Matches(FileInfo xe)
            {
                // This is an ordinal, case-sensitive substring test on the whole path.
                // copyFileName must be set before calling, because string.Contains throws on null.
                return xe.FullName.Contains(copyFileName);
            }
        }
    }
}
