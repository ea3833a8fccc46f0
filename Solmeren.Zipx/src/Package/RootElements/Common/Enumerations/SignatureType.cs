using System.ComponentModel;

namespace Solmeren.Zipx.Package.RootElements.Common.Enumerations
{
    /// <summary>
    /// Kind of signature block. The English names are other spellings of the Polish ones and share
    /// their values.
    /// </summary>
    public enum SignatureType
    {
        [Description("Podpis")]
        None = 0,

        [Description("W porozumieniu:")]
        WPorozumieniu = 1,

        [Description("Za zgodność z oryginałem:")]
        ZaZgodnoscZOryginalem = 2,

        [Description("Kontrasygnata")]
        Kontrasygnata = 3,

        Agreement = WPorozumieniu,
        Authority = WPorozumieniu,
        SignedInLiueuOfOriginal = ZaZgodnoscZOryginalem,
        Compliant = ZaZgodnoscZOryginalem,
        Countersign = Kontrasygnata,
        CoSignature = Kontrasygnata
    }
}
