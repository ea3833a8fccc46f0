using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Rozmiar papieru strony.
    /// </summary>
    public enum PaperKindSize
    {
        [Description("A4")]
        A4 = 0,
        [Description("A3")]
        A3 = 1
    }
}
