/*
 * Request kinds carrying Polish Description attributes; their values are 0, 1 and 3, so 2 matches
 * no member.
 */
namespace Solmeren.OfficeMailbox.Request
{
    using System.ComponentModel;

    public enum RequestTypes
    {
        [Description("Wniosek o ogłoszenie aktu (z edytora XML Solmeren lub MSWIA) w dzienniku urzędowym")]
        Lapx = 0,
        [Description("Wniosek o ogłoszenie aktu (w innym formacie niż xml) w dzienniku urzędowym")]
        NonLapx = 1,
        [Description("Wniosek o wycofanie aktu z ogłoszenia")]
        Withdraw = 3
    }
}
