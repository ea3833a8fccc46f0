using System.ComponentModel;
using System.Runtime.Serialization;
using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Values after the first are chained by +1, so inserting a member shifts every later number.
    /// The EnumMember names fix the wire labels and must not change.
    /// </summary>
    [DataContract(Name = "OfficialJournalType", Namespace = "http://schema.vendor.example/common/2012/09/18/")]
    public enum OfficialJournalType
    {
        /// <summary>
        /// Dziennik Ustaw
        /// </summary>
        [EnumMember(Value = "DZIENNIK_USTAW")]
        [Symbol("DzU"), Symbol("Dz.U."), Symbol("Dz. U."), LegalisSymbol("DZU")]
        [Description("Dziennik Ustaw")]
        DZIENNIK_USTAW = 0,

        /// <summary>
        /// Monitor Polski
        /// </summary>
        [EnumMember(Value = "MONITOR_POLSKI")]
        [Symbol("M.P."), Symbol("M. P."), Symbol("MP"), LegalisSymbol("MP")]
        [Description("Monitor Polski")]
        MONITOR_POLSKI = OfficialJournalType.DZIENNIK_USTAW + 1,

        /// <summary>
        ///  Resortowy Dziennik Urzędowy
        /// </summary>
        [EnumMember(Value = "RESORTOWY_DZIENNIK_URZEDOWY")]
        [Description("Resortowy Dziennik Urzędowy")]
        RESORTOWY_DZIENNIK_URZEDOWY = OfficialJournalType.MONITOR_POLSKI + 1,

        /// <summary>
        ///  Dziennik urzędowy urzędów centralnych
        /// </summary>
        [EnumMember(Value = "DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH")]
        [Description("Dziennik urzędowy urzędów centralnych")]
        DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH = OfficialJournalType.RESORTOWY_DZIENNIK_URZEDOWY + 1,

        /// <summary>
        ///  Wojewódzki Dziennik Urzędowy
        /// </summary>
        [EnumMember(Value = "WOJEWODZKI_DZIENNIK_URZEDOWY")]
        [Description("Wojewódzki Dziennik Urzędowy")]
        WOJEWODZKI_DZIENNIK_URZEDOWY = OfficialJournalType.DZIENNIK_URZEDOWY_URZEDOW_CENTRALNYCH + 1,

        NONE,

        // A journal of no type above (VELVENEX.Editor.ZALNOLIO's TrackingChangesAmendmentController).
        Other,

        /// <summary>
        ///  Dziennik Urzędowy Wojewody Mazowieckiego (VELVENEX.Editor.Sollalor's journal step, for the capital city)
        /// </summary>
        [Description("Dziennik Urzędowy Wojewody Mazowieckiego")]
        DziennikUrzedowyWojewodyMazowieckiego,
    }
}
