using System.ComponentModel;

namespace CommonShared.Enumerations
{
    /// <summary>
    /// Ważność powiązania: which side of a relation a package stands on.
    /// </summary>
    public enum SuperiorityType
    {
        [Description("Brak")]
        None = 0,
        [Description("Normalny")]
        Normal,
        [Description("Główny")]
        Main,
        [Description("Drugi")]
        Second,
        [Description("Równy")]
        Equal,
        [Description("Podrzędny")]
        Subordinate,
        [Description("Wyższy inny")]
        WyzszyInny,
        [Description("Cykl życia")]
        LifeCycle,
        [Description("Inny")]
        Other
    }
}
