using System;

namespace Solmeren.CommonClasses {
    /// <summary>
    /// Assembly metadata read by AssemblyInformation or set by hand in CustomAssemblyInformation.
    /// </summary>
    public interface IAssemblyInformation {
        string Title { get; }
        string Version { get; }
        Version VersionNumber { get; }
        string Description { get; }
        string InformationalVersion { get; }
        string Product { get; }
        string Copyright { get; }
        string Company { get; }
        string Trademark { get; }
    }
}
