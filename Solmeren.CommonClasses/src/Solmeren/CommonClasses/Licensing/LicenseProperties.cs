using System.Security.Cryptography;
using Solmeren.Common;
using System.Security.Cryptography.X509Certificates;

namespace Solmeren.CommonClasses.Licensing {
}
