using System.Drawing;
using System.Linq;
using System.Xml.Linq;

namespace System.Windows.Forms
{
    public static partial class TreeViewUtils
    {
        /// <summary>
        /// Adds a node for the element and then, through buildTree, for its children. The first
        /// node (no parent) stands for the document body; below it only elements with a class and
        /// an id are units of the act, and their "nr"/"nrl" and "text" parts give the node's
        /// caption instead of nodes of their own. The node's Name is the element id, which
        /// SaveTreeState keys on. A class with no image in elementImages is drawn in inactiveColor.
        /// </summary>
        private static void appendTreeNode(TreeView tv, XElement element, TreeNode parentNode, ImageList elementImages, Color foreColor, Color inactiveColor)
        {
            if (element == null)
            {
                return;
            }

            string className = (string)element.Attribute("class");
            string id = (string)element.Attribute("id");
            if (parentNode != null && (string.IsNullOrEmpty(className) || string.IsNullOrEmpty(id) || className == "nr" || className == "nrl" || className == "text"))
            {
                return;
            }

            var tag = new TreeNodeTag
            {
                LocalName = parentNode == null ? "root" : className,
                Id = id,
                Number = partText(element, "nr") ?? partText(element, "nrl"),
                InnerText = partText(element, "text") ?? string.Empty,
            };
            tag.Path = parentNode == null ? tag.LocalName : ((TreeNodeTag)parentNode.Tag).Path + "/" + tag.LocalName;

            string caption = string.IsNullOrEmpty(tag.Number) ? tag.LocalName : tag.Number;
            if (!string.IsNullOrEmpty(tag.InnerText))
            {
                caption += " " + tag.InnertextToolTip;
            }

            var node = new TreeNode(caption) { Name = id ?? string.Empty, Tag = tag, ToolTipText = tag.InnertextToolTip };
            int image = elementImages == null ? -1 : elementImages.GetImageByName(tag.LocalName);
            if (image >= 0)
            {
                node.ImageIndex = image;
                node.SelectedImageIndex = image;
            }

            node.ForeColor = image >= 0 ? foreColor : inactiveColor;

            if (parentNode == null)
            {
                tv.Nodes.Add(node);
            }
            else
            {
                parentNode.Nodes.Add(node);
            }

            buildTree(tv, element, node, elementImages, foreColor, inactiveColor);
        }

        /// <summary>
        /// Trimmed text of the element's first direct child of the given class, or null.
        /// </summary>
        private static string partText(XElement element, string className)
        {
            XElement part = element.Elements().FirstOrDefault(xe => (string)xe.Attribute("class") == className);
            return part == null ? null : part.Value.Trim();
        }
    }
}
