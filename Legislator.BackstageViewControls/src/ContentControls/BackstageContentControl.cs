using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Legislator.BackstageViewControls.Controllers;

namespace Legislator.BackstageViewControls.ContentControls
{
    /// <summary>
    /// The right pane of a backstage tab: headers, each over a block of tiles, one below the
    /// other (the layout of the former NewFileControl).
    /// </summary>
    public class BackstageContentControl : XtraUserControl
    {
        public const int TILE_WIDTH = 350;
        public const int TILE_HEIGHT = 64;

        public BackstageContentControl()
        {
            Body = new FlowLayoutPanel() { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, Padding = new Padding(10) };
            Controls.Add(Body);
            BackColor = SystemColors.Window;
            Margin = new Padding(0);
        }

        protected FlowLayoutPanel Body { get; }

        /// <summary>
        /// Scrolls the item of that name into view.
        /// </summary>
        public void ShowItem(string name)
        {
            var found = string.IsNullOrEmpty(name) ? new Control[0] : Body.Controls.Find(name, true);
            if (found.Length > 0)
                Body.ScrollControlIntoView(found[0]);
        }

        public LabelControl AddHeader(string text)
        {
            var header = new LabelControl()
            {
                Text = "   " + text,
                AutoSizeMode = LabelAutoSizeMode.None,
                LineVisible = true,
                LineLocation = LineLocation.Bottom,
                LineOrientation = LabelLineOrientation.Horizontal,
                Size = new Size(2 * TILE_WIDTH + 20, 32),
                Padding = new Padding(5, 0, 0, 0)
            };
            header.Appearance.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            Body.Controls.Add(header);
            return header;
        }

        /// <summary>
        /// Adds the tiles two in a row. Each tile carries the name of the item it stands for.
        /// </summary>
        public FlowLayoutPanel AddTiles(params SimpleButton[] tiles)
        {
            var panel = new FlowLayoutPanel()
            {
                FlowDirection = FlowDirection.LeftToRight,
                WrapContents = true,
                Size = new Size(2 * (TILE_WIDTH + 6) + 8, ((tiles.Length + 1) / 2) * (TILE_HEIGHT + 6) + 6)
            };
            panel.Controls.AddRange(tiles);
            Body.Controls.Add(panel);
            return panel;
        }

        public static SimpleButton CreateTile(string name, string header, string description, EventHandler click)
        {
            var tile = new SimpleButton()
            {
                Name = name,
                Text = string.IsNullOrEmpty(description) ? header : header + Environment.NewLine + description,
                TextAlign = ContentAlignment.MiddleLeft,
                Size = new Size(TILE_WIDTH, TILE_HEIGHT),
                Margin = new Padding(3)
            };
            tile.Click += click;
            return tile;
        }

        /// <summary>
        /// A tile whose click raises the controller's item-click event of the same name.
        /// </summary>
        public static SimpleButton CreateTile(ItemClickControllerBase controller, string name, string header, string description)
        {
            return CreateTile(name, header, description, (sender, e) => controller.RaiseItemClick(name));
        }
    }
}
