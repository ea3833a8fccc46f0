/*
 * Lays out 32 clickable colour swatches in a grid, with a button for more colours below them. Each
 * swatch holds its colour in its BackColor. A click copies that colour into SelectedColor and then
 * raises ColorChanged, so handlers read SelectedColor. The button only raises CustomColorChanged
 * and leaves SelectedColor unchanged, so the handler of that event must pick the colour itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Controls
{
    /// <summary>
    /// The colour palette shown in the drop-down of a ChangeColorButton: a click on a swatch picks its colour and
    /// raises ColorChanged; the button below the swatches asks for a colour of the user's own (CustomColorChanged).
    /// </summary>
    internal class ChangeColorControl : UserControl
    {
        /// <summary>
        /// The 32 colours are placed row by row, eight per row, which fills exactly four rows.
        /// </summary>
        private static readonly Color[] Palette =
        {
            Color.Black, Color.DimGray, Color.Gray, Color.DarkGray, Color.Silver, Color.LightGray, Color.Gainsboro, Color.White,
            Color.DarkRed, Color.Red, Color.OrangeRed, Color.Orange, Color.Gold, Color.Yellow, Color.YellowGreen, Color.Green,
            Color.DarkGreen, Color.SeaGreen, Color.Teal, Color.DarkCyan, Color.Cyan, Color.DeepSkyBlue, Color.Blue, Color.Navy,
            Color.DarkBlue, Color.Indigo, Color.Purple, Color.DarkMagenta, Color.Magenta, Color.DeepPink, Color.Brown, Color.Maroon
        };

        private const int Columns = 8;

        public event EventHandler ColorChanged;

        public event EventHandler CustomColorChanged;

        public Color SelectedColor { get; private set; }

        public ChangeColorControl()
        {
            var swatches = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = Columns,
                RowCount = (Palette.Length + Columns - 1) / Columns,
                Padding = new Padding(4)
            };
            // Every column gets the same percentage width (12.5%) and every row the same height
            // (25%), so all cells stay equal in size when the control is resized.
            for (int i = 0; i < swatches.ColumnCount; i++)
            {
                swatches.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / swatches.ColumnCount));
            }
            for (int i = 0; i < swatches.RowCount; i++)
            {
                swatches.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / swatches.RowCount));
            }

            foreach (Color color in Palette)
            {
                var swatch = new Panel
                {
                    BackColor = color,
                    BorderStyle = BorderStyle.FixedSingle,
                    Dock = DockStyle.Fill,
                    Margin = new Padding(2),
                    Cursor = Cursors.Hand
                };
                swatch.Click += (sender, e) =>
                {
                    // The colour is read from the clicked panel rather than from the loop
                    // variable. SelectedColor is set before the event is raised, so handlers see
                    // the new value.
                    SelectedColor = ((Control)sender).BackColor;
                    ColorChanged?.Invoke(this, EventArgs.Empty);
                };
                swatches.Controls.Add(swatch);
            }

            var more = new Button
            {
                Text = "Więcej kolorów...",
                Dock = DockStyle.Bottom,
                Height = 28
            };
            // SelectedColor is not changed here; handlers of CustomColorChanged must get the
            // colour some other way.
            more.Click += (sender, e) => CustomColorChanged?.Invoke(this, EventArgs.Empty);

            // The button is docked to the bottom, and the swatch table fills the space left above
            // it.
            Controls.Add(swatches);
            Controls.Add(more);
        }
    }
}
