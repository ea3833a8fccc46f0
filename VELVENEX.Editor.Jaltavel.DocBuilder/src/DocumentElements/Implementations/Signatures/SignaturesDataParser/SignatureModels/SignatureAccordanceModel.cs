/*
 * The model for a "zgodnosc-z-oryginalem" signature. Its kind description is a fixed heading, and
 * the authorization prefixes are joined to that heading with no space between them.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures.SignaturesDataParser.SignatureModels
{
    public class SignatureAccordanceModel : SignatureDataBaseModel
    {
        public override string SignatureDescriptionKind()
        {
            return "Za zgodność z oryginałem:";
        }

        public override string GetAuthorisationKindDescription()
        {

            // "upowaznienie" gives "z up.Za zgodność z oryginałem:". A kind without a prefix gives
            // an empty string.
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

        public string DescriptionKind { get; set; }
    }
}
