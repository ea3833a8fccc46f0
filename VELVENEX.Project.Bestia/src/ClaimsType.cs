/*
 * Two public claim kinds, A (value 0 and the default) and B (1), each with a Category key and a
 * long Polish Description that starts with the member's own letter.
 */
using System.ComponentModel;

namespace VELVENEX.Project.Bestia
{
    public enum ClaimsType
    {
        [Category("NaleznosciA")]
        [Description("A. Należności z tytułu dochodów związanych z realizacją zadań z zakresu administracji rządowej     oraz innych zadań zleconych jednostkom samorządu terytorialnego ustawami w części należnej budżetowi państwa.")]
        A,

        [Category("NaleznosciB")]
        [Description("B. Należności z tytułu dochodów związanych z realizacją zadań z zakresu administracji rządowej oraz innych zadań zleconych jednostkom samorządu terytorialnego ustawami w części należnej jednostkom samorządu terytorialnego na mocy odrębnych przepisów.")]
        B
    }
}
