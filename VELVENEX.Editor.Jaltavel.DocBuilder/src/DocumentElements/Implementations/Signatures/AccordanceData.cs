/*
 * Gives the prefix for a signature that certifies a copy as matching the original. Authorisation
 * and substitution each get their own text; any other AuthorizationKind gets an empty string.
 */
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures {
    public class AccordanceData : SignatureDataBase {
        public override string GetAuthorisationKindDescription() {
            if (AuthorizationKind == AuthorizationKind.upowaznienie)
                return "z up.Za zgodność z oryginałem:";

            if (AuthorizationKind == AuthorizationKind.zastepstwo)
                return "wz.Za zgodność z oryginałem:";

            return string.Empty;
        }
    }
}
