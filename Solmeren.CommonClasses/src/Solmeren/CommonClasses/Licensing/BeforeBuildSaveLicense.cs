using System.Security.Cryptography;
using Solmeren.Common;

namespace Solmeren.CommonClasses.Licensing {
}
