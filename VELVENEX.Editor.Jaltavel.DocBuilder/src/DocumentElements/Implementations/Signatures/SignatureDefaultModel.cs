/*
 * The model for a plain "podpis" signature. It has no kind description. Its authorization prefix
 * is "z up." or "wz.", with nothing for other kinds.
 */
using System.Text;
namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    public class SignatureDefaultModel : SignatureDataBaseModel
    {
        public override string SignatureDescriptionKind()
        {
            return string.Empty;
        }

        /// <summary>
        /// Joins title, shortened name and function with single spaces, and drops empty parts
        /// together with their spaces. Title "dr", name "X. Y" and function "F" give "dr X. Y F".
        /// </summary>
        internal string GetFormatedTextForCertifingAuthority()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(this.Title))
            {
                sb.AppendFormat("{0} ", this.Title);
            }
            sb.Append(this.GetShortNameAndSurename());
            if (!string.IsNullOrEmpty(this.Function))
            {
                sb.AppendFormat(" {0}", this.Function);
            }

            return sb.ToString();
        }

        public override string GetAuthorisationKindDescription()
        {
            if (this.AuthorizationKind == AuthorizationKind.upowaznienie)
            {
                return "z up.";
            }
            else if (this.AuthorizationKind == AuthorizationKind.zastepstwo)
            {
                return "wz.";
            }
            return string.Empty;
        }
    }
}
