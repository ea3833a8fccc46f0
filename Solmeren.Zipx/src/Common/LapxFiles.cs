using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;
using Solmeren.Zipx.Package;
using Solmeren.Zipx.Package.Properties.RelationsElements;

namespace Solmeren.Zipx.Common
{
    /// <summary>
    /// Legacy part types kept only for compatibility. Numbered values must keep their numbers.
    /// Entries from FOLDER_METADATA onward are numbered implicitly from 12, so inserting an entry
    /// would shift them.
    /// </summary>
    [Obsolete("Pozostawione w celach zgodności z e-Redakcją. Należy korzystać ze stałych ZipxFiles.")]
    public enum LapxFileElementType
    {
        [Description("Nie określony typ")]
        NONE = 0,
        
        /// <summary>
        /// Jako plik główny  nieznana wartość.
        /// </summary>        
        [Description("Plik główny XML")]
        XML = 1,

        /// <summary>
        /// Jako plik główny - AKT.PDF
        /// </summary>        
        [Description("Plik główny PDF")]
        PDF = 2,
                
        [Description("Plik załącznika aktu")]
        ATTACHMENT = 3,

        [Description("Plik graficzny włączony w treść aktu")]
        ATTACHMENT_INCLUDED = 4,

        /// <summary>
        /// Włączony na stałe w plik.
        /// </summary>
        [Description("Plik pomocniczy")]
        OTHER = 5,

        [Description("Plik HTML w wersji do wydruku")]
        HTML_PRINTABLE = 6,        
        
        [Description("Plik LAPX")]
        LAPX = 7,

        [Description("Plik LAPX tekstu źródłowego nowelizacji")]
        SOURCE = 8,

        [Description("Podpis")]
        SIGNATURE = 9,

        [Description("Ustawienia dokumentu XML")]
        DOCUMENT_OPTIONS = 10,            

        [Description("Plik HTML w wersji do edycji")]
        HTML_EDITABLE = 11,

        [Description("Plik metadanych aktów źródłowych nowelizacji")]
        FOLDER_METADATA,

        /// <summary>
        /// rezerwa
        /// </summary>
        [Description("Plik WordML w wersji do edycji")]
        WORDML,

        [Description("Wiadomość email do instytucji")]
        EMAIL_MESSAGE,

        [Description("Treści przypisów")]
        FOOTNOTES,

        [Description("Plik zip MELBEREL")]
        MELBEREL_ZIP,

        /// <summary>
        /// Plik XML umieszczany w pliku LAPX pomocniczy przy edycji
        /// </summary>
        [Description("Plik pomocniczy edycji zipx")]
        ZIPX_EDITION_XML
    }

    /// <summary>
    /// Legacy values numbered implicitly from 0, so their order is their value.
    /// </summary>
    [Obsolete("Pozostawione w celach zgodności z e-Redakcją")]
    public enum LapxVerifyResult
    {
        [Description("")]
        None = 0,
        [Description("Oryginalny plik LAPX Edytora Aktów Prawnych XML")]
        Orginal,
        [Description("Oryginalny plik LAPX Edytora Aktów Prawnych XML. Plik został podpisany, lecz sygnatura tego podpisu jest niepoprawna")]
        InvalidAndOrginal,
        [Description("Plik został podpisany, lecz nie jest to oryginalny plik Edytora Aktów Prawnych XML")]
        Fake,
        [Description("Plik został podpisany, lecz sygnatura tego podpisu jest niepoprawna. Ponadto nie jest to oryginalny plik Edytora Aktów Prawnych XML")]
        InvalidAndFake,
        [Description("Plik LAPX nie został podpisany. Prawdopodobnie plik został wytworzony w nieoryginalnym oprogramowaniu lub pochodzi on ze starej wersji Edytora Aktów Prawnych XML.")]
        NotSigned
    }

    /// <summary>
    /// Wersja edytora 
    /// </summary>
    public enum EditorVersion
    {
        [Description("Nieznany")]
        OTHER,

        [Description("SOLMEREN")]
        SOLMEREN,

        [Description("MELBEREL")]
        MELBEREL,
        [Description("Edicta")]
        Edicta,

        [Description("MSWIA")]
        MSWIA
    }

    /// <summary>
    /// Interfejs XML dla plików innych niż AKT.XML, AKT.PDF, AKT.HTML.
    /// </summary>
    public interface IXmlInfo
    {
        string FileName { get; }

        string Id { get; }

        string Number { get; }
        /// <summary>
        /// 1 - format
        /// 2 - część
        /// 3 - załącznik
        /// 4 - załącznik binarny
        /// 5 - załącznik opisowy
        /// 6 - uzasadnienie
        /// 7 - dokument główny
        /// </summary>
        InternalRelationType RelationType { get; set; }

        string Title { get; }

        /// <summary>
        /// Dla XMLa ma wartość TAK jeżeli plik oryginał wymaga narysowania nagłówka ze strony 
        /// proczołowej na którym ma być uzasadnienie (lub załącznik).
        /// W przeciwny przypadku XML nie wymaga narysowania nagłówka zymagającego wieloktrotność linii na prawo od centrum.
        /// W tym celu np. VELVENEX2 zdefiniuje w arkuszu pdf.css osobny styl a w nim wyspecyfikuje linię b dla mTop jak narysować ten nagłówek.             
        /// </summary>
        bool DrawBinaryHeader { get; }


        XElement Xml { get; set; }

        IXmlInfo Parent { get; }

        /// <summary>
        /// The export (VELVENEX.Export) draws the title of a binary attachment.
        /// </summary>
        bool DrawBinaryTitle { get; }

        /// <summary>
        /// The export (VELVENEX.Export) draws a binary attachment as a link to its file.
        /// </summary>
        bool DrawBinaryAsLink { get; }

        bool IsJustification { get; }

        /// <summary>
        /// The part is the regulatory impact assessment (OSR).
        /// </summary>
        bool IsOsr { get; }

        /// <summary>
        /// Paper size and orientation of the part, when it has its own.
        /// </summary>
        System.Drawing.Printing.PaperKind? Kind { get; }

        CommonShared.Enumerations.PageOrientationOptions? Orientation { get; }

        /// <summary>
        /// The number with the numbers of the parent parts before it, e.g. "2.1".
        /// </summary>
        string GetFullNumber();

        /// <summary>
        /// Wczytaj z pliku LAPX wszystkie pliki podrzędne.
        /// </summary>
        /// <param name="xmlText"></param>
        /// <param name="relations">lista relacji bezpośrednich z uwzględnieniem udziału uzasadnienia w generowaniu dokumentu.</param>
        /// <returns></returns>
        IEnumerable<IXmlInfo> GetAllParts(string xmlText, InternalRelations relations, bool generateJustificationWithMainDocument);
    }


    /// <summary>
    /// Przekazuje informację o dostarczeniu plików dla pliku ZIPX.
    /// </summary>
    public interface IInternalFilesController
    {
        /// <summary>
        /// Called to add the internal files of a package during conversion.
        /// </summary>
        void CreateInternalFiles(IZipxFile zipx);
        XElement GetDefaultFormatting();
    }
}
