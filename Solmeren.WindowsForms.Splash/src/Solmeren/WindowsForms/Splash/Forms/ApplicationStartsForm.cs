using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Solmeren.WindowsForms.Splash.Extensions;
using Solmeren.WindowsForms.Splash.Common;
using Solmeren.WindowsForms.Splash.Common.Icons;

namespace Solmeren.WindowsForms.Splash.Forms
{
    internal partial class ApplicationStartsForm : Form
    {
        /// <summary>
        /// Returning true lets the form appear without taking focus from whichever window is
        /// active.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        #region << Constructor >>

        public ApplicationStartsForm()
        {
            // Must run first: every later step writes to controls that InitializeComponent
            // creates.
            InitializeComponent();
            this.Text = Application.ProductName;
            this.Icon = this.GetProgramIcon();
            this.Paint += ApplicationStartsForm_Paint;
            this.SetProgramName();
            // Runs after InitializeComponent, so this.Width and this.Height already reflect the
            // designer's ClientSize when the centre is computed.
            this.SetStartPosition();
        }

        #endregion

        #region << Public Methods >>

        /// <summary>
        /// Ustawia kolorystykę wzorcową dla formatki.
        /// </summary>
        /// <param name="theme"></param>
        public void SetTheme(MetroSplashTheme theme)
        {
            // Each of the eight branches sets the pnlBottom and pnlAll backgrounds, then sets the
            // foreground of the labels that GetControls<Label> returns for each panel. A theme
            // matching none of the branches leaves the designer colours untouched.
            if (theme == MetroSplashTheme.Light)
            {
                pnlBottom.BackColor = "707070".FromHex();
                pnlAll.BackColor = "EAEAEA".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "707070".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "EAEAEA".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Green)
            {
                pnlBottom.BackColor = "2F6B50".FromHex();
                pnlAll.BackColor = "D2EFE2".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "2F6B50".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "D2EFE2".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Sea)
            {
                pnlBottom.BackColor = "175266".FromHex();
                pnlAll.BackColor = "B1C5CC".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "175266".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "FEFEFE".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.VioletLight)
            {
                pnlBottom.BackColor = "3F5882".FromHex();
                pnlAll.BackColor = "9CAAC1".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "2B3B58".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "FEFEFE".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Blue)
            {
                pnlBottom.BackColor = "006BA0".FromHex();
                pnlAll.BackColor = "E8EFF2".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "006BA0".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "CAE9F7".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Violet)
            {
                pnlBottom.BackColor = "1B1464".FromHex();
                pnlAll.BackColor = "A6A2C2".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "1B1464".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "A6A2C2".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Dark)
            {
                pnlBottom.BackColor = "252526".FromHex();
                pnlAll.BackColor = "2D2D30".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "ADADAD".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "F2F2F2".FromHex();
                }
            }
            else if (theme == MetroSplashTheme.Gray)
            {
                pnlBottom.BackColor = "E3E3E3".FromHex();
                pnlAll.BackColor = "F3F3F3".FromHex();

                foreach (Label lbl in pnlAll.GetControls<Label>())
                {
                    lbl.ForeColor = "3B3B3B".FromHex();
                }

                foreach (Label lbl in pnlBottom.GetControls<Label>())
                {
                    lbl.ForeColor = "666666".FromHex();
                }
            }
        }

        /// <summary>
        /// Ustawia tekst widomości wyświetlany w stopce formatki.
        /// </summary>
        /// <param name="text"></param>
        public void SetMessageText(string text)
        {
            // The designer hides lblMessage, so setting the text alone would not show it.
            // Visibility is switched on here and is turned off again only by
            // ShowOffice2013Progress.
            lblMessage.Text = text;
            lblMessage.Visible = true;
        }

