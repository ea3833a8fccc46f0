namespace Legislator.BackstageViewControls.Models
{
    /// <summary>
    /// A recently used file was pinned to the list or unpinned.
    /// </summary>
    public class PinedEventArgs : FileNameEventArgs
    {
        public PinedEventArgs(string filePath, bool pinned)
            : base(filePath)
        {
            Pinned = pinned;
        }

        public bool Pinned { get; private set; }
    }
}
