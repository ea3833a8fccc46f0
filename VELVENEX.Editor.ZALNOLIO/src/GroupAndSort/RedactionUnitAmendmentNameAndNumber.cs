/*
 * Holds the redactional unit, link type and number of one amendment entry, and derives its
 * amendment name and number prefix from the unit through GetNumberFormat and GetNumberPrefix.
 */
namespace VELVENEX.Editor.ZALNOLIO.GroupAndSort
{
    using Solmeren.Common.Extensions;
    using Solmeren.Common.LegalActXml.Enumerations;

    internal class RedactionUnitAmendmentNameAndNumber
    {
        public RedactionalUnit Unit { get; set; }

        public LinkTypeValues? Type { get; set; }

        public string Number { get; set; }

        public string ElementBeforeNumber { get; set; }

        /// <summary>
        /// AmendmentName is null when GetNumberFormat returns null.
        /// </summary>
        public string AmendmentName => this.Unit.GetNumberFormat()?.AmendmentName;

        public string NumberPrefix => this.Unit.GetNumberPrefix();

        /// <summary>
        /// Wartość określa, czy redakcja jest ostatnią.
        /// </summary>
        public bool Last { get; set; }

    }
}
