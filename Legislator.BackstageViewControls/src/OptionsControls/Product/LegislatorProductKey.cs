using System.Collections.Generic;
using Legislator.Configuration;
using Legislator.Configuration.Models;

namespace Legislator.BackstageViewControls.OptionsControls.Product
{
    /// <summary>
    /// A Legislator product and the licence key the configuration holds for it.
    /// </summary>
    public class LegislatorProductKey
    {
        public LegislatorProductKey(string productName, KeyData key)
        {
            ProductName = productName;
            Key = key;
        }

        public string ProductName { get; }

        public KeyData Key { get; }

        /// <summary>
        /// Only what the program's licence check decided about the key: a key it has not found
        /// valid counts as not active.
        /// </summary>
        public bool IsActive
        {
            get { return Key != null && Key.Valid(); }
        }

        public static IList<LegislatorProductKey> GetProductsKeys(ConfigFile configFile)
        {
            return new List<LegislatorProductKey>()
            {
                new LegislatorProductKey("Legislator Standard", configFile.StandardKey),
                new LegislatorProductKey("Legislator Premium", configFile.PremiumKey),
                new LegislatorProductKey("Legislator Magic", configFile.MagicKey),
                new LegislatorProductKey("Legislator Premium Proces", configFile.ProcessKey)
            };
        }
    }
}
