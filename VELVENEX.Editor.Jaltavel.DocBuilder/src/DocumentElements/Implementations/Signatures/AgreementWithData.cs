/*
 * Gives the prefix for an "in agreement with" signature. Authorisation and substitution each get
 * their own text; any other AuthorizationKind gives an empty string.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures {
    public class AgreementWithData : SignatureDataBase {
        public override string GetAuthorisationKindDescription() {
            if (AuthorizationKind == AuthorizationKind.upowaznienie)
                return "z up.W porozumieniu:";

            if (AuthorizationKind == AuthorizationKind.zastepstwo)
                return "wz.W porozumieniu:";

            return string.Empty;
        }
    }
}
