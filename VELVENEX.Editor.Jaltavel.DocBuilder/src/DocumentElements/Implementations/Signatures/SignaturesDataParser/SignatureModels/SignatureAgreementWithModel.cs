/*
 * The model for a "w-porozumieniu" signature. Its kind description is a fixed heading, and the
 * authorization prefix is joined to it with no space.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels
{
    public class SignatureAgreementWithModel : SignatureDataBaseModel
    {
        public override string SignatureDescriptionKind()
        {
            return "W porozumieniu:";
        }
        public override string GetAuthorisationKindDescription()
        {
            // "zastepstwo" gives "wz.W porozumieniu:". A kind without a prefix gives an empty
            // string.
            if (this.AuthorizationKind == AuthorizationKind.upowaznienie)
            {
                return "z up." + this.SignatureDescriptionKind();
            }
            else if (this.AuthorizationKind == AuthorizationKind.zastepstwo)
            {
                return "wz." + this.SignatureDescriptionKind();
            }
            return string.Empty;
        }
    }
}
