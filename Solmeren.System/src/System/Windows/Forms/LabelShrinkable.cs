/*
 * Shortens a label's displayed text with a trailing "..." when it is wider than the control. Text
 * set from outside is saved in orginal, then SrinkText measures orginal against Width and writes
 * either the whole string or a cut one back to Text. The shrink flag stays set during that write,
 * so the OnTextChanged it raises keeps orginal unchanged and does not recurse.
 */
using System.Windows.Forms;
using System.Drawing;

namespace System.Windows.Forms
{
    public class LabelShrinkable : System.Windows.Forms.Label
    {
        /// <summary>
        /// True only while SrinkText runs, so the overrides ignore the events it raises itself.
        /// </summary>
        private bool shrink = false;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (!shrink)
                this.SrinkText();

        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (!shrink)
                this.SrinkText();

        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!shrink)
            {
                this.orginal = this.Text;
                this.SrinkText();
            }

        }

        string orginal = string.Empty;
        public void SrinkText()
        {
            shrink = true;
            try
            {
                Size size = TextRenderer.MeasureText(this.orginal, this.Font);
                int width1 = size.Width;
                int width2 = this.Width;
                var text = string.Empty;
                if (width1 > width2)
                {
                    foreach (var ch in this.orginal)
                    {
                        text += ch;
                        // Characters are added one at a time until the prefix plus the padded dots
                        // reaches the width, and the character that reached it is kept.
                        int x = TextRenderer.MeasureText(text + "...   ", this.Font).Width;
                        if (x >= width2)
                            break;


                    }
                    this.Text = text + "...";

                }
                else
                    this.Text = this.orginal;

            }
            finally
            {
                // Runs even if measuring throws, so the flag is always cleared.
                this.Invalidate();
                shrink = false;
            }

        }
    }
}
