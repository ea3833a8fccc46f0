/*
 * Defines journal enumerations for attachment kinds, time period units, legal act statuses and
 * page formats. Most members carry a Description attribute with Polish display text, so a readable
 * label can be shown while the stored value stays numeric.
 */
using System.ComponentModel;

namespace Solmeren.ProjectsCommon.Journal
{
    /// <summary>
    /// Values are explicit: 0 and 1, then 10 through 24, with 2–9 left unassigned. Because each
    /// number is a literal, reordering or adding members does not change existing values. None (0)
    /// is the default value and is described as a user attachment.
    /// </summary>
    public enum JournalAttachmentType
    {
        [Description("Załącznik użytkownika")]
        None = 0,

        [Description("Wygenerowany na podstawie xmla dokument docx")]
        GeneratedDocx = 1,

        [Description("Niepodpisany dziennik.zip")]
        JournalUnsignedZip = 10,

        [Description("Podpisany dziennik.zip")]
        JournalSignedZip = 11,

        [Description("Plik dziennik.pdf")]
        JournalPDF = 12,

        [Description("Plik dziennik.pdf.sig lub xades")]
        JournalPDFSigned = 13,

        [Description("Plik certyfikatu")]
        CertyficateFile = 14,

        [Description("Plik Viza aktu XML")]
        Visa = 15,

        [Description("Plik Viza aktu HTML")]
        VisaHtml = 16,

        [Description("Plik skorowidza elektronicznego dziennika")]
        KeywordIndexFile = 17,

        [Description("Spkowane pliki aktu")]
        ZippedActFiles = 18,

        [Description("Paczka publikacyjna")]
        PublicationPackageZip = 19,

        [Description("Podpisana paczka aktu")]
        SignedActPackage = 20,

        [Description("plik aktu do publikacji akt.pdf tworzony ręcznie")]
        ActManualPreparePDF = 21,

        [Description("Plik skorowidza papierowego dziennika")]
        IndexPDF = 22,

        [Description("Plik podpisu skorowidza papierowego dziennika")]
        IndexXades = 23,

        [Description("Plik różnicowy lapxa")]
        Differentailfile = 24,

    }


    /// <summary>
    /// Units run from smallest (Minutes = 0) to largest (Years = 4).
    /// </summary>
    public enum LatacyPeriod
    {
        [Description("Minuty")]
        Minutes = 0,

        [Description("Godziny")]
        Hours = 1,

        [Description("Dni")]
        Days = 2,

        [Description("Miesiące")]
        Months = 3,

        [Description("Lata")]
        Years = 4
    }

    /// <summary>
    /// Codes run from 0 to 8 with no gaps, and Published (8) is the last.
    /// </summary>
    public enum LegalActStatuses
    {

        [Description("Oczekujący")]
        Waiting = 0,   
     
        [Description("Przyjęty do realizacji")]
        Received = 1,   
    
        [Description("Odmowa realizacji")]
        Rejected = 2,   

        [Description("Wycofany przez wnioskodawcę")]
        Retreated = 3,   
  
        [Description("Wstrzymany")]
        Postponed = 4,  
     
        [Description("Zakwestionowany")]   
        Controverted=5,

        [Description("Do złożenia w dzienniku")] 
        ToPublish=6,

        [Description("W trakcie składania")]      
        FoldingPhase = 7,

        [Description("Ogłoszony")]      
        Published = 8,      
    }


    /// <summary>
    /// Numbering starts at 1, so default(PageFormatEnum), which is 0, matches neither A3 nor A4.
    /// </summary>
    public enum PageFormatEnum
    {
        A3 = 1,
        A4 = 2,
    }
}
