using System.Collections.Generic;

namespace VELVENEX.Export.Redaction.Abstract
{
    /// <summary>
    /// The files a redaction export made.
    /// </summary>
    public class GenerartionResult
    {
        public GenerartionResult(IEnumerable<string> files)
        {
            Files = new List<string>(files);
        }

        public List<string> Files { get; private set; }
    }
}
