/*
 * Checks that SymbolControl raises SymbolChanged and sets SelectedSymbol both for a symbol button
 * in its flow panel and for the single button in its other panel. Clicks are driven through
 * Control's protected OnClick, so no window or mouse input is needed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VELVENEX.Editor.Core.Controls;
using Xunit;

namespace Tests.EditorCore
{
    public class SymbolControlTests
    {
        private static void Click(Control button)
        {
            // OnClick is protected, so it is reached by reflection; invoking it raises the Click
            // event exactly as a real click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void ClickingASymbolButtonReportsItsSymbolAndTheMoreButtonReportsMore()
        {
            var symbols = new SymbolControl();
            int changes = 0;
            symbols.SymbolChanged += (s, e) => changes++;
            // The symbol buttons are the ones inside the single flow panel; the other panel holds
            // only the button that reports MORE.
            var buttons = symbols.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<GalleryItemButton>().ToList();

            Click(buttons.First(b => b.HeaderText == "€"));
            Assert.Equal("€", symbols.SelectedSymbol);

            Click(symbols.Controls.OfType<Panel>().Where(p => !(p is FlowLayoutPanel)).SelectMany(p => p.Controls.OfType<GalleryItemButton>()).Single());
            Assert.Equal("MORE", symbols.SelectedSymbol);
            Assert.Equal(2, changes);
        }
    }
}
