/*
 * The model for a "kontrasygnata" signature. Its kind description is a fixed label, and the
 * authorization prefix is joined to it with no space.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels
{
    public class SignatureKontrasignateModel : SignatureDataBaseModel
    {
        public override string SignatureDescriptionKind()
        {
            return "Kontrasygnata";
        }
        public override string GetAuthorisationKindDescription()
        {
            // "upowaznienie" gives "z up.Kontrasygnata". A kind without a prefix gives an empty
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
