/*
 * Collects file previews under a title. Files exposes the private list as IEnumerable, so callers
 * add entries only through AddFile.
 */
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActInfoPreview
    {
        private List<LegalActFileInfoPreview> files;

        public string Title { get; private set; }
        public IEnumerable<LegalActFileInfoPreview> Files { get { return files; } }

        public LegalActInfoPreview(string title)
        {
            this.Title = title;
            files = new List<LegalActFileInfoPreview>();
        }

        public void AddFile(LegalActFileInfoPreview file)
        {
            // LegalActFileInfoPreview does not override Equals, so Contains compares references.
            // Two separate previews of the same attachment are both added.
            if (!files.Contains(file))
            {
                files.Add(file);
            }
        }
    }
}
