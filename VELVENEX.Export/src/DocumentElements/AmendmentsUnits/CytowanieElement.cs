using System.Xml.Linq;
using Aspose.Words;
using CommonShared.Attributes;

namespace VELVENEX.Export.DocumentElements.AmendmentsUnits;

/// <summary>
/// Element "cytowanieelement".
/// </summary>
[ElementName("element")]
public class CytowanieElement : DocumentElement
{
    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="element">Element XElement.</param>
    /// <param name="builder">Builder.</param>
    public CytowanieElement(XElement element, LegalActBuilder builder)
        : base("element", element, builder)
    {
    }

    /// <summary>
    /// Metoda generująca element w docelowej postaci z zawartości poszczególnych elementów podrzędnych.
    /// </summary>
    /// <returns>Obiekt klasy DocumentElement reprezentujący element.</returns>
    public override DocumentElement Execute()
    {
        // Only writes the child nodes; the surrounding quotation element adds the marks and
        // punctuation.
        ExecuteNodes();

        return this;
    }
}
