namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// The unit a tracked change was made in: its element id, kind and number, and the unit it lies in (null at the
    /// top of the document or for an attachment).
    /// </summary>
    [Serializable]
    public class UnitTrackingChangeRedactionalUnit
    {
        public string Id { get; set; }

        public RedactionalUnit Unit { get; set; }

        public string UnitNumber { get; set; }

        public UnitTrackingChangeRedactionalUnit Parent { get; set; }
    }
}
