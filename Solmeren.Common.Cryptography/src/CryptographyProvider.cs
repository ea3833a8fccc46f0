using System;

namespace Solmeren.Common.Cryptography
{
    public class CryptographyProvider
    {
        // Smart Box Length
        public static long m_nBoxLen = 255;
        // The Encryption Key
        // ===================
        private string m_sEncryptionKey = "";
        // Key length based on Unicode, for local use only in encription and decription methods
        // ====================================================================================
        private string m_sEncryptionKeyAscii = "";
        // The Smart Box
        // ==============
        protected byte[] m_nBox = new byte[CryptographyProvider.m_nBoxLen];
        // Text Property, in clear text
        // =============================
        private string m_sInClearText = "";
        // Text Property, crypted, or not
        // ==============================
        private string m_sCryptedText = "";

        // Encription decription passphrase
        private const string PasswordPhrase = @"PLACEHOLDER_PASSPHRASE";

        internal string EncryptionKey
        {
            get
            {
                return m_sEncryptionKey;
            }
            set
            {
                if (m_sEncryptionKey != value)
                {
                    // Update The encryption key 
                    // =========================
                    m_sEncryptionKey = value;
                    // Local Declarations 
                    // ==================
                    long ret = 0;
                    System.Text.Encoding objAscii = System.Text.Encoding.ASCII;
                    System.Text.Encoding objUnicode = System.Text.Encoding.Unicode;
                    byte[] asciiBytes = System.Text.Encoding.Convert(objUnicode, objAscii, objUnicode.GetBytes(m_sEncryptionKey));
                    char[] asciiChars = new char[objAscii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
                    objAscii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
                    m_sEncryptionKeyAscii = new string(asciiChars);
                    long lKeyLen = m_sEncryptionKey.Length;
                    for (long i = 0; i < CryptographyProvider.m_nBoxLen; i++)
                    {
                        m_nBox[i] = (byte)i;
                    }
                    for (long i = 0; i < CryptographyProvider.m_nBoxLen; i++)
                    {
                        // Box update with the key
                        // =======================
                        ret = (ret + m_nBox[i] + asciiChars[i % lKeyLen]) % CryptographyProvider.m_nBoxLen;
                        // Simple ByPass area for the current encoding box element
                        // ========================================================
                        byte O = m_nBox[i];
                        m_nBox[i] = m_nBox[ret];
                        m_nBox[ret] = O;
                    }
                }
            }
        }
        internal string InClearText
        {
            get
            {
                return m_sInClearText;
            }
            set
            {
                if (m_sInClearText != value)
                {
                    m_sInClearText = value;
                }
            }
        }
        internal string CryptedText
        {
            get
            {
                return m_sCryptedText;
            }
            set
            {
                if (m_sCryptedText != value)
                {
                    m_sCryptedText = value;
                }
            }
        }
        public CryptographyProvider()
        {
        }

        public static string EncodeBase(string source)
        {
            if (source != "")
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(source));
            else
                return "";
        }
        public static string DecodeBase(string source)
        {
            if (source != "")
                return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(source));
            else
                return "";
        }

        internal bool Encrypt()
        {
            bool bRet = true; // assume all will go well
            try
            {
                long u, lParse;
                u = lParse = 0;
                // Convert the message to a byte array
                // The Polish ANSI code page, which is Encoding.Default on the Windows systems the text was
                // written on; every byte maps to a char and back, unlike UTF-8 (Mono's default).
                System.Text.Encoding objEncoding = System.Text.Encoding.GetEncoding(1250);
                byte[] bInClearText = objEncoding.GetBytes(m_sInClearText);
                // Crypted Message
                byte[] bCryptedText = new byte[bInClearText.Length];
                // Local Smart Box Copy - Crypted content will alter  
                byte[] bBox = new byte[CryptographyProvider.m_nBoxLen];
                m_nBox.CopyTo(bBox, 0);
                long lInClearText;
                // Enrypting each byte of the searching inClear Text byte array
                for (lInClearText = 0; lInClearText < bInClearText.Length; lInClearText++)
                {
                    // Local boudarily update
                    u = (u + 1) % CryptographyProvider.m_nBoxLen;
                    lParse = (lParse + bBox[u]) % CryptographyProvider.m_nBoxLen;
                    // Simple ByPass area for the current encoding box element
                    byte O = bBox[u];
                    bBox[u] = bBox[lParse];
                    bBox[lParse] = O;
                    // Local Encription Box operation
                    byte lSource = bInClearText[lInClearText];
                    byte lKey = bBox[(bBox[u] + bBox[lParse]) % CryptographyProvider.m_nBoxLen];
                    bCryptedText[lInClearText] = (byte)(lSource ^ lKey);
                }
                // Return the value to the Crypted text property
                char[] chars = new char[objEncoding.GetCharCount(bCryptedText, 0, bCryptedText.Length)];
                objEncoding.GetChars(bCryptedText, 0, bCryptedText.Length, chars, 0);
                m_sCryptedText = new string(chars);
            }
            catch
            {
                // Something wenth wrong
                // =====================
                bRet = false;
            }
            // Return Response
            // ===============
            return bRet;
        }
        internal bool Decrypt()
        {
            bool bRet = true; // assume all will go well
            try
            {
                // Source to Destination
                // =====================
                m_sInClearText = m_sCryptedText;
                // Watch Out for the Output content...
                // ===================================
                m_sCryptedText = "";
                if (bRet = this.Encrypt())
                    m_sInClearText = m_sCryptedText;
            }
            catch
            {
                // Something wenth wrong
                // =====================
                bRet = false;
            }
            // Return Response
            // ===============
            return bRet;
        }
        /// <summary>
        /// This utility Function allows you to encrypt a string a returns
        /// the encrypted data as BASE64 string.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Encrypt(string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                CryptographyProvider RC4 = new CryptographyProvider();
                // The key that will be used to encrypt the text
                // ==============================================
                RC4.EncryptionKey = CryptographyProvider.PasswordPhrase;
                // Set the text to encrypt in a local variable
                // ===========================================
                RC4.InClearText = source;
                RC4.Encrypt();
                // Return the encrypted string as BASE64 text
                // ==========================================
                return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(RC4.CryptedText));
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Utility Function to decrypt a crypted string given as BASE64.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string Decrypt(string source)
        {
            if (!string.IsNullOrEmpty(source))
            {
                CryptographyProvider RC4 = new CryptographyProvider();
                // The key that will be used to decrypt the text
                // ==============================================
                RC4.EncryptionKey = CryptographyProvider.PasswordPhrase;
                // Set the text to decrypt in a local variable
                // ===========================================
                RC4.CryptedText = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(source));
                RC4.Decrypt();
                // Return the decrypted text
                // =========================
                return RC4.InClearText;
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
