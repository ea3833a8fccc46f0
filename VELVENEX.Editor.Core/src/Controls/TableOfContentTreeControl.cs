using System.ComponentModel;
using System.Windows.Forms;
using Solmeren.Core.UI.Controls;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Common.LegalActXml;
using VELVENEX.Editor.Core.Data;
using Solmeren.CommonClasses;
using Solmeren.Core.UI.Forms;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// Kontrolka wyświetlająca spis treści w wersji drzewa. Przeznaczone do użycia przez kontrolkę editora. Nie ma żadnej samodzielnej funkcjonalności.
    /// </summary>
    public partial class TableOfContentTreeControl  : TreeViewBaseControl<TableOfContentTreeElement, TableOfContentTreeElement>
    {
        /// <summary>
        /// Selects the element's node (raising AfterSelect); null clears the selection.
        /// </summary>
        public void SelectElement(TableOfContentTreeElement element)
        {
            SetSelectedTreeNode(element);
        }
    }
}
