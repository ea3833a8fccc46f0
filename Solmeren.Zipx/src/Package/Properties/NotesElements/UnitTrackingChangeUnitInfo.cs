namespace Solmeren.Zipx.Package.Properties.NotesElements
{
    using System;
    using System.Collections.Generic;
    using Solmeren.Common.LegalActXml.Enumerations;

    /// <summary>
    /// A unit of the change-history report: its records in the order they were made, and the units in it that
    /// have changes of their own.
    /// </summary>
    public class UnitTrackingChangeUnitInfo : List<UnitTrackingChangeUnitInfo>
    {
        private readonly UnitTrackingChangeRedactionalUnit unit;

        public RedactionalUnit Unit
        {
            get { return unit.Unit; }
        }

        internal string UnitNumber
        {
            get { return unit.UnitNumber; }
        }

        public List<UnitTrackingChange> Changes { get; private set; }

        internal UnitTrackingChangeUnitInfo(UnitTrackingChangeRedactionalUnit unit)
        {
            this.unit = unit;
            Changes = new List<UnitTrackingChange>();
        }

        /// <summary>
        /// The unit with the units it lies in, outermost first, e.g. "art. 5 ust. 2".
        /// </summary>
        public string GetFullNumber()
        {
            var parts = new List<string>();
            for (var u = unit; u != null; u = u.Parent)
            {
                var format = u.Unit.GetNumberFormat();
                string name = format != null && format.AmendmentName != null ? format.AmendmentName : u.Unit.GetDescription();
                parts.Insert(0, string.IsNullOrEmpty(u.UnitNumber) ? name : name + " " + u.UnitNumber);
            }
            return string.Join(" ", parts);
        }
    }
}