        /// <summary>
        /// Wyświetla standardowy progres postępu pracy aplikacji.
        /// </summary>
        /// <param name="value"></param>
        public void ShowStandardProgress(int value)
        {
            // Hides the animated image and drops its reference, so only the bar shows in the
            // footer.
            img.Visible = false;
            img.Image = null;

            progressBar.Maximum = 100;
            progressBar.Minimum = 0;

            // Clamps to 0–100 before assigning Value, which throws for values outside
            // Minimum..Maximum. For example, 150 becomes 100 and -5 becomes 0.
            if (value > 100)
            {
                value = 100;
            }
            if (value < 0)
            {
                value = 0;
            }

            // The value 1 selects marquee pulsing, which does not show a filled fraction. Every
            // other value, including 0 and 100, draws a continuous bar filled to that percentage.
            if (value == 1)
            {
                progressBar.Style = ProgressBarStyle.Marquee;   //pulsowanie
            }
            else
            {
                progressBar.Style = ProgressBarStyle.Continuous;
            }

            progressBar.Value = value;
            progressBar.Visible = true;
        }

        /// <summary>
        /// Wyświetla kołowy animowany progres postępu pracy aplikacji.
        /// </summary>
        public void ShowOffice2013Progress()
        {
            // Hides the standard bar and the message so the animated image alone occupies the
            // footer.
            progressBar.Visible = false;
            lblMessage.Visible = false;

            // The animation resource is loaded only when the box holds no image, so repeated calls
            // keep the one already running.
            if (img.Image.IsNull())
            {
                img.Image = Properties.Resources.animated_loader;
            }
            img.Visible = true;
        }

