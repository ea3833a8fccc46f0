/*
 * Does the same ellipsis cutting for a DevExpress LabelControl, but the width budget can cover
 * several lines. Outside text changes save the full string in orginal, and resizes or those
 * changes call ShrinkText with one line. The shrink flag stops the Text write inside ShrinkText
 * from replacing orginal or re-entering.
 */
using DevExpress.XtraEditors;

namespace System.Windows.Forms
{
    public class LabelShrinkableControl : LabelControl
    {
        private bool shrink = false;

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (!shrink)
                this.ShrinkText();
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            if (!shrink)
                this.ShrinkText();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (!shrink)
            {
                this.orginal = this.Text;
                this.ShrinkText();
            }
        }

        string orginal = string.Empty;
        public void ShrinkText()
        {
            // A single line means the budget is just the control's Width.
            ShrinkText(1);
        }
        public void ShrinkText(int lines)
        {
            shrink = true;
            try
            {
                var size = TextRenderer.MeasureText(orginal, Font);
                int widthText = size.Width;
                int widthLabel = Width * lines; // amount of lines
                var text = string.Empty;
                if (widthText > widthLabel)
                {
                    foreach (var ch in orginal)
                    {
                        text += ch;

                        int widthTest = TextRenderer.MeasureText(text + "...   ", Font).Width;
                        // This stops at the first prefix whose padded width reaches the budget.
                        if (widthTest >= widthLabel)
                            break;
                    }
                    this.Text = text + "...";
                }
                else
                    this.Text = orginal;

            }
            finally
            {
                this.Invalidate();
                shrink = false;
            }
        }


    }
}
