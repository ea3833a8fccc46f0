// Stand-in for SecureBlackbox (SBUtils), written for this project from its callers.
using System;
using Org.BouncyCastle.Asn1;

namespace SBUtils
{
    public static class __Global
    {
        // Object identifiers are handled as the content bytes of their DER encoding.
        public static readonly byte[] SB_CERT_OID_COMMON_NAME = StrToOID("2.5.4.3");
        public static readonly byte[] SB_CERT_OID_SURNAME = StrToOID("2.5.4.4");
        public static readonly byte[] SB_CERT_OID_SERIAL_NUMBER = StrToOID("2.5.4.5");
        public static readonly byte[] SB_CERT_OID_COUNTRY = StrToOID("2.5.4.6");
        public static readonly byte[] SB_CERT_OID_LOCALITY = StrToOID("2.5.4.7");
        public static readonly byte[] SB_CERT_OID_STATE_OR_PROVINCE = StrToOID("2.5.4.8");
        public static readonly byte[] SB_CERT_OID_STREET_ADDRESS = StrToOID("2.5.4.9");
        public static readonly byte[] SB_CERT_OID_ORGANIZATION = StrToOID("2.5.4.10");
        public static readonly byte[] SB_CERT_OID_ORGANIZATION_UNIT = StrToOID("2.5.4.11");
        public static readonly byte[] SB_CERT_OID_TITLE = StrToOID("2.5.4.12");
        public static readonly byte[] SB_CERT_OID_DESCRIPTION = StrToOID("2.5.4.13");
        public static readonly byte[] SB_CERT_OID_BUSINESS_CATEGORY = StrToOID("2.5.4.15");
        public static readonly byte[] SB_CERT_OID_POSTAL_ADDRESS = StrToOID("2.5.4.16");
        public static readonly byte[] SB_CERT_OID_POSTAL_CODE = StrToOID("2.5.4.17");
        public static readonly byte[] SB_CERT_OID_TELEPHONE_NUMBER = StrToOID("2.5.4.20");
        public static readonly byte[] SB_CERT_OID_TELEX_NUMBER = StrToOID("2.5.4.21");
        public static readonly byte[] SB_CERT_OID_MEMBER = StrToOID("2.5.4.31");
        public static readonly byte[] SB_CERT_OID_OWNER = StrToOID("2.5.4.32");
        public static readonly byte[] SB_CERT_OID_GIVEN_NAME = StrToOID("2.5.4.42");
        public static readonly byte[] SB_CERT_OID_INITIALS = StrToOID("2.5.4.43");
        public static readonly byte[] SB_CERT_OID_PSEUDONYM = StrToOID("2.5.4.65");
        public static readonly byte[] SB_CERT_OID_EMAIL = StrToOID("1.2.840.113549.1.9.1");

        /// <summary>The stand-in has no licence of its own: the key is accepted and not used.</summary>
        public static void SetLicenseKey(string key)
        {
        }

        public static bool CompareContent(byte[] a, byte[] b)
        {
            return CompareMem(a, b);
        }

        public static bool CompareMem(byte[] a, byte[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        public static string OIDToStr(byte[] oid)
        {
            if (oid == null || oid.Length == 0)
                return string.Empty;
            byte[] der = new byte[oid.Length + 2];
            der[0] = 0x06;
            der[1] = (byte)oid.Length;
            Array.Copy(oid, 0, der, 2, oid.Length);
            return ((DerObjectIdentifier)Asn1Object.FromByteArray(der)).Id;
        }

        public static byte[] StrToOID(string oid)
        {
            byte[] der = new DerObjectIdentifier(oid).GetDerEncoded();
            byte[] result = new byte[der.Length - 2];
            Array.Copy(der, 2, result, 0, result.Length);
            return result;
        }
    }
}
