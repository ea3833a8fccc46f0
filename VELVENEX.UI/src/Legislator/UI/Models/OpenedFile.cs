using Solmeren.Core.UI.Views;
using System.Windows.Forms;

namespace Legislator.UI.Models
{
  /// <summary>
  /// Model używany przez zdarzenie OnOpenedFile zdarzenie w MainFormController
  /// Służy do przekazania kluczowych informacji do powłoki po otwarciu dokumentu. 
  /// </summary>
  public class OpenedFile : IOpenedFile
  {
    /// <summary>
    /// Czy operacja otwarcia dokumentu zakończyła się sukcesem tj. w powłoce umieszczono dokument 
    /// </summary>
    public bool Succeed { get; set; }
    /// <summary>
    /// Ścieżka otwartego pliku
    /// </summary>
    public string FilePath { get; set; }
    /// <summary>
    /// Formularz dokumentu w powłoce
    /// </summary>
    public Form EditorForm { get; set; }

    /// <summary>
    /// Marks a document opened as a Magic file, so the shell can treat it separately from ordinary
    /// documents.
    /// </summary>
    public bool IsMagicFile { get; set; }
  }
}
