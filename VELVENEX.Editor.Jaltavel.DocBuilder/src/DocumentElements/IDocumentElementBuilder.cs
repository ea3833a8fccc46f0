using Aspose.Words.Tables;
using Aspose.Words;
using VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Citation;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements
{
    /// <summary>
    /// Jest to interfejs budowy elementu dokumentu i zawartości tego elementu
    /// </summary>
    public interface IDocumentElementBuilder
    {
        /// <summary>
        /// Wykonuje budowę struktur wewnętrznych dla odpowiednich struktur biblteki Aspose reprezentujących element np. akapit 
        /// i dodaje te struktury do odpowiednich struktur biblteki Aspose 
        /// reprezentujących kontener, do którego zostanie włączony ten element dokumentu (na przykład komórwka tabeli lub dokument.
        /// Wykonuje budowę wszystkich wymaganych struktur Aspose niezbędnych dla bieżącego elementu dokumentu (na przykłąd odstęp tekstu od lewej) oraz  
        /// oraz struktur dla dzieci (jeśli są) bieżącego elementu (na przykładu rola tekstu lub inny band)
        /// </summary>
        /// <returns>Zawsze zwraca true</returns>
        bool Execute();

        /// <summary>
        /// Obiekt przechowujący wszystkie niezbędne dane do zbudowania cytowania
        /// </summary>
        CitationElement CurrentCitationElement { get; set; }

        /// <summary>
        /// True while a citation is being built through CurrentCitationElement.
        /// </summary>
        bool IsExecutingCitation { get; }

        /// <summary>
        /// Używana przez różne inne buildery - dodaje do tabeli kolejny wiersz
        /// </summary>
        Row BuilderEndRow();
        /// <summary>
        /// Sets the line style of the borders on the cell that is currently being formatted.
        /// </summary>
        void SetCelFormatBordersLineStyle(LineStyle LineStyle);

        /// <summary>
        /// Używana przez różne inne buildery dodaje nowy wiersz lub nową komórkę
        /// </summary>
        void BuilderInsertBreak(BreakType breakType);
        
        /// <summary>
        /// Inserts a cell into the table that is currently open and returns it.
        /// </summary>
        Cell BuilderInsertCell();

        /// <summary>
        /// Formatting of the current cell; changes made here apply to the cells inserted after it.
        /// </summary>
        CellFormat BuilderCellFormat { get; }
        
        /// <summary>
        /// A property that can only be set, so the width cannot be read back through this
        /// interface.
        /// </summary>
        PreferredWidth SetBuilderCellFormatPreferredWidth
        {
            set;
        }

        /// <summary>
        /// The source XML element that this builder turns into document content.
        /// </summary>
        XElement XmlDocument { get; }
    }
}
