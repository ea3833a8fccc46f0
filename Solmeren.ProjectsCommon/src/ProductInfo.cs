/*
 * Bundles the product identity that support reports need: an application type, a display name, a
 * version string and version details read from the given assembly through AssemblyInformation. All
 * of these are fixed at construction, and Reporting.CreateHeader formats them into the header's
 * version text.
 */
using System.Reflection;
using Solmeren.ProjectsCommon.SupportServices;
using Solmeren.CommonClasses;

namespace Solmeren.ProjectsCommon
{
    public class ProductInfo
    {
        public AppType Application { get; private set; }

        public AssemblyInformation AssemblyInfo { get; private set; }

        public string ProductName { get; private set; }

        public string ProductVersion { get; private set; }

        public ProductInfo(AppType application, Assembly assembly, string productName, string productVersion)
        {
            Application = application;
            ProductName = productName;
            ProductVersion = productVersion;
            AssemblyInfo = new AssemblyInformation(assembly);
        }
    }
}
