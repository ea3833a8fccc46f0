using System.Windows.Forms;

namespace Legislator.Forms
{
    /// <summary>
    /// Shown while the program registers its controllers, before the configuration (and with it the
    /// splash screen) is known.
    /// </summary>
    public partial class EarlyLoadingSplashForm : Form
    {
        public EarlyLoadingSplashForm()
        {
            InitializeComponent();
            this.lblProductName.Text = Application.ProductName;
        }
    }
}
