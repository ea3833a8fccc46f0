using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VELVENEX.Editor.Core.Controls
{
	public class ChangeColorButton : DevExpress.XtraBars.BarButtonItem
	{
        /// <summary>
        /// <para>
        /// Reprezentuje zdarzenie występujące w momencie zmiany koloru liter tego <see cref="ChangeColorButton"/>
        /// </para>
        /// 
        /// <para>
        /// Represents EventHandler that is called when value of button changes.
        /// </para>
        /// </summary>
        public event EventHandler EditValueChanged;
        /// <summary>
        /// <para>
        /// Reprezentuje zdarzenie występujące w momencie zmiany koloru liter przez użytkownika.
        /// </para>
        /// 
        /// <para>
        /// Represents EventHandler that is called when value of button changes by user.
        /// </para>
        /// </summary>
        public event EventHandler EditValueChangedByUser;

        System.Windows.Forms.ColorDialog colorDialog;

        private Color m_EditValue = Color.Black;
        private string m_Letter = "A";
        private Font m_Font = new Font("Arial", 12);

        /// <summary>
        /// <para>
        /// Ustawia lub zwraca czcionkę wydrukowaną na guziku. Nie powinna przekraczać określonej wielkości (za dużą też nie), aby poprawnie się wyświetlała.
        /// </para>
        /// 
        /// <para>
        /// Sets up or get font, which is displayed in button image. It should fit in number of pixels to be displayed properly.
        /// </para>
        /// </summary>
        /// <value>The letter font.</value>
        public Font LetterFont
        {
            get { return m_Font; }
            set
            {
                // Compared by reference, so assigning a different Font object with equal settings
                // still redraws.
                if (m_Font != value)
                {
                    m_Font = value;
                    drawImages();
                }
            }
        }

        /// <summary>
        /// <para>
        /// Ustawia styl przycisku, zawsze jest <see cref="DevExpress.XtraBars.BarButtonStyle.DropDown"/>
        /// </para>
        /// 
        /// <para>
        /// Sets up <see cref="DevExpress.XtraBars.BarButtonStyle"/> to be the DropDown Button - better for setting up colors.
        /// </para>
        /// </summary>
        /// <value>The button style.</value>
        public override DevExpress.XtraBars.BarButtonStyle ButtonStyle
        {
            get
            {
                return DevExpress.XtraBars.BarButtonStyle.DropDown;
            }
            set
            {
                // Any style assigned is replaced by DropDown, and the getter always reports
                // DropDown, so the palette arrow cannot be switched off.
                base.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            }
        }

        /// <summary>
        /// <para>
        /// Ustawia lub zwraca wartość koloru, wartość bieżącą.
        /// </para>
        /// 
        /// <para>
        /// Sets up or gets Current Color Value.
        /// </para>
        /// </summary>
        /// <value>The color of the edit.</value>
        public Color EditValue
        {
            get
            {
                return m_EditValue;
            }
            set
            {
                m_EditValue = value;
                // The event is raised on every assignment, even when the colour is unchanged, and
                // the sender passed is the Color value, not this button.
                if (EditValueChanged != null)
                    EditValueChanged(this.EditValue, new EventArgs());
            }
        }

        /// <summary>
        /// <para>
        /// Ustawia lub zwraca literę, wyświetlaną na guziku.
        /// </para>
        /// 
        /// <para>
        /// Gets or sets the letter displayed within a Button
        /// </para>
        /// </summary>
        /// <value>The letter.</value>
        public string Letter
        {
            get
            {
                return m_Letter;
            }
            set
            {
                // Changing the letter redraws both glyph sizes.
                if (m_Letter != value)
                {
                    m_Letter = value;
                    drawImages();
                }
            }
        }

        enum AutoImageSize
        {
            Small,
            Large,
        }

        ChangeColorPopupControl m_Popup;

        /// <summary>
        /// <para>
        /// Inicjalizuje nową instancję klasy <see cref="ChangeColorButton"/>.
        /// </para>
        /// 
        /// <para>
        /// Initializes a new instance of the <see cref="ChangeColorButton"/> class.
        /// </para>
        /// </summary>
        public ChangeColorButton()
        {
            // Every constructor creates the dialog, glyphs and popup in the same way.
            InitializeComponent();
            drawImages();
            initializePopup();
            // This handler redraws the glyphs whenever EditValue is set, so the icon always shows
            // the current colour.
            EditValueChanged += new EventHandler(ChangeColorButton_EditValueChanged);
        }

        private void InitializeComponent()
        {
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.colorDialog.AnyColor = true;
            this.colorDialog.FullOpen = true;
        }

        private void ChangeColorButton_EditValueChanged(object sender, EventArgs e)
        {
            drawImages();
        }

        private void initializePopup()
        {
            if (m_Popup == null)
            {
                m_Popup = new ChangeColorPopupControl();
                m_Popup.Width = 210;
                m_Popup.Height = 239;

                m_Popup.ColorSelected += new EventHandler(m_Popup_ColorSelected);
                m_Popup.CustomColorChanged += new EventHandler(m_Popup_CustomColorChanged);
                this.DropDownControl = m_Popup;
            }
        }

        private void m_Popup_CustomColorChanged(object sender, EventArgs e)
        {
            // The dialog opens whenever the popup asks for a custom colour; any result other than
            // Cancel is taken as the new value.
            DialogResult result = colorDialog.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                EditValue = colorDialog.Color;
                // EditValueChangedByUser is raised only after EditValue has already raised
                // EditValueChanged, so both events fire for user choices.
                if (EditValueChangedByUser != null)
                {
                    EditValueChangedByUser(sender, e);
                }
            }
        }

        private void m_Popup_ColorSelected(object sender, EventArgs e)
        {
            // Picking the colour that is already current raises no event and changes nothing.
            if (m_Popup.SelectedColor != EditValue)
            {
                EditValue = m_Popup.SelectedColor;
                // The EditValue setter has already redrawn the glyphs through its handler, so this
                // draws them a second time.
                this.drawImages();
                if (EditValueChangedByUser != null)
                {
                    EditValueChangedByUser(sender, e);
                }
            }
        }

        /// <summary>
        /// <para>
        /// Inicjalizuje nową instancję klasy <see cref="ChangeColorButton" />.
        /// </para>
        /// 
        /// <para>
        /// Initializes a new instance of the <see cref="ChangeColorButton" /> class.
        /// </para>
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="caption">The caption.</param>
        public ChangeColorButton(DevExpress.XtraBars.BarManager manager, string caption)
            : base(manager, caption)
        {
            InitializeComponent();
            drawImages();
            initializePopup();
            EditValueChanged += new EventHandler(ChangeColorButton_EditValueChanged);
        }

        /// <summary>
        /// <para>
        /// Inicjalizuje nową instancję klasy <see cref="ChangeColorButton" />.
        /// </para>
        /// 
        /// <para>
        /// Initializes a new instance of the <see cref="ChangeColorButton" /> class.
        /// </para>
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="imageIndex">Index of the image.</param>
        public ChangeColorButton(DevExpress.XtraBars.BarManager manager, string caption, int imageIndex)
            : base(manager, caption, imageIndex)
        {
            InitializeComponent();
            drawImages();
            initializePopup();
            EditValueChanged += new EventHandler(ChangeColorButton_EditValueChanged);
        }

        /// <summary>
        /// <para>
        /// Inicjalizuje nową instancję klasy <see cref="ChangeColorButton" />.
        /// </para>
        /// 
        /// <para>
        /// Initializes a new instance of the <see cref="ChangeColorButton" /> class.
        /// </para>
        /// </summary>
        /// <param name="manager">The manager.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="imageIndex">Index of the image.</param>
        /// <param name="shortcut">The shortcut.</param>
        public ChangeColorButton(DevExpress.XtraBars.BarManager manager, string caption, int imageIndex, DevExpress.XtraBars.BarShortcut shortcut)
            : base(manager, caption, imageIndex, shortcut)
        {
            InitializeComponent();
            drawImages();
            initializePopup();
            EditValueChanged += new EventHandler(ChangeColorButton_EditValueChanged);
        }

        private void drawImages()
        {
            this.LargeGlyph = getImage(AutoImageSize.Large);
            this.Glyph = getImage(AutoImageSize.Small);
        }

        private Image getImage(AutoImageSize size)
        {
            // Shift is both the pen width and the distance of the colour bar from the bottom edge:
            // 4 pixels on the 32x32 image, 2 on the 16x16 one.
            int shift = 0;
            Image img = null;
            Graphics g = null;
            if (size == AutoImageSize.Large)
            {
                img = new Bitmap(32, 32);
                shift = 4;
            }
            else
            {
                shift = 2;
                img = new Bitmap(16, 16);
            }

            g = Graphics.FromImage(img);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (size == AutoImageSize.Large)
            {
                g.DrawImage(Properties.Resources.FontColor32, new Point(0, 0));
                // The bar is drawn over the resource icon in the current colour; with shift 4 its
                // centre line runs at y = 28.
                g.DrawLine(new Pen(new SolidBrush(this.EditValue), shift), new Point(0, img.Height - shift), new Point(img.Width, img.Height - shift));
            }
            else
            {
                g.DrawImage(Properties.Resources.FontColor, new Point(0, 0));
                g.DrawLine(new Pen(new SolidBrush(this.EditValue), shift), new Point(0, img.Height - shift), new Point(img.Width, img.Height - shift));
            }

            // g is always assigned by this point; the check only guards the Dispose call.
            if (g != null)
            {
                g.Dispose();
            }

            return img;
        }
    }
}
