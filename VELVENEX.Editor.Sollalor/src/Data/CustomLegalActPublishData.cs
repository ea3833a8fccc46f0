using System.Collections.Generic;

namespace VELVENEX.Editor.Sollalor.Data
{
    /// <summary>
    /// An act published from ordinary files (not a zipx package): its main document and attachments.
    /// </summary>
    public class CustomLegalActPublishData
    {
        private readonly List<PublishFile> files = new List<PublishFile>();

        public IEnumerable<PublishFile> Files
        {
            get { return files; }
        }

        public void AddFile(PublishFile file)
        {
            files.Add(file);
        }
    }
}
