/*
 * A plain signature whose prefix is only the authorisation or substitution abbreviation. It can
 * also build one line with title, shortened name and function for a certifying authority.
 */
using System.Text;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures {
    public class SignatureData : SignatureDataBase {
        /// <summary>
        /// Empty parts are left out together with their spaces. Example: Title "prof.", FirstName
        /// "Anna", Surename "Wolna", Function empty gives "prof. A. Wolna".
        /// </summary>
        internal string GetFormatedTextForCertifingAuthority() {
            StringBuilder text = new StringBuilder();
            if (!string.IsNullOrEmpty(Title))
                text.AppendFormat("{0} ", Title);

            text.Append(GetShortNameAndSurename());

            if (!string.IsNullOrEmpty(Function))
                text.AppendFormat(" {0}", Function);

            return text.ToString();
        }

        public override string GetAuthorisationKindDescription() {
            if (AuthorizationKind == AuthorizationKind.upowaznienie)
                return "z up.";

            if (AuthorizationKind == AuthorizationKind.zastepstwo)
                return "wz.";

            return string.Empty;
        }
    }
}
