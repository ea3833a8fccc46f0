/*
 * Holds one signer's data, read from an XML element's attributes by LoadData. It also builds the
 * name texts for signature blocks. Subclasses supply only the prefix for the AuthorizationKind;
 * GetAuthorisationKindWithPersonText joins that prefix with AuthorizedBy. Nothing in LoadData sets
 * SignatureKind.
 */
using System;

using System.Xml.Linq;

using VELVENEX.Editor.Jaltavel.DocBuilder.Extensions;

namespace VELVENEX.Editor.Jaltavel.DocBuilder.DocumentElements.Implementations.Signatures {
    public abstract class SignatureDataBase {
        /// <summary>
        /// These names are looked up as attributes, not as child elements.
        /// </summary>
        private const string ElementName_AuthorizationKind = "rodzaj-upowaznienia";
        private const string ElementName_Function = "funkcja";
        private const string ElementName_Name = "imie";
        private const string ElementName_Surename = "nazwisko";
        private const string ElementName_Title = "tytul";
        private const string ElementName_AuthorizedBy = "z-upowaznienia";
        private const string ElementName_TextAligment = "wyrownanie";

        public abstract string GetAuthorisationKindDescription();

        public string FirstName { get; set; }
        public string Surename { get; set; }
        public SignatureTableTextAligmnet SignatureAlligment { get; set; }
        public string Function { get; set; }
        public string Title { get; set; }
        public AuthorizationKind AuthorizationKind { get; set; }
        public string AuthorizedBy { get; set; }
        public string SignatureKind { get; set; }

        /// <summary>
        /// Metoda zwraca krótką nazwę (imie w skrócie + nazwisko)
        /// </summary>
        public string GetShortNameAndSurename() {
            // With FirstName "Anna" and Surename "Wolna" the result is "A. Wolna". With only a
            // surname the result is "Wolna". With only a first name it is "A. ", since Format
            // writes a null surname as empty.
            string firstLetter = GetFirstLetter(FirstName);
            if (string.IsNullOrEmpty(FirstName) && string.IsNullOrEmpty(Surename))
                return string.Empty;

            if (string.IsNullOrEmpty(firstLetter) && !string.IsNullOrEmpty(Surename))
                return Surename;

            return
                string.Format("{0}. {1}", firstLetter, Surename);
        }

        /// <summary>
        /// The prefix and AuthorizedBy are always joined by a space. With an empty prefix the
        /// result therefore starts with a space.
        /// </summary>
        public string GetAuthorisationKindWithPersonText() {
            return string.Format("{0} {1}", GetAuthorisationKindDescription(), AuthorizedBy);
        }

        /// <summary>
        /// With Title "dr" this gives "dr A. Wolna"; with no title it gives the bare short name.
        /// </summary>
        public string GetUserNameWithThitle() {
            if (string.IsNullOrEmpty(Title))
                return GetShortNameAndSurename();

            return
                string.Format("{0} {1}", Title, GetShortNameAndSurename());
        }

        /// <summary>
        /// Takes only the first character of the text.
        /// </summary>
        private string GetFirstLetter(string text) {
            if (!string.IsNullOrEmpty(text) && text.Length > 0)
                return text.Substring(0, 1);

            return string.Empty;
        }

        /// <summary>
        /// Only attributes that are present are copied, so absent ones keep whatever value the
        /// property already had.
        /// </summary>
        public void LoadData(XElement xml) {

            if (xml.HasAttribute(ElementName_Function))
                Function = xml.Attribute(ElementName_Function).Value;

            if (xml.HasAttribute(ElementName_Name))
                FirstName = xml.Attribute(ElementName_Name).Value;

            if (xml.HasAttribute(ElementName_Surename))
                Surename = xml.Attribute(ElementName_Surename).Value;

            if (xml.HasAttribute(ElementName_Title))
                Title = xml.Attribute(ElementName_Title).Value;

            if (xml.HasAttribute(ElementName_AuthorizationKind)) {
                string authorizationKind = xml.Attribute(ElementName_AuthorizationKind).Value;
                // Enum.Parse is case-sensitive here and throws ArgumentException for a value that
                // names no AuthorizationKind member.
                AuthorizationKind = (AuthorizationKind)Enum.Parse(typeof(AuthorizationKind), authorizationKind);
            }

            if (xml.HasAttribute(ElementName_AuthorizedBy))
                AuthorizedBy = xml.Attribute(ElementName_AuthorizedBy).Value;

            if (xml.HasAttribute(ElementName_TextAligment)) {
                string tableAligment = xml.Attribute(ElementName_TextAligment).Value;
                // Only the exact, case-sensitive "do-prawej" selects Right; any other value
                // selects Left. A missing attribute leaves the alignment unchanged.
                if(tableAligment.Equals("do-prawej"))
                    SignatureAlligment = SignatureTableTextAligmnet.Right;

                else
                    SignatureAlligment = SignatureTableTextAligmnet.Left;
            }
        }
    }
}
