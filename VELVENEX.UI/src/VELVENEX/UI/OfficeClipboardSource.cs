/*
 * Names the paste modes for clipboard content; each Description attribute holds the Polish caption
 * for that mode, empty for None.
 */
using System.ComponentModel;

namespace VELVENEX.UI
{
  public enum OfficeClipboardSource
  {
    [Description("Wklej jako tekst")]
    Text,
    [Description("Wklej jako tekst z formatowaniem")]
    FormattedText,
    [Description("Wklej i rozpoznaj tekst")]
    AnalizeText,
    [Description("Wklej jako obraz")]
    Image,
    [Description("Wklej jako tabelę")]
    Table,
    [Description("")]
    None
  }
}
