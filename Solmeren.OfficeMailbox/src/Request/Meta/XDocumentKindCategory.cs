/*
 * Document-kind categories for request metadata; zasóbInteraktywny and usługa hold non-ASCII
 * letters, which their ToString text keeps.
 */
namespace Solmeren.OfficeMailbox.Request.Meta
{
    public enum XDocumentKindCategory
    {
        kolekcja,
        daneStrukturalne,
        wydarzenie,
        obraz,
        zasóbInteraktywny,
        obrazRuchomy,
        obiektFizyczny,
        usługa,
        oprogramowanie,
        muzyka,
        obrazNieruchomy,
        tekst
    }
}
