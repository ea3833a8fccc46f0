/*
 * Holds IAssemblyInformation values set by the caller rather than read from an assembly; every
 * property is a plain get and set with no default.
 */
using System;

namespace Solmeren.CommonClasses {
    public class CustomAssemblyInformation : IAssemblyInformation {
        public string Company {
            get;
            set;
        }
        public string Copyright {
            get;
            set;
        }
        public string Description {
            get;
            set;
        }
        public string InformationalVersion {
            get;
            set;
        }
        public string Product {
            get;
            set;
        }
        public string Title {
            get;
            set;
        }
        public string Trademark {
            get;
            set;
        }
        public string Version {
            get;
            set;
        }
        /// <summary>
        /// This value is not derived from Version, so the caller must keep the two consistent.
        /// </summary>
        public Version VersionNumber {
            get;
            set;
        }
    }
}
