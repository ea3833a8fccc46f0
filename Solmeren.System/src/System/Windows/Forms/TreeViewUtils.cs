/*
 * Builds a TreeView from the body of an XHTML document, which is either loaded from a file or
 * passed in as an XElement. Both public BuildTree overloads funnel into one private method. That
 * method saves the tree's expansion state, hides and clears the tree, and appends nodes for the
 * body element. It then restores the saved state and expands the first root. buildTree walks an
 * element's direct children and appends each one under a given parent node. TreeNodeTag carries
 * per-node data, including a shortened tooltip form of the inner text.
 */
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;

namespace System.Windows.Forms
{
    public class TreeNodeTag
    {
        public HtmlElement HTMLElement { get; set; }

        public string LocalName { get; set; }

        public string Number { get; set; }

        public string Path { get; set; }

        public string Id { get; set; }

        public string InnerText { get; set; }

        /// <summary>
        /// Longer text is cut to 50 characters plus "...", so 60 characters become 53. Text of 50
        /// or fewer characters is returned unchanged, and null or empty text gives an empty string.
        /// </summary>
        public string InnertextToolTip
        {
            get
            {
                if (!string.IsNullOrEmpty(this.InnerText))
                {
                    if (this.InnerText.Length > 50)
                    {
                        return this.InnerText.Substring(0, 50) + "...";
                    }
                    return this.InnerText;
                }
                return string.Empty;
            }
        }
    }

    public static partial class TreeViewUtils
    {
        public static void BuildTree(TreeView tv, string htmlFilePath, ImageList elementImages, Color foreColor, Color inactiveColor)
        {
            BuildTree(tv, null, htmlFilePath, elementImages, foreColor, inactiveColor);
        }

        public static void BuildTree(TreeView tv, XElement htmlElement, ImageList elementImages, Color foreColor, Color inactiveColor)
        {
            BuildTree(tv, htmlElement, null, elementImages, foreColor, inactiveColor);
        }

        private static void BuildTree(TreeView tv, XElement htmlElement, string htmlFilePath, ImageList elementImages, Color foreColor, Color inactiveColor)
        {
            if (tv != null)
            {
                try
                {
                    // The state is captured before Clear so that expanded branches survive the
                    // rebuild.
                    var savedState = tv.SaveTreeState();
                    tv.SuspendLayout();
                    tv.Visible = false;
                    Application.DoEvents();
                    tv.Nodes.Clear();

                    // A passed element takes precedence, and the file is read only when none was
                    // given. A missing file leaves the tree empty.
                    if (htmlElement == null)
                    {
                        if (System.IO.File.Exists(htmlFilePath))
                        {
                            htmlElement = XElement.Load(htmlFilePath);
                        }
                    }
                    if (htmlElement != null)
                    {
                        // The body is looked up in the root's own namespace, so XHTML with a
                        // default namespace still matches. If there is no body, null is passed.
                        appendTreeNode(
                            tv,
                            htmlElement.Element(XName.Get("body", htmlElement.Name.NamespaceName)),
                            null,
                            elementImages,
                            foreColor,
                            inactiveColor);
                    }

                    tv.RestoreTreeState(savedState);
                    // The empty catch swallows the index error raised when the rebuilt tree has no
                    // nodes.
                    try
                    {
                        if (!tv.Nodes[0].IsExpanded)
                        {
                            tv.Nodes[0].Expand();
                        }
                    }
                    catch { }

                }
                finally
                {
                    // Runs even if loading the XML throws, so the tree is never left hidden with
                    // its layout suspended.
                    tv.Visible = true;
                    tv.ResumeLayout(false);
                    Application.DoEvents();
                }
            }
        }

        private static void buildTree(TreeView tv, XElement element, TreeNode node, ImageList elementImages, Color foreColor, Color inactiveColor)
        {
            // Null or childless elements add nothing. ToArray takes the children into an array
            // before any node is appended.
            if ((element != null) && element.HasElements)
            {
                var elements = element.Elements().ToArray();
                for (int i = 0; i < elements.Length; i++)
                {
                    appendTreeNode(tv, elements[i], node, elementImages, foreColor, inactiveColor);
                }
            }
        }
    }
}
