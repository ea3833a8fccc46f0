/*
 * Fills the activation options from the configuration file: LoadData empties the body and adds a
 * header and a status line for each product, so it can be called again to show current data.
 */
using Legislator.BackstageViewControls.ContentControls;
using Legislator.Configuration.Controllers;

namespace Legislator.BackstageViewControls.OptionsControls.Product
{
    /// <summary>
    /// The activation options: each product with its key and whether the licence check found the
    /// key valid.
    /// </summary>
    public class ProductKeysOptionsControl : BackstageContentControl
    {
        public ProductKeysOptionsControl(IConfigFileControllerSingleton configFileController)
        {
            ConfigFileController = configFileController;
            Name = "productKeysOptionsControl";
        }

        public IConfigFileControllerSingleton ConfigFileController { get; }

        public void LoadData()
        {
            // Clearing first keeps repeated loads from piling up controls.
            Body.Controls.Clear();
            // The status reads "Aktywny" or "Nieaktywny", followed by the key only when one is
            // set: an active product with key K1 shows "Aktywny   klucz: K1".
            foreach (var product in LegislatorProductKey.GetProductsKeys(ConfigFileController.ConfigFile))
            {
                var header = AddHeader(product.ProductName);
                header.Name = product.ProductName;
                var status = new DevExpress.XtraEditors.LabelControl()
                {
                    Name = product.ProductName + " status",
                    Text = (product.IsActive ? "Aktywny" : "Nieaktywny") + (string.IsNullOrEmpty(product.Key?.Key) ? string.Empty : "   klucz: " + product.Key.Key),
                    Padding = new System.Windows.Forms.Padding(10, 5, 5, 5)
                };
                Body.Controls.Add(status);
            }
        }
    }
}
