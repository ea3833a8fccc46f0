using System;
namespace Legislator.Configuration.Controllers
{
    /// <summary>
    /// The configuration of one program: the folder under LocalApplicationData and the names of its
    /// configuration and log files, as the splash screen looks for them (Legislator\Legislator.Data.conf).
    /// </summary>
    public class ChooseConfigurationItem : IChooseConfigurationItem
    {
        public static readonly ChooseConfigurationItem Legislator = new ChooseConfigurationItem("Legislator");
        public static readonly ChooseConfigurationItem Velvenex = new ChooseConfigurationItem("VELVENEX");

        private ChooseConfigurationItem(string name)
        {
            this.DirectoryName = name;
            this.FileName = name + ".Data.conf";
            this.LogFileName = name + ".UI.log";
        }

        public string DirectoryName { get; private set; }

        public string FileName { get; private set; }

        public string LogFileName { get; private set; }

        public string VersionText { get; internal set; }

        /// <summary>
        /// Legislator's configuration for a product named Legislator, else VELVENEX's for one named
        /// VELVENEX or Edytor Aktów Prawnych XML; none for any other. A name holding both is
        /// Legislator, as in the splash screen.
        /// </summary>
        public static ChooseConfigurationItem GetItem(string productName)
        {
            if (productName.IsNullOrEmpty())
                return null;

            if (productName.Contains("Legislator"))
                return Legislator;

            if (productName.Contains("VELVENEX") || productName.Contains("Edytor Aktów Prawnych XML"))
                return Velvenex;

            return null;
        }
    }
}
