using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace VELVENEX.Update.UI
{
    static class Program
    {
        const string FIRST_UPDATE = "http://download.vendor.example/velvenex.1.8.0.1.zip";
        public static string Url { get; private set; }

        public static string SourceDirectory { get; private set; }
        public static string DirectoryName
        {
            get
            {
                string localFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");
                if (!Directory.Exists(localFolder))
                {
                    Directory.CreateDirectory(localFolder);
                }
                string folderTempDir = Path.Combine(localFolder, "Updates");
                if (!Directory.Exists(folderTempDir))
                {
                    Directory.CreateDirectory(folderTempDir);
                }
                return folderTempDir;
            }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 1)
            {
                Url = args[0];
                SourceDirectory = args[1];

                if (!string.IsNullOrEmpty(Url))
                {
                    Application.Run(new MainForm());
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nie przekazano wystarczającej liczby parametrów!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        public static string ToShortDateStringPL(this DateTime date)
        {
            return date.Year + "-" + date.Month.ToString().PadLeft(2, '0') + "-" + date.Day.ToString().PadLeft(2, '0');
        }

        public static string ToShortDateTimeStringPL(this DateTime date)
        {
            return date.Year + "-" + date.Month.ToString().PadLeft(2, '0') + "-" + date.Day.ToString().PadLeft(2, '0') + " "
                + date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0') + ":" + date.Second.ToString().PadLeft(2, '0');
        }

        public static string GetDescription(this Enum value)
        {
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] att = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return att.Length > 0 ? att[0].Description : value.ToString();
        }
    }
    class CryptographyProvider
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
                System.Text.Encoding objEncoding = System.Text.Encoding.Default;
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
