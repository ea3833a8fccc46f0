/*
 * Numbered license kinds, each labelled with a Polish display name in Description and, for gated
 * features, a Polish HTML-formatted message in Category explaining why the option is unavailable.
 */
using System;
using System.ComponentModel;

namespace VELVENEX.Security
{
    [Obsolete("Instade of VELVENEX.Security.LicenseType use Legislator.Security.Models.LicenseType")]
    public enum LicenseType : int
    {
        [Description("Nieznana")]
        UNKNOWN = 0,
        [Description("Licencja otwarta")]
        NO_LIMIT = 1,
        [Description("Licencja sieciowa")]
        NETWORK = 2,
        [Description("Licencja stanowiskowa")]
        STATIONS = 3,
        [Description("Wersja Premium")]
        [Category("Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do <b>wersji Premium</b> !<br><br>Jeżeli jeszcze nie posiadasz klucza do wersji Premium, to skontaktuj się z naszym biurem obsługi klienta, lub odwiedź naszą stronę internetową www.vendor.example.<br>")]
        PREMIUM = 5,
        [Description("Wersja PSeAP")]
        [Category("Wersja PSeAP nie zezwala na autonomiczne uruchomienie programu Legislator.")]
        PSeAP = 6,
        [Description("Legislator Magic")]
        [Category("Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do Legislator Magic.")]
        MAGIC = 7,
        [Description("Legislator Demo")]
        [Category("Ta opcja nie jest dostępna w wersji demonstracyjnej.")]
        DEMO = 8,
        [Description("Elektroniczne Dzienniki Urzędowe")]
        EDU = 9,
        [Description("Plugin Besti")]
        PLUGIN_BESTIA = 10,
        [Description("Wersja Proces")]
        [Category("Ta opcja będzie dostępna, jeżeli zostanie wprowadzony klucz do <b>wersji Proces</b> !<br><br>Jeżeli jeszcze nie posiadasz klucza do wersji Proces, to skontaktuj się z naszym biurem obsługi klienta, lub odwiedź naszą stronę internetową www.vendor.example.<br>")]
        PROCES = 4,
    }
}
