/*
 * Walks a WinForms tree depth-first and sets each node's StateImageIndex from the Type of the
 * preview in its tag. ELM_SPOLECZNOSC_TERYTORIALNA gives 0, ELM_ORGAN gives 1, and the four types
 * in the third test give 2. Any other type leaves the index as it was.
 */
using System.Windows.Forms;
using VELVENEX.Editor.Sollalor.Data;
using VELVENEX.Editor.Services.DALDADOR.OrganizationalStructureService;

namespace VELVENEX.Editor.Sollalor.OrganizationalStructureManagers
{
    /// <summary>
    /// Klasa sprawdzająca i ustawiająca wartości w polu StateImageIndex
    /// </summary>
    public class OrganizationalStructureTreeImageIndexSetter
    {
        /// <summary>
        /// Entry point for a whole tree. Each root goes to the node overload, which recurses into
        /// its descendants itself.
        /// </summary>
        public void SetImageIndex(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                SetImageIndex(node);
            }
        }

        public void SetImageIndex(TreeNode node)
        {
            // Each node's Tag must be an OrganizationalStructureTreeElement. Any other object
            // makes the cast throw, and a null Tag throws on the next line.
            var treeElement = (OrganizationalStructureTreeElement)node.Tag;
            var preview = treeElement.Tag;

            // Returning here also skips the node's children, so a node without a preview leaves
            // its whole subtree unchanged.
            if (preview == null)
            {
                return;
            }

            if(preview.Type == OrganizationalStructureElementType.ELM_SPOLECZNOSC_TERYTORIALNA)
            {
                node.StateImageIndex = 0;
            }
            else if(preview.Type == OrganizationalStructureElementType.ELM_ORGAN)
            {
                node.StateImageIndex = 1;
            }
            else if (preview.Type == OrganizationalStructureElementType.ELM_WYDZIAL || preview.Type == OrganizationalStructureElementType.ELM_NIEKTORE_WYDZIALY_KWI || 
                preview.Type == OrganizationalStructureElementType.ELM_WYDZIAL_DS_FINANSSOW_INTERESANTOW || preview.Type == OrganizationalStructureElementType.ELM_WYDZIAL_KONTROLI)
            {
                node.StateImageIndex = 2;
            }

            foreach (TreeNode child in node.Nodes)
            {
                SetImageIndex(child as TreeNode);
            }
        }
    }
}
