/*
 * Holds one archive entry's name and its fully extracted bytes; ArchiveHelper's GetAllFiles and
 * GetFiles fill these, since setters are internal.
 */
namespace Ionic.Zip
{
    public sealed class ArchiveItem
    {
        public string FileName { get; internal set; }
        public byte[] FileData { get; internal set; }
    }
}
