namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System.Collections.Generic;

    /// <summary>
    /// One version of a document in the change-history report: its tabs with changes and the acceptances of the
    /// version.
    /// </summary>
    public class UnitTrackingChangeVersion : List<UnitTrackingChangeTabInfo>
    {
        public string VersionName { get; private set; }

        public List<DocumentAcceptance> DocumentAcceptances { get; private set; }

        internal UnitTrackingChangeVersion(string versionName)
        {
            VersionName = versionName;
            DocumentAcceptances = new List<DocumentAcceptance>();
        }
    }
}
