using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Sposób zapisu numeru jednostki wyższego rzędu.
    /// </summary>
    public enum NumberVisualType
    {
        [Description("Arabski")]
        Arabic = 0,
        [Description("Rzymski")]
        Roman = 1,
        [Description("Liczba")]
        Number = 2
    }
}
