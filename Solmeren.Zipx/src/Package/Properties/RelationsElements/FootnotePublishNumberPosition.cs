/*
 * Holds a single position string of a publish number, set only through LoadData within the
 * assembly.
 */
namespace Solmeren.Zipx.Package.Properties.RelationsElements
{
    public sealed class FootnotePublishNumberPosition
    {
        internal void LoadData(string position)
        {
            this.Position = position;
        }

        public string Position { get; internal set; }
    }
}
