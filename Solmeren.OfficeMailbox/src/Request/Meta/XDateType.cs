/*
 * Date-type values for request metadata; an unset XDateType equals dostepnyPo, the first member,
 * and inna is the last.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XDateType
    {
        dostepnyPo,
        opublikowany,
        stworzony,
        uzyskany,
        otrzymany,
        wyslany,
        zaakceptowany,
        zatwierdzony,
        zmodyfikowany,
        datySkrajne,
        zdarzenia,
        waznosci,
        odrzucony,
        inna
    }
}
