using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;
using System;
using System.Xml.Linq;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures
{
    /// <summary>
    /// Holds one signer's data parsed from the attributes of a signature XML element, and formats
    /// it into display text. The constructor makes every text property except ElementName empty
    /// rather than null. LoadData then overwrites only the properties whose attributes are present,
    /// so missing attributes keep the earlier values. Subclasses supply the kind-specific
    /// description and authorization prefix, which the shared formatting methods combine with name
    /// and title.
    /// </summary>
    public abstract class SignatureDataBaseModel
    {
        /// <summary>
        /// Despite the ElementName_ prefix, these are attribute names read from the signature
        /// element.
        /// </summary>
        private const string ElementName_AuthorizationKind = "rodzaj-upowaznienia";
        private const string ElementName_Function = "funkcja";
        private const string ElementName_Name = "imie";
        private const string ElementName_Surename = "nazwisko";
        private const string ElementName_Title = "tytul";
        private const string ElementName_AuthorizedBy = "z-upowaznienia";
        private const string ElementName_TextAligment = "wyrownanie";

        public SignatureDataBaseModel()
        {
            Function = string.Empty;
            Title = string.Empty;
            Surename = string.Empty;
            FirstName = string.Empty;
            AuthorizedBy = string.Empty;

        }
        public string FirstName { get; set; }

        public string Surename { get; set; }

        public SignatureTableTextAligmnet SignatureAlligment { get; set; }

        public string Function { get; set; }

        public string Title { get; set; }

        public AuthorizationKind AuthorizationKind { get; set; }

        public string AuthorizedBy { get; set; }

        public string ElementName { get; set; }
        /// <summary>
        /// Abbreviates the first name to its first character. FirstName "X" with Surename "Y" gives
        /// "X. Y". A surname alone gives "Y", and a first name alone gives "X. " with a trailing
        /// space. Both empty give an empty string.
        /// </summary>
        public string GetShortNameAndSurename()
        {
            var firstLetter = GetFirstLetter(FirstName);
            if (string.IsNullOrEmpty(this.FirstName) && string.IsNullOrEmpty(this.Surename))
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(firstLetter) && !string.IsNullOrEmpty(this.Surename))
            {
                return this.Surename;
            }
            return string.Format("{0}. {1}", firstLetter, this.Surename);
        }

        /// <summary>
        /// Always inserts a space. For a default model with "upowaznienie" and AuthorizedBy "Y",
        /// the result is "z up. Y".
        /// </summary>
        public string GetAuthorisationKindWithPersonText()
        {
            return string.Format("{0} {1}", this.GetAuthorisationKindDescription(), this.AuthorizedBy);
        }
        /// <summary>
        /// With Title "dr" the result is "dr X. Y". With no title it is just the shortened name.
        /// </summary>
        public string GetUserNameWithThitle()
        {
            if (string.IsNullOrEmpty(this.Title))
            {
                return GetShortNameAndSurename();
            }
            return string.Format("{0} {1}", this.Title, GetShortNameAndSurename());
        }

        public abstract string GetAuthorisationKindDescription();

        public abstract string SignatureDescriptionKind();

        private string GetFirstLetter(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                if (text.Length > 0)
                {
                    return text.Substring(0, 1);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Records the element's local name in ElementName, which the model filter later matches
        /// against.
        /// </summary>
        public void LoadData(XElement xml)
        {
            ElementName = xml.Name.LocalName;
            if (xml.HasAttribute(ElementName_Function))
            {
                Function = xml.Attribute(ElementName_Function).Value;
            }
            if (xml.HasAttribute(ElementName_Name))
            {
                FirstName = xml.Attribute(ElementName_Name).Value;
            }
            if (xml.HasAttribute(ElementName_Surename))
            {
                Surename = xml.Attribute(ElementName_Surename).Value;
            }
            if (xml.HasAttribute(ElementName_Title))
            {
                Title = xml.Attribute(ElementName_Title).Value;
            }
            if (xml.HasAttribute(ElementName_AuthorizationKind))
            {
                var authkind = xml.Attribute(ElementName_AuthorizationKind).Value;
                // Enum.Parse is case-sensitive and throws for a value that is not an
                // AuthorizationKind member name, so the attribute must spell a member exactly.
                this.AuthorizationKind = (AuthorizationKind)Enum.Parse(typeof(AuthorizationKind), authkind);
            }
            if (xml.HasAttribute(ElementName_AuthorizedBy))
            {
                AuthorizedBy = xml.Attribute(ElementName_AuthorizedBy).Value;
            }
            if (xml.HasAttribute(ElementName_TextAligment))
            {
                var textAligmnetString = xml.Attribute(ElementName_TextAligment).Value;

                // Only the exact string "do-prawej" selects Right, and any other value selects
                // Left. Without the attribute, the alignment keeps its current value.
                if (textAligmnetString.Equals("do-prawej"))
                {
                    SignatureAlligment = SignatureTableTextAligmnet.Right;
                }
                else
                {
                    SignatureAlligment = SignatureTableTextAligmnet.Left;
                }
            }
        }
    }
}
