namespace Solmeren.Zipx.Package.Properties
{
    /// <summary>
    /// The tracking of changes in a package's document: whether it is on (kept in the mark, so it
    /// is saved with the package) and who the document's author is.
    /// </summary>
    public class UnitTrackingChanges
    {
        private readonly IZipxConfiguration owner;

        public UnitTrackingChanges(IZipxConfiguration owner)
        {
            this.owner = owner;
        }

        public bool TrackingChangesMode
        {
            get { return owner.Mark != null && owner.Mark.TrackingChangesMode; }
            set
            {
                if (owner.Mark != null)
                {
                    owner.Mark.TrackingChangesMode = value;
                }
            }
        }

        public string Author { get; set; }

        public string VersionName { get; set; }
    }
}
