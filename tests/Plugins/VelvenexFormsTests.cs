/*
 * Exercises the skin handling of VelvenexBaseXtraForm, the control lookup in
 * VelvenexBaseFormHelper and the Html2Xhtml conversion. The skin test shows both forms and
 * attaches the child to its MDI parent before checking colours. The child's second skin only
 * reaches its labels after the parent raises its skin change.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using VELVENEX;
using Xunit;

namespace Tests.Plugins
{
    public class VelvenexFormsTests
    {
        [Fact]
        public void DarkRoomFormShowsLightLabelsUntilItsMdiParentPassesOnASkinChange()
        {
            using (var parent = new VelvenexBaseXtraForm { IsMdiContainer = true })
            using (var child = new VelvenexBaseXtraForm())
            {
                var label = new Label { Text = "a" };
                var link = new LabelControl { Text = "b", Cursor = Cursors.Hand };
                child.Controls.Add(label);
                child.Controls.Add(link);
                child.LookAndFeel.SetSkinStyle("DarkRoom");
                // The child has the DarkRoom skin before it is attached. The colours asserted
                // below show that both the plain label and the hand-cursor LabelControl are set to
                // WhiteSmoke under that skin.
                child.MdiParent = parent;
                parent.Show();
                child.Show();

                Assert.Equal(Color.WhiteSmoke, label.ForeColor);
                Assert.Equal(Color.WhiteSmoke, link.ForeColor);

                // Only the child's skin is changed here. The colours are updated once the parent
                // calls RaiseSkinChanged: the hand-cursor label goes back to HotTrack and the
                // plain label to ControlText.
                child.LookAndFeel.SetSkinStyle("Office 2013 Dark Gray");
                parent.RaiseSkinChanged();

                Assert.Equal(Color.FromKnownColor(KnownColor.ControlText), label.ForeColor);
                Assert.Equal(Color.FromKnownColor(KnownColor.HotTrack), link.ForeColor);
            }
        }

        [Fact]
        public void SkinNamesCompareWithoutCaseAndAnEmptySkinNeverMatches()
        {
            using (var form = new VelvenexBaseXtraForm())
            {
                form.LookAndFeel.SetSkinStyle("DarkRoom");
                Assert.True(form.HasSkin("darkroom"));
                Assert.True(form.HasSkin("Office 2013", "DARKROOM"));
                Assert.False(form.HasSkin("Office 2013"));
                // A null array of names gives false instead of throwing.
                Assert.False(form.HasSkin((string[])null));

                form.LookAndFeel.SetSkinStyle(string.Empty);
                Assert.False(form.HasSkin(string.Empty));
            }
        }

        [Fact]
        public void GetControlGivesTheFirstOfSameNamedControlsOrNull()
        {
            var first = new Button { Name = "ok" };
            var controls = new Control[] { new Label { Name = "x" }, first, new Button { Name = "ok" } };

            Assert.Same(first, VelvenexBaseFormHelper.GetControl(controls, "ok"));
            Assert.Null(VelvenexBaseFormHelper.GetControl(controls, "cancel"));
        }

        [Fact]
        public void BrowserHtmlBecomesXhtml()
        {
            // Upper-case tags and unquoted attribute values are accepted. The br element carries
            // no text, so the cell value joins both lines with no separator.
            var td = Html2Xhtml.ConvertTextToXElement("<TD class=text id=a1>Art. 1<BR>ust. 2</TD>");

            Assert.Equal("td", td.Name.LocalName);
            Assert.Equal("text", (string)td.Attribute("class"));
            Assert.NotNull(td.Element("br"));
            Assert.Equal("Art. 1ust. 2", td.Value);
        }
    }
}
