using System.ComponentModel;

using Solmeren.Common.Attributes;

namespace Solmeren.Common.Enumerations
{
    /// <summary>
    /// Miesiące w roku
    /// </summary>
    public enum Month
    {
        /// <summary>
        /// Styczeń
        /// </summary>
        [Description("Styczeń")]
        [GenetiveName("Stycznia")]
        January = 1,
        /// <summary>
        /// Luty
        /// </summary>
        [Description("Luty")]
        [GenetiveName("Lutego")]
        February = 2,
        /// <summary>
        /// Marzec
        /// </summary>
        [Description("Marzec")]
        [GenetiveName("Marca")]
        March = 3,
        /// <summary>
        /// Kwiecień
        /// </summary>
        [Description("Kwiecień")]
        [GenetiveName("Kwietnia")]
        April = 4,
        /// <summary>
        /// Maj
        /// </summary>
        [Description("Maj")]
        [GenetiveName("Maja")]
        May = 5,
        /// <summary>
        /// Czerwiec
        /// </summary>
        [Description("Czerwiec")]
        [GenetiveName("Czerwca")]
        June = 6,
        /// <summary>
        /// Lipiec
        /// </summary>
        [Description("Lipiec")]
        [GenetiveName("Lipca")]
        July = 7,
        /// <summary>
        /// Sierpień
        /// </summary>
        [Description("Sierpień")]
        [GenetiveName("Sierpnia")]
        August = 8,
        /// <summary>
        /// Wrzesień
        /// </summary>
        [Description("Wrzesień")]
        [GenetiveName("Września")]
        September = 9,
        /// <summary>
        /// Październik
        /// </summary>
        [Description("Październik")]
        [GenetiveName("Października")]
        October = 10,
        /// <summary>
        /// Listopad
        /// </summary>
        [Description("Listopad")]
        [GenetiveName("Listopada")]
        November = 11,
        /// <summary>
        /// Grudzień
        /// </summary>
        [Description("Grudzień")]
        [GenetiveName("Grudnia")]
        December = 12
    }
}