        /// <summary>
        /// Ustawia kolorystykę logo na formatce.
        /// </summary>
        /// <param name="colorType"></param>
        public void SetProgramLogo(LogoColorType colorType)
        {
            // Asks SysImageList for the executable's icon at its extraLargeIcons size. When that
            // yields no icon, the logo box keeps whatever it held.
            Icon productIcon = new SysImageList(SysImageListSize.extraLargeIcons).Icon(Application.ExecutablePath);

            if (productIcon.IsNotNull())
            {
                // The filters below change the pixels of this bitmap in place and return the same
                // instance, so the original-colour case simply assigns it unfiltered.
                Bitmap img = productIcon.ToBitmap();

                switch (colorType)
                {
                    case LogoColorType.Orginal:
                        pic1.Image = img;
                        break;
                    case LogoColorType.White:
                        pic1.Image = WhiteScale(img);
                        break;
                    case LogoColorType.GrayScale:
                        pic1.Image = GrayScale(img);
                        break;
                    case LogoColorType.Black:
                        pic1.Image = BlackScale(img);
                        break;
                    // A colorType outside the four cases leaves pic1 unchanged.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Modyfikuje informację o wersji wyświetlaną w formatce.
        /// </summary>
        /// <param name="text">Wersja aplikacji</param>
        /// <param name="addYear">Dodaje rok</param>
        /// <param name="addVerInfo">Dodaje informację o wersji kompilacji (pre-release, release)</param>
        public string SetProgramVersion(string text, bool addYear, bool addVerInfo)
        {
            // Builds the caption from text plus an optional year and CTP/RTM suffix. Null or empty
            // text yields an empty caption.
            string initVersion = GetApplicationTypeText(text, addYear, addVerInfo);  //RTM lub CTP

            // Shrinking starts from the label's current font size, and the shrunk size stays after
            // the call. Repeated calls can therefore keep or reduce the size but never grow it
            // back.
            this.SetProgramVersionFontSize(initVersion, lblProductVersion.Font.FontFamily.Name, lblProductVersion.Font.Size);

            lblProductVersion.Text = initVersion;

            // Returned so the caller gets the exact caption that is shown.
            return initVersion;
        }

        #endregion

        #region << Private Methods >>

        /// <summary>
        /// Ikona programu.
        /// </summary>
        /// <returns></returns>
        private Icon GetProgramIcon()
        {
            // Any exception from the image-list lookup falls back to the icon embedded in the
            // resources, so the constructor does not fail for lack of an icon.
            try
            {
                return (new SysImageList()).Icon(Application.ExecutablePath);
            }
            catch
            {
                return Properties.Resources.favicon;
            }
        }

        /// <summary>
        /// Ustawia informacje o produkcie.
        /// </summary>
        private void SetProgramName()
        {
            //--- program title
            string title = Application.ProductName;
            // The font is fitted to the title first and the text is assigned after.
            this.SetProgramNameFontSize(title, lblProductName.Font.FontFamily.Name, lblProductName.Font.Size);
            lblProductName.Text = title;

            //--- program version
            lblProductVersion.Text = string.Empty;

            //--- copyright
            lblCopyright.Text = string.Format("© 2002-{0} Example Software\r\nWszelkie prawa zastrzeżone.", DateTime.Now.Year);

            //--- version number
            lblVersionNumber.Text = string.Empty;
            // The assembly version is always shown. The deployment version is added in front only
            // when it differs.
            Version entryVersion = Assembly.GetEntryAssembly().GetName().Version;
            Version productVersion;

            // Mono's System.Deployment has no ApplicationDeployment. Read in a local function, the
            // failed type load comes at its call inside the try below, not when this method compiles.
            void ReadClickOnceVersion()
            {
                // When the application is not network deployed, nothing is written and the label
                // stays empty.
                if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
                {
                    productVersion = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;

                    // The versions are compared as strings. A deployment whose version equals the
                    // assembly version adds only the "ClickOnce " prefix.
                    if (entryVersion.ToString() != productVersion.ToString())
                    {
                        lblVersionNumber.Text = "ClickOnce " + productVersion.ToString() + " ";
                    }
                    else
                    {
                        lblVersionNumber.Text = "ClickOnce ";
                    }
                }
            }

            // Any exception here is discarded and the label keeps its current text, so the version
            // line is still built below.
            try
            {
                ReadClickOnceVersion();
            }
            catch
            {
            }

            // Chooses the case of the next word. After a ClickOnce prefix the line continues in
            // lower case, e.g. "ClickOnce <deployed> wersja <assembly>"; otherwise it starts with
            // "Wersja <assembly>".
            if (lblVersionNumber.Text.IsNotNullOrEmpty())
            {
                lblVersionNumber.Text += "wersja ";
            }
            else
            {
                lblVersionNumber.Text += "Wersja ";
            }

            // Appends the assembly version and the linker timestamp, formatted by the GetDateName
            // extension with the given prefix.
            lblVersionNumber.Text += entryVersion.ToString() + RetrieveLinkerTimestamp().GetDateName(" z dnia");

            //pre-release / release
            if (Assembly.GetEntryAssembly().IsDeveloperVersion())
            {
                // Pre-release edition: buildNumber is appended whenever it is not null, so an
                // empty string still adds a trailing space.
                string devInfo = "Edycja przedprodukcyjna";
                string buildNumber = Assembly.GetEntryAssembly().GetDevInfo();
                if (buildNumber.IsNotNull())
                {
                    devInfo += " " + buildNumber;
                }
                lblDev.Text = devInfo;
            }
            else
            {
                // Release edition: buildNumber is appended with a Service Pack prefix only when it
                // is neither null nor empty.
                string devInfo = "Edycja produkcyjna";
                string buildNumber = Assembly.GetEntryAssembly().GetDevInfo();
                if (buildNumber.IsNotNullOrEmpty())
                {
                    devInfo += " Service Pack " + buildNumber;
                }
                lblDev.Text = devInfo;
            }
        }

        /// <summary>
        /// Rozmiar czcionki nazwy programu.
        /// </summary>
        /// <param name="programName"></param>
        /// <param name="fontFamily"></param>
        /// <param name="fontSize"></param>
        private void SetProgramNameFontSize(string programName, string fontFamily, float fontSize)   //kontrolka -> size: 360px -> width
        {
            // Measures the name at the trial size. While it is wider than 360 pixels, the method
            // recurses one point smaller (e.g. 26.25, 25.25, 24.25) and replaces the label font
            // only once the name fits. Only the family name is reused; the designer font's
            // character set is not passed on.
            if (TextRenderer.MeasureText(programName, new Font(fontFamily, fontSize)).Width > 360)
            {
                float newSize = fontSize - 1f;

                SetProgramNameFontSize(programName, fontFamily, newSize);
                return;
            }

            lblProductName.Font = new Font(fontFamily, fontSize);
        }

        /// <summary>
        /// Rozmiar czcionki numeru wersji.
        /// </summary>
        /// <param name="programName"></param>
        /// <param name="fontFamily"></param>
        /// <param name="fontSize"></param>
        private void SetProgramVersionFontSize(string programName, string fontFamily, float fontSize)   //kontrolka -> size: 360px -> width
        {
            // Same one-point shrinking recursion as SetProgramNameFontSize, applied to the caption
            // and lblProductVersion.
            if (TextRenderer.MeasureText(programName, new Font(fontFamily, fontSize)).Width > 360)
            {
                float newSize = fontSize - 1f;

                SetProgramVersionFontSize(programName, fontFamily, newSize);
                return;
            }

            lblProductVersion.Font = new Font(fontFamily, fontSize);
        }

        /// <summary>
        /// Forwards with solid false, so each pixel keeps its own alpha.
        /// </summary>
        private Bitmap WhiteScale(Bitmap Bmp)
        {
            return WhiteScale(Bmp, false);
        }

        /// <summary>
        /// Skips only pixels whose four channels are all zero. Every other pixel becomes white,
        /// keeping its alpha or becoming fully opaque when solid is true, which turns the icon's
        /// silhouette white.
        /// </summary>
        private Bitmap WhiteScale(Bitmap Bmp, bool solid)
        {
            Color c;

            for (int y = 0; y < Bmp.Height; y++)
            {
                for (int x = 0; x < Bmp.Width; x++)
                {
                    c = Bmp.GetPixel(x, y);

                    if (!(c.A == 0 && c.B == 0 && c.R == 0 && c.G == 0))
                    {
                        byte a = c.A;
                        if (solid) a = 255;
                        Bmp.SetPixel(x, y, Color.FromArgb(a, 255, 255, 255));
                    }
                }
            }

            return Bmp;
        }

        private Bitmap GrayScale(Bitmap Bmp)
        {
            Color c;
            int n;

            for (int y = 0; y < Bmp.Height; y++)
            {
                for (int x = 0; x < Bmp.Width; x++)
                {
                    c = Bmp.GetPixel(x, y);

                    if (!(c.A == 0 && c.B == 0 && c.R == 0 && c.G == 0))
                    {
                        // Plain channel average with integer division, e.g. (200, 100, 30) gives
                        // 330 / 3 = 110. Alpha is kept.
                        n = (c.R + c.G + c.B) / 3;
                        Bmp.SetPixel(x, y, Color.FromArgb(c.A, n, n, n));
                    }
                }
            }

            return Bmp;
        }

        /// <summary>
        /// Forwards with solid false, so each pixel keeps its own alpha.
        /// </summary>
        private Bitmap BlackScale(Bitmap Bmp)
        {
            return BlackScale(Bmp, false);
        }

        private Bitmap BlackScale(Bitmap Bmp, bool solid)
        {
            Color c;

            for (int y = 0; y < Bmp.Height; y++)
            {
                for (int x = 0; x < Bmp.Width; x++)
                {
                    c = Bmp.GetPixel(x, y);

                    // Uses the same skip rule as WhiteScale. The remaining pixels keep the alpha
                    // chosen above and get zero red, green and blue.
                    if (!(c.A == 0 && c.B == 0 && c.R == 0 && c.G == 0))
                    {
                        byte a = c.A;
                        if (solid) a = 0;
                        Bmp.SetPixel(x, y, Color.FromArgb(a, 0, 0, 0));
                    }
                }
            }

            return Bmp;
        }

        /// <summary>
        /// Informacja o czasie linkowania.
        /// </summary>
        /// <returns></returns>
        private DateTime RetrieveLinkerTimestamp()
        {
            // Reads the first 2048 bytes of the entry assembly's file and takes the link time from
            // its PE header.
            string filePath = Assembly.GetEntryAssembly().Location;

            // Offset 60 of the DOS header holds the file position of the PE signature. The COFF
            // TimeDateStamp sits 8 bytes after it: a 4-byte signature, a 2-byte machine field and
            // a 2-byte section count.
            const int PeHeaderOffset = 60;
            const int LinkerTimestampOffset = 8;

            byte[] b = new byte[2048];
            System.IO.Stream s = null;

            try
            {
                s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // This is a single Read call. The header must start early enough that i + 12 lies
                // within the 2048-byte buffer, or BitConverter throws.
                s.Read(b, 0, 2048);
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }

            int i = BitConverter.ToInt32(b, PeHeaderOffset);
            // The stamp counts seconds since the Unix epoch in UTC, stored as a 32-bit value.
            int secondsSince1970 = BitConverter.ToInt32(b, i + LinkerTimestampOffset);

            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0);
            dt = dt.AddSeconds(secondsSince1970);
            // Shifts the UTC value by only the whole-hour part of the current zone's offset for
            // that moment.
            dt = dt.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(dt).Hours);

            return dt;
        }

        /// <summary>
        /// Ustawia pozycję startową formatki.
        /// </summary>
        private void SetStartPosition()
        {
            // Centres on the primary screen's working area using integer halves. For example, a
            // 1920×1040 area and the 457×569 form give (960−228, 520−284) = (732, 236). The
            // designer sets StartPosition to Manual, so this Location is kept when the form is
            // shown.
            this.Location = new Point((Screen.PrimaryScreen.WorkingArea.Width / 2) - (this.Width / 2), (Screen.PrimaryScreen.WorkingArea.Height / 2) - (this.Height / 2));
        }

        internal static string GetApplicationTypeText(string text, bool addYear, bool addVerInfo)
        {
            string verRTMCTP = string.Empty;

            // Null or empty text returns an empty string and ignores both flags.
            if (string.IsNullOrEmpty(text))
            {
                return verRTMCTP;
            }

            verRTMCTP += text;

            // Example: "2.0" with both flags on a non-developer entry assembly gives "2.0 <current
            // year> RTM"; a developer build ends in " CTP" instead.
            if (addYear)
            {
                verRTMCTP += " " + DateTime.Now.Year.ToString();
            }

            if (addVerInfo)
            {
                if (Assembly.GetEntryAssembly().IsDeveloperVersion())
                {
                    verRTMCTP += " CTP";
                }
                else
                {
                    verRTMCTP += " RTM";
                }
            }

            return verRTMCTP;
        }

        /// <summary>
        /// Metoda zapobiega aktywacji formatki po kliknięciu myszą.
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            // Win32 codes: answering WM_MOUSEACTIVATE with MA_NOACTIVATE lets the click through
            // without activating the window, matching ShowWithoutActivation.
            const int WM_MOUSEACTIVATE = 0x21;
            const int MA_NOACTIVATE = 3;

            int message = m.Msg;

            if (message == WM_MOUSEACTIVATE)
            {
                m.Result = new IntPtr(MA_NOACTIVATE);
                return;
            }

            // All other messages keep their default handling.
            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Ramka.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationStartsForm_Paint(object sender, PaintEventArgs e)
        {
            // Subtracts one from width and height because DrawRectangle covers width + 1 pixels.
            // The form's one-pixel Padding leaves a margin around the docked panels where this
            // line stays visible.
            e.Graphics.DrawRectangle(Pens.DimGray, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }

        #endregion
    }
}
