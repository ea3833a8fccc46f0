/*
 * Renders a GalleryItemButton into a bitmap by calling its protected OnPaint from a subclass, then
 * counts strongly red pixels to tell whether the simple text was drawn in ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Tests.SystemPart
{
    public class GalleryItemButtonTests
    {
        private class PaintedButton : GalleryItemButton
        {
            public int RedPixels()
            {
                using (var bitmap = new Bitmap(Width, Height))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        // A white background first, so that any red can only come from the
                        // button's own painting.
                        g.Clear(Color.White);
                        OnPaint(new PaintEventArgs(g, ClientRectangle));
                    }
                    int count = 0;
                    for (int x = 0; x < bitmap.Width; x++)
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            Color p = bitmap.GetPixel(x, y);
                            // Loose bounds also count anti-aliased edge pixels: (255, 0, 0) and
                            // (200, 60, 60) both count, while white (255, 255, 255) and grey (128,
                            // 128, 128) do not.
                            if (p.R > 150 && p.G < 100 && p.B < 100) count++;
                        }
                    return count;
                }
            }
        }

        [Fact]
        public void SimpleTextIsDrawnInForeColorOnlyWhileEnabled()
        {
            var button = new PaintedButton
            {
                HeaderText = "§",
                ShowSimpleText = true,
                ForeColor = Color.Red,
                Font = new Font(FontFamily.GenericSansSerif, 16),
                Width = 32,
                Height = 32
            };

            Assert.True(button.RedPixels() > 0);
            button.Enabled = false;
            // Disabled, the same button must paint no red pixel at all.
            Assert.Equal(0, button.RedPixels());
        }
    }
}
