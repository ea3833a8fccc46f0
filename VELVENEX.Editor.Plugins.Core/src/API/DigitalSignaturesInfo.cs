using System.Collections.Generic;

namespace VELVENEX.Editor.Plugins.Core.API
{
    /// <summary>
    /// Jest to kolekcja informacji o podpisach cyfrowych
    /// </summary>
    public class DigitalSignaturesInfo : List<DigitalSignatureInfo>
    {
    }
}
