using System;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Thrown when a document is edited in tracking-changes mode while the editor settings hold no
    /// user name to sign the changes with.
    /// </summary>
    public class TrackingChangesMissingUserDataException : Exception
    {
        public TrackingChangesMissingUserDataException(string message)
            : base(message)
        {
        }
    }
}
