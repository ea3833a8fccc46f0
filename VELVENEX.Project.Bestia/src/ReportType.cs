using System.ComponentModel;

namespace VELVENEX.Project.Bestia
{
    /// <summary>
    /// Rodzaje sprawozdań
    /// </summary>
    public enum ReportType
    {
        /// <summary>
        /// Bilans jednostkowy (lub bilans łączny)
        /// </summary>
        [Category("B-Jed")]
        [Description("Bilans jednostkowy (lub bilans łączny)")]
        B_Jed,

        /// <summary>
        /// Bilans skonsolidowany
        /// </summary>
        [Category("B-Skon")]
        [Description("Bilans skonsolidowany")]
        B_Skon,

        /// <summary>
        /// Bilans z wykonania budżetu
        /// </summary>
        [Category("B-Wyk")]
        [Description("Bilans z wykonania budżetu")]
        B_Wyk,

        /// <summary>
        /// Sprawozdanie z wykonania planu dochodów budżetowych
        /// </summary>
        [Category("Rb-27s")]
        [Description("Sprawozdanie z wykonania planu dochodów budżetowych")]
        Rb_27s,

        /// <summary>
        /// Sprawozdanie z wykonania planu dochodów
        /// związanych z realizacją zadań z zakresu administracji rządowej
        /// oraz innych zadań zleconych 
        /// </summary>
        [Category("Rb-27ZZ")]
        [Description("Sprawozdanie z wykonania planu dochodów związanych z realizacją zadań z zakresu administracji rządowej oraz innych zadań zleconych")]
        Rb_27ZZ,

        /// <summary>
        /// Sprawozdanie z wykonania planu wydatków budżetowych
        /// </summary>
        [Category("Rb-28s")]
        [Description("Sprawozdanie z wykonania planu wydatków budżetowych")]
        Rb_28s,

        /// <summary>
        /// Sprawozdanie z wykonania planów finansowych zakładów budżetowych
        /// </summary>
        [Category("Rb-30")]
        [Description("Sprawozdanie z wykonania planów finansowych zakładów budżetowych")]
        Rb_30,

        /// <summary>
        /// Sprawozdanie z wykonania planów finansowych gospodarstw pomocniczych
        /// </summary>
        [Category("Rb-31")]
        [Description("Sprawozdanie z wykonania planów finansowych gospodarstw pomocniczych")]
        Rb_31,

        /// <summary>
        /// Sprawozdanie z wykonania planów finansowych środków specjalnych jednostek budżetowych
        /// </summary>
        [Category("Rb-32")]
        [Description("Sprawozdanie z wykonania planów finansowych środków specjalnych jednostek budżetowych")]
        Rb_32,

        /// <summary>
        /// Sprawozdanie z wykonania planów finansowych funduszy celowych
        /// nieposiadających osobowości prawnej
        /// </summary>
        [Category("Rb-33")]
        [Description("Sprawozdanie z wykonania planów finansowych funduszy celowych nieposiadających osobowości prawnej")]
        Rb_33,

        /// <summary>
        /// Sprawozdanie z wykonania planów finansowych dochodów własnych
        /// jednostek budżetowych i wydatków nimi sfinansowanych
        /// </summary>
        [Category("Rb-34")]
        [Description("Sprawozdanie z wykonania planów finansowych dochodów własnych jednostek budżetowych i wydatków nimi sfinansowanych")]
        Rb_34,

        /// <summary>
        /// Sprawozdanie o dotacjach
        /// związanych z wykonywaniem zadań z zakresu administracji rządowej
        /// oraz innych zadań zleconych jednostkom samorządu terytorialnego
        /// ustawami
        /// </summary>
        [Category("Rb-50D")]
        [Description("Sprawozdanie o dotacjach związanych z wykonywaniem zadań z zakresu administracji rządowej oraz innych zadań zleconych jednostkom samorządu terytorialnego ustawami")]
        Rb_50D,

        /// <summary>
        /// Sprawozdanie o wydatkach
        /// związanych z wykonywaniem zadań z zakresu administracji rządowej
        /// oraz innych zadań zleconych jednostkom samorządu terytorialnego
        /// ustawami
        /// </summary>
        [Category("Rb-50W")]
        [Description("Sprawozdanie o wydatkach związanych z wykonywaniem zadań z zakresu administracji rządowej oraz innych zadań zleconych jednostkom samorządu terytorialnego ustawami")]
        Rb_50W,

        /// <summary>
        /// Sprawozdanie o stanie należności
        /// </summary>
        [Category("Rb-N")]
        [Description("Sprawozdanie o stanie należności")]
        Rb_N,

        /// <summary>
        /// Sprawozdanie o nadwyżce/deficycie
        /// </summary>
        [Category("Rb-NDS")]
        [Description("Sprawozdanie o nadwyżce/deficycie")]
        Rb_NDS,

        /// <summary>
        /// Sprawozdanie z wykonania podstawowych dochodów podatkowych
        /// </summary>
        [Category("Rb-PDP")]
        [Description("Sprawozdanie z wykonania podstawowych dochodów podatkowych")]
        Rb_PDP,

        /// <summary>
        /// Sprawozdanie o stanie zobowiązań wg tytułów dłużnych oraz gwarancji i poręczeń
        /// </summary>
        [Category("Rb-Z")]
        [Description("Sprawozdanie o stanie zobowiązań wg tytułów dłużnych oraz gwarancji i poręczeń")]
        Rb_Z
    }
}
