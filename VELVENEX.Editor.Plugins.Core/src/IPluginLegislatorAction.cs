/*
 * One plugin command: caption, description, icons in three sizes, button location and order,
 * visibility and enabled state, and an Execute that returns an object.
 */
using System.Drawing;

namespace VELVENEX.Editor.Plugins.Core
{
    public interface IPluginLegislatorAction
    {
        string Caption { get; }
        string Description { get; }
        Bitmap Icon16 { get; }
        Bitmap Icon32 { get; }
        Bitmap Icon48 { get; }
        ActionButtonLocation ButtonLocation { get; }
        int ButtonOrder { get; }

        bool Visible { get; }
        bool Enabled { get; }
        string MoreInfoUrl { get; }

        object Execute();
    }
}
