/*
 * Holds one displayable certificate property (name, value, type and a separate data string), plus
 * static helpers that turn parts of an X.509 certificate into readable, mostly Polish, text. Those
 * parts are issuer and subject names, key usage, extended key usage, basic constraints, policies,
 * CRL distribution points, authority key identifiers and general names. Most extension helpers
 * append labelled pieces through AddSt, which skips empty pieces and collapses doubled line
 * breaks. General names pass through GetGeneralNames, which runs every name through GetGeneralName
 * and AddValue into one shared Hashtable. Same-kind values are joined with commas under one label,
 * and GetHashTableText renders the table. The four string constants hold group labels.
 */
namespace Solmeren.Security.SBXML.Common {
    using System.Collections;
    using System.Text;
    using Solmeren.Common;
    using SBRDN;
    using SBUtils;
    using SBX509;
    using SBX509Ext;
    /// <summary>
    /// Instances cannot change after construction: every property has a private setter, and m_Data
    /// is set only in the constructor.
    /// </summary>
    public sealed class CertificatePropertyField {
        public const string STANDARD_FIELD = "Pola standardowe";
        public const string CRITICAL_EXTENSION_FIELD = "Rozszerzenia krytyczne";
        public const string NONCRITICAL_EXTENSION_FIELD = "Rozszerzenia niekrytyczne";
        public const string PROPERTY_FIELD = "Właściwości";
        public string Name { get; private set; }
        public string Value { get; private set; }
        public string Type { get; private set; }
        /// <summary>
        /// Not exposed as a property; it can be read only through GetData.
        /// </summary>
        private string m_Data;
        public string GetData() {
            return m_Data;
        }
        public CertificatePropertyField(string name, string value, string type, string data) {
            this.Name = name;
            this.Value = value;
            this.Type = type;
            this.m_Data = data;
        }
        /// <summary>
        /// Strips spaces, puts a space after every second character and lowercases the result. For
        /// example, "AB CD EF" becomes "ab cd ef " with a trailing space, and the odd-length
        /// "SOLMEREN" becomes "ab c".
        /// </summary>
        public static string FormatBinaryString(string s) {
            string retVal = string.Empty;
            // Spaces in the input are removed first, so existing grouping does not affect where
            // the new spaces go.
            string strTemp = s.Replace(" ", string.Empty);
            int i = 0;
            foreach (char c in strTemp) {
                retVal = retVal + c;
                // i alternates between 0 and 1, so a space follows every second character. For
                // example "1A2" becomes "1A 2" and then "1a 2"; an even-length input ends with a
                // trailing space.
                if (i > 0) {
                    retVal += " ";
                    i = 0;
                }
                else { i++; }
            }
            // ToLower uses the current culture, so hex letters come out lowercase.
            return retVal.ToLower();
        }
        // Gets the Issuer Alternative Name value
        public static string GetIssuerAlternativeNameValue(TElAlternativeNameExtension Ext) {
            // Renders the alternative names the same way as GetSubjectAltNameValue, with an empty
            // start tag.
            return GetGeneralNames(Ext.Content, "");
        }
        // Gets the Issuer Data.
        public static string GetIssuerData(TElX509Certificate cert) {
            // Heading line with the common name, a blank line, then every RDN entry on its own
            // line. A common-name entry in the RDN therefore appears both in the heading and in
            // the list.
            string result = cert.IssuerName.CommonName + "\r\n\r\n";
            result += GetRndText(cert.IssuerRDN, false);
            return result;
        }
        /// <summary>
        /// Same layout as GetIssuerData, built from the subject name and subject RDN instead.
        /// </summary>
        public static string GetSubjectData(TElX509Certificate cert) {
            string result = cert.SubjectName.CommonName + "\r\n\r\n";
            result += GetRndText(cert.SubjectRDN, false);
            return result;
        }
        /// <summary>
        /// Compares the OID bytes against the library's known attribute OIDs in a fixed order and
        /// returns the Polish label of the first match.
        /// </summary>
        public static string GetStringByOID(byte[] oid) {
            if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_COMMON_NAME)) {
                return "Nazwa powszechna";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_COUNTRY)) {
                return "Kraj";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_LOCALITY)) {
                return "Lokalizacja";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_STATE_OR_PROVINCE)) {
                return "Region lub województwo";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_ORGANIZATION)) {
                return "Organizacja";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_ORGANIZATION_UNIT)) {
                return "Jednostka organizacyjna";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_EMAIL)) {
                return "Adres e-mail";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_SERIAL_NUMBER)) {
                return "Numer seryjny";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_OWNER)) {
                return "Własciciel";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_GIVEN_NAME)) {
                return "Imię";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_POSTAL_ADDRESS)) {
                return "Poczta";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_POSTAL_CODE)) {
                return "Kod pocztowy";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_PSEUDONYM)) {
                return "Pseudonim";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_STREET_ADDRESS)) {
                return "Ulica";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_SURNAME)) {
                return "Nazwisko";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_TELEPHONE_NUMBER)) {
                return "Telefon";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_TELEX_NUMBER)) {
                return "Telex";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_TITLE)) {
                return "Tytuł";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_MEMBER)) {
                return "Członkostwo";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_INITIALS)) {
                return "Inicjały";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_DESCRIPTION)) {
                return "Opis";
            }
            else if (SBUtils.__Global.CompareContent(oid, SBUtils.__Global.SB_CERT_OID_BUSINESS_CATEGORY)) {
                return "Kategoria biznesowa";
            }
            // Any OID not listed above gets the generic label "Pole" rather than null, so callers
            // can concatenate the result directly.
            return "Pole";
        }
        /// <summary>
        /// Builds one "label: value" line per RDN entry. An RDN with no entries returns an empty
        /// string.
        /// </summary>
        public static string GetRndText(TElRelativeDistinguishedName Data, bool html) {
            string res = "";
            for (int i = 0; i <= Data.Count - 1; i++) {
                byte[] oc = Data.get_OIDs(i);
                // Values are always decoded as UTF-8, whatever string type the entry was encoded
                // with.
                string text = Encoding.UTF8.GetString(Data.get_Values(i));
                string oidName = GetStringByOID(oc);
                // The html flag picks "<br>" or CRLF as the terminator, and every line gets one,
                // including the last.
                res += oidName + ": " + text + (html ? "<br>" : "\r\n");
            }
            return res;
        }
        /// <summary>
        /// Each set flag adds its label, its bit value in parentheses and ", ". For example,
        /// DigitalSignature with KeyEncipherment gives "Podpis elektroniczny (80), Szyfrowanie
        /// klucza (20)" once the trailing separator is cut.
        /// </summary>
        public static string GetKeyUsageValue(TElKeyUsageExtension Ext) {
            string s = null;
            s = "";
            if (Ext.DigitalSignature)
                s += "Podpis elektroniczny (80), ";
            if (Ext.NonRepudiation)
                s += "Bez odrzucania (40), ";
            if (Ext.KeyEncipherment)
                s += "Szyfrowanie klucza (20), ";
            if (Ext.DataEncipherment)
                s += "Szyfrowanie danych (10), ";
            if (Ext.KeyAgreement)
                s += "Akceptowanie kluczy (08), ";
            if (Ext.KeyCertSign)
                s += "Podpisywanie certyfikatów (04), ";
            if (Ext.CRLSign)
                s += "Podpisywanie listy CRL (02), ";
            if (Ext.EncipherOnly)
                s += "Tylko szyfrowanie (01), ";
            if (Ext.DecipherOnly)
                s += "Tylko deszyfrowanie (00), ";
            // With no flags set, s stays empty, and this check returns "" instead of calling
            // Substring with a negative length.
            if (s.Length > 2)
                return s.Substring(0, s.Length - 2);
            else
                return "";
        }
        /// <summary>
        /// Same pattern as GetKeyUsageValue: labelled entries for the standard purposes, each
        /// followed by ", ", with the last separator trimmed.
        /// </summary>
        public static string GetExtendedKeyUsageValue(TElExtendedKeyUsageExtension Ext) {
            int i;
            SBUtils.__Global.OIDToStr(Ext.OID);
            string result = string.Empty;
            if (Ext.ServerAuthentication) {
                result += "Autentykacja serwera (1.3.6.1.5.5.7.3.1), ";
            }
            if (Ext.ClientAuthentication) {
                result += "Autentykacja klienta (1.3.6.1.5.5.7.3.), ";
            }
            if (Ext.CodeSigning) {
                result += "Podpisywanie kodu (1.3.6.1.5.5.7.3.3), ";
            }
            if (Ext.EmailProtection) {
                result += "Zabezpieczenie poczty e-mail (1.3.6.1.5.5.7.3.4), ";
            }
            if (Ext.TimeStamping) {
                result += "Znakowanie czasem (1.3.6.1.5.5.7.3.8), ";
            }
            // Custom usages follow a single "Inne metody użycia: " prefix and are shown as raw OID
            // bytes in hex.
            if (Ext.CustomUsageCount > 0) {
                result += "Inne metody użycia: ";
                for (i = 0; i <= Ext.CustomUsageCount - 1; i++) {
                    // BuildHexString already ends with a space, so bytes {0x2b, 0x06} appear as
                    // "2b 6 , ".
                    result = result + BuildHexString((Ext).get_CustomUsages(i)) + ", ";
                }
            }
            if (result.Length > 2) {
                return result.Substring(0, result.Length - 2);
            }
            else {
                return string.Empty;
            }
        }
        /// <summary>
        /// Appends AddSt to St with Separator between them. For example, ("a", "b", "\r\n") gives
        /// "a\r\nb", and ("", "b", ...) gives "b".
        /// </summary>
        public static string AddSt(string St, string AddSt, string Separator) {
            var result = "";
            // A null St also takes this branch, and the null concatenates as empty, so the result
            // starts with the separator.
            if (St != "") {
                result = St + Separator + AddSt;
            }
            else {
                result = AddSt;
            }
            // An empty or null piece leaves St unchanged, so callers can pass optional values
            // without checking them first.
            if (AddSt == "" || AddSt == null) {
                result = St;
            }
            // Only reached when St was null and nothing was added, so the result is never null.
            if (result == null) {
                result = "";
            }
            // Runs on the whole accumulated string on every call, so blank lines inside St or
            // AddSt collapse to single line breaks as well.
            result = result.Replace("\r\n\r\n", "\r\n");
            return result;
        }
        /// <summary>
        /// Writes each byte as lowercase hex without zero padding, followed by a space. For
        /// example, {0x0A, 0xFF} gives "a ff ". Null and empty arrays both give "".
        /// </summary>
        public static string BuildHexString(byte[] St) {
            if (St == null) {
                return "";
            }
            string result = "";
            for (int i = 0; i <= St.Length - 1; i++) {
                result = result + St[i].ToString("x") + " ";
            }
            return result;
        }
        /// <summary>
        /// Maps the library's integer algorithm codes to display names. The cases are not in
        /// numeric order, which a switch does not need.
        /// </summary>
        public static string GetEncryptionAlghorithm(int Algorithm) {
            string result = null;
            int a = Algorithm;
            switch (a) {
                case 0:
                    result = "RSA";
                    break;
                case 1:
                    result = "MD2 z RSA";
                    break;
                case 2:
                    result = "MD5 z RSA";
                    break;
                case 3:
                    result = "SHA1 z RSA";
                    break;
                case 4:
                    result = "DSA";
                    break;
                case 5:
                    result = "DSA with SHA1";
                    break;
                case 6:
                    result = "DH";
                    break;
                case 7:
                    result = "SHA224 z RSA";
                    break;
                case 8:
                    result = "SHA256 z RSA";
                    break;
                case 9:
                    result = "SHA384 z RSA";
                    break;
                case 10:
                    result = "SHA512 z RSA";
                    break;
                case 11:
                    result = "RSA-PSS";
                    break;
                case 12:
                    result = "RSA-OAEP";
                    break;
                case 21:
                    result = "EC";
                    break;
                case 16:
                    result = "Rekomendowany ECDSA";
                    break;
                case 15:
                    result = "SHA1 z ECDSA";
                    break;
                case 17:
                    result = "SHA224 z ECDSA";
                    break;
                case 18:
                    result = "SHA256 z ECDSA";
                    break;
                case 19:
                    result = "SHA384 z ECDSA";
                    break;
                case 20:
                    result = "SHA512 z ECDSA";
                    break;
                case 22:
                    result = "Specyficzny ECDSA";
                    break;
                // Codes with no case, such as 13 and 14, fall through to "Nieznany".
                default:
                    result = "Nieznany";
                    break;
            }
            return result;
        }
        /// <summary>
        /// One Hashtable is shared by every name, so same-type values are merged.
        /// </summary>
        public static string GetGeneralNames(TElGeneralNames Names, string StartTag) {
            Hashtable hashtable = new Hashtable();
            string str = "";
            int i;
            i = 0;
            // Each GetGeneralName call returns the text of the whole table so far, so only the
            // last assignment matters. An empty Names collection returns "".
            while (i <= Names.Count - 1) {
                str = GetGeneralName(ref hashtable, Names.get_Names(i), StartTag);
                i++;
            }
            return str;
        }
        /// <summary>
        /// Builds up to three lines: the issuer certificate serial, the key identifier, and the
        /// issuer general names. Missing or empty parts are skipped.
        /// </summary>
        public static string GetAuthorityKeyIdentifierValue(TElAuthorityKeyIdentifierExtension Ext) {
            string s1 = null;
            string s2;
            s1 = "";
            if (Ext.AuthorityCertSerial != null) {
                s2 = BuildHexString(Ext.AuthorityCertSerial);
                if (s2 != "" && s2 != null) {
                    s1 = AddSt(s1, "Numer seryjny urzędu certyfikacji=" + s2, "\r\n");
                }
            }
            if (Ext.KeyIdentifier != null) {
                s2 = BuildHexString(Ext.KeyIdentifier);
                if (s2 != "" && s2 != null) {
                    s1 = AddSt(s1, "Identyfikator klucza=" + s2, "\r\n");
                }
            }
            // GetGeneralNames output already ends with CRLF, so the line breaks that pile up are
            // collapsed by AddSt.
            s1 = AddSt(s1, GetGeneralNames(Ext.AuthorityCertIssuer, "Authority Cert Issuer."), "\r\n");
            return s1;
        }
        /// <summary>
        /// A CA shows its path length only when PathLenConstraint is greater than 0; for example, 2
        /// gives "... = 2". Zero or less shows "Brak". An end entity always shows "Brak".
        /// </summary>
        public static string GetBasicConstraintValue(TElBasicConstraintsExtension Ext) {
            string s1;
            if (Ext.CA) {
                s1 = "Typ podmiotu = Urząd certyfikacyjny\r\nOgraniczenie długości ścieżki = " + (Ext.PathLenConstraint > 0 ? Ext.PathLenConstraint.ToString() : "Brak");
            }
            else {
                s1 = "Typ podmiotu = Jednostka końcowa\r\nOgraniczenie długości ścieżki = Brak";
            }
            return s1;
        }
        /// <summary>
        /// Uses the same rendering as GetIssuerAlternativeNameValue.
        /// </summary>
        public static string GetSubjectAltNameValue(TElAlternativeNameExtension Ext) {
            string s1 = null;
            s1 = GetGeneralNames(Ext.Content, "");
            return s1;
        }
        /// <summary>
        /// Builds labelled lines for every policy into one CRLF-separated string: the CPS URI, the
        /// policy identifier as hex, then the organization, notice numbers and explicit text from
        /// the user notice when present.
        /// </summary>
        public static string GetCertificatePoliciesValue(TElCertificatePoliciesExtension Ext) {
            string result = "";
            string s = "";
            for (var i = 0; i < Ext.Count; i++) {
                // Only an empty CPSURI is skipped here.
                if (Ext.get_PolicyInformation(i).CPSURI != "") {
                    s = AddSt(s,"CPS URI: " + Ext.get_PolicyInformation(i).CPSURI,"\r\n");
                }
                s = AddSt(s,"Identyfikator zasad: " + BuildHexString(Ext.get_PolicyInformation(i).PolicyIdentifier),"\r\n");
                var USr = Ext.get_PolicyInformation(i).UserNotice;
                if (USr.Organization != "" && USr.Organization != null) {
                    s = AddSt(s,"Organizacja: " + USr.Organization,"\r\n");
                }
                var s2 = "";
                // Notice numbers are written in hex and joined by single spaces. For example, {1,
                // 10} gives "1 a".
                for (int j = 0; j <= USr.NoticeNumbersCount - 1; j++) {
                    s2 = AddSt(s2,USr.get_NoticeNumbers(j).ToString("x")," ");
                }
                if (s2 != "" && s2 != null) {
                    s = AddSt(s,"Kwalifikator: " + s2,"\r\n");
                }
                if (USr.ExplicitText != "" && USr.ExplicitText != null) {
                    s = AddSt(s,"Informacje o kwalifikatorze zasad: " + USr.ExplicitText,"\r\n");
                }
            }
            result = s;
            return result;
        }
        /// <summary>
        /// For each distribution point, appends the CRL issuer names and point names, then one
        /// "Reason=" line for the revocation reasons found.
        /// </summary>
        public static string GetDistributionPointValue(TElCRLDistributionPointsExtension Ext) {
            string result = null;
            string s = null;
            string s1 = "";
            for (int i = 0; i <= Ext.Count - 1; i++) {
                var Dp1 = Ext.get_DistributionPoints(i);
                // An empty separator is used because the general-name text already ends in CRLF.
                s1 = AddSt(s1, GetGeneralNames(Dp1.CRLIssuer, "CRL Issuer."), "");
                s1 = AddSt(s1, GetGeneralNames(Dp1.Name, "Name."), "");
                s = "";
                // Each reason is a separate bit value from 1 to 1024, tested by membership in
                // ReasonFlags. For example, flags holding 2 and 16 give "Reason=Key Compromise,
                // Superseded".
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)1)) {
                    s = AddSt(s, "Unspecified", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)2)) {
                    s = AddSt(s, "Key Compromise", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)4)) {
                    s = AddSt(s, "CA Compromise", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)8)) {
                    s = AddSt(s, "Affiliation Changed", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)16)) {
                    s = AddSt(s, "Superseded", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)32)) {
                    s = AddSt(s, "Cessation Of Operation", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)64)) {
                    s = AddSt(s, "Certificate Hold", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)128)) {
                    s = AddSt(s, "Obsolete1", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)256)) {
                    s = AddSt(s, "Remove From CRL", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)512)) {
                    s = AddSt(s, "Privilege Withdrawn", ", ");
                }
                if (new ArrayList(Dp1.ReasonFlags).Contains((short)1024)) {
                    s = AddSt(s, "AA Compromise", ", ");
                }
                // A point with none of these flags adds no Reason line.
                if (s != "") {
                    s1 = AddSt(s1, "Reason=" + s,"\r\n");
                }
            }
            result = s1;
            return result;
        }
        /// <summary>
        /// Adds the name's value to Target under the Polish label for its NameType, then returns
        /// the text of the entire table, not just this name. Types not listed add nothing.
        /// </summary>
        public static string GetGeneralName(
                ref Hashtable Target,
                TElGeneralName Name,
                string StartTag) {
            if (Name.NameType == TSBGeneralName.gnRFC822Name) {
                AddValue(ref Target, "Nazwa RFC822", Name.RFC822Name);
            }
            else if (Name.NameType == TSBGeneralName.gnDNSName) {
                AddValue(ref Target, "Nazwa DNS", Name.DNSName);
            }
            else if (Name.NameType == TSBGeneralName.gnDirectoryName) {
                // Directory names are shown as "OID=hex" pairs from GetRDNValue, not as decoded
                // text like GetRndText produces.
                AddValue(ref Target, "Nazwa katalogu", GetRDNValue(Name.DirectoryName));
            }
            else if (Name.NameType == TSBGeneralName.gnEdiPartyName) {
                AddValue(ref Target, "Edi Party Name.Name Assigner", Name.EdiPartyName.NameAssigner);
                AddValue(ref Target, "Edi Party Name.Party Name", Name.EdiPartyName.PartyName);
            }
            else if (Name.NameType == TSBGeneralName.gnUniformResourceIdentifier) {
                AddValue(ref Target, "Kwalifikator URI", Name.UniformResourceIdentifier);
            }
            else if (Name.NameType == TSBGeneralName.gnIPAddress) {
                AddValue(ref Target, "Adres IP", Name.IpAddress);
            }
            else if (Name.NameType == TSBGeneralName.gnRegisteredID) {
                // A registered ID is shown as raw hex bytes, not as a dotted OID.
                AddValue(ref Target, "Zarejestrowany Identyfikator", BuildHexString(Name.RegisteredID));
            }
            else if (Name.NameType == TSBGeneralName.gnOtherName) {
                // An other-name is shown as its OID string, "=", and the value bytes in hex.
                AddValue(
                    ref Target,
                    "Inna nazwa",
                    SBUtils.__Global.OIDToStr(Name.OtherName.OID) + '=' + BuildHexString(Name.OtherName.Value));
            }
            else if (Name.NameType == TSBGeneralName.gnUnknown) {
                AddValue(ref Target, "Nieznany", "Nieznany");
            }
            // Returns the rendering of everything added to Target so far.
            return GetHashTableText(ref Target);
        }
        /// <summary>
        /// Joins the RDN entries as "OID=hex" with ", ". An RDN with no entries gives "".
        /// </summary>
        public static string GetRDNValue(TElRelativeDistinguishedName Value) {
            string result = null;
            int i;
            result = "";
            i = 0;
            while (i <= Value.Count - 1) {
                // Because BuildHexString ends with a space, entries are separated by " , ".
                result = AddSt(
                    result,
                    SBUtils.__Global.OIDToStr(Value.get_OIDs(i)) + '=' + BuildHexString(Value.get_Values(i)),
                    ", ");
                i++;
            }
            return result;
        }
        /// <summary>
        /// Writes one "key = value" line with CRLF for each non-null key.
        /// </summary>
        public static string GetHashTableText(ref Hashtable Hash) {
            string result = "";
            // Hashtable enumeration order is not insertion order, so the labels can come out in
            // any order.
            foreach (object Val in Hash.Keys) {
                if (Val != null) {
                    result = result + Val.ToString() + " = " + Hash[Val].ToString() + "\r\n";
                }
            }
            return result;
        }
        /// <summary>
        /// Null and empty values are ignored, so absent name parts leave no labels.
        /// </summary>
        public static void AddValue(ref Hashtable Hash, string Key, string Value) {
            string s;
            if (Value == null) {
                return;
            }
            if (Value.Length == 0) {
                return;
            }
            s = "";
            try {
                // A missing key returns null, and ToString then throws; the catch treats that as
                // "no existing value".
                s = Hash[Key].ToString();
            }
            catch (System.Exception) {
                s = "";
            }
            if (s.Length == 0) {
                s = Value;
            }
            else {
                // Joins with a bare comma and no space. For example, DNS names "a" then "b" give
                // "a,b".
                s = s + "," + Value;
            }
            Hash[Key] = s;
        }
    }
}
