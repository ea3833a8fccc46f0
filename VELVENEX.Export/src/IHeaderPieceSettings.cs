using System;
using System.Xml.Linq;

namespace VELVENEX.Export
{
    /// <summary>
    /// Ustawienia grafiki wychodzącej poza obszar dokumentu
    /// </summary>
    public interface IHeaderPieceSettings
    {
        /// <summary>
        /// Ustawienia redakcji aktu prawnego
        /// </summary>
        IRedactionSettings RedactionSettings { get; }

        /// <summary>
        /// Wielkość czcionki ciągu znaków wyświetlanego obok godła
        /// </summary>
        float JournalOfficeNameFontSize { get; set; }

        /// <summary>
        /// Odległość do góry ciągu znaków wyświetlanego obok godła w punktach
        /// </summary>
        int JournalOfficeNameTopMargin { get; set; }

        /// <summary>
        /// Odległość do lewej ciągu znaków wyświetlanego obok godła w punktach
        /// </summary>
        int JournalOfficeNameLeftMargin { get; set; }

        /// <summary>
        /// Nazwa dodatkowego elementu nagłówka wyświetlanego u góry dokumentu
        /// </summary>
        string JournalOfficeName { get; set; }

        /// <summary>
        /// Font size for the publisher office name.
        /// </summary>
        float GetOfficeFontSize();

        /// <summary>
        /// Font size for the journal name.
        /// </summary>
        float GetJournalNameFontSize();

        /// <summary>
        /// Zwraca współrzędną wysokości nazwy dziennika pobraną z rodzaju PDFa
        /// </summary>
        float JournalNameY { get; }

        /// <summary>
        /// Nazwa wydawcy powinna być wyrysowana w linii pliku PDF zgodnie z formatowaniem
        /// </summary>
        bool DrawPublisherNameInToLine { get; }

        /// <summary>
        /// Zwraca współrzędną wysokości nazwy wydawcy pobraną z rodzaju PDFa
        /// </summary>
        float PublisherNameY { get; }

        /// <summary>
        /// Zwraca współrzędną wysokości nazwy miejscowości pobraną z rodzaju PDFa
        /// </summary>
        float CityY { get; }

        /// <summary>
        /// Zwraca współrzędną wysokości pozycji pobraną z rodzaju PDFa
        /// </summary>
        float PositionNumberY { get; }

        /// <summary>
        /// Zwraca współrzędną wysokości linii na rzadzie PDFa
        /// </summary>
        float LineY { get; }

        /// <summary>
        /// Metoda używana do zapisu konfiguracji convertera do xml'a
        /// </summary>
        XElement GetXml();

        /// <summary>
        /// Metoda używana do załadowania konfiguracji konwertera
        /// </summary>
        void Load(XElement xml);

        /// <summary>
        /// Splits the publisher office name into two header lines. Both out values are always
        /// assigned, as C# requires of out parameters.
        /// </summary>
        void GetPublisherOfficeNameSplited(out String firstLine, out String secondLine);
    }
}
