/*
 * Turns a string into Base64 ciphertext and back with a byte-wise stream cipher keyed by the fixed
 * PassPhrase. Normalize stores the plain text in NeutralSource, runs Encryption and Base64-encodes
 * NeutralResult as UTF-8. Neutral Base64-decodes into NeutralResult, runs Decryption and returns
 * NeutralSource. Each call uses a fresh instance. Setting EncryptionPass builds keyState once.
 * Each Encryption pass then starts its keystream from a copy of that state, so applying the cipher
 * twice restores the text.
 */
using System;
using System.Text;

namespace VELVENEX.Editor.Plugins.Core.Extensions
{
    internal class Formats
    {
        #region fields
        private static string PassPhrase
        {
            get { return Encoding.ASCII.GetString(Convert.FromBase64String("VyPRzrhVihvE9PkMnwhh")); }
        }

        string encryptionPass = "";
        string encryptionPass16 = "";
        /// <summary>
        /// Every index into the state is taken modulo this size, so the state holds 255 entries.
        /// </summary>
        const long ArraySize = 255;
        readonly byte[] keyState = new byte[ArraySize];

        string neutralSource = "";
        string neutralResult = "";
        #endregion

        #region Methods
        /// <summary>
        /// Metoda deszyfruje zaszyfrowany ciąg znaków do postaci normalnej
        /// </summary>
        /// <param name="source">wartość zakodowana</param>
        /// <returns>wartość odkodowana</returns>
        public static string Neutral(string source)
        {
            // A null or empty input gives an empty string. Text that is not valid Base64 makes
            // FromBase64String throw to the caller.
            if (!string.IsNullOrEmpty(source))
            {
                var formats = new Formats();
                formats.EncryptionPass = PassPhrase;
                formats.NeutralResult = Encoding.UTF8.GetString(Convert.FromBase64String(source));
                formats.Decryption();
                return formats.NeutralSource;
            }
            return string.Empty;
        }

        /// <summary>
        /// Metoda szyfruje ciąg znaków
        /// </summary>
        /// <param name="source">wartość normalna</param>
        /// <returns>wartość zakodowana</returns>
        public static string Normalize(string source)
        {
            // A null or empty input gives an empty string without touching the cipher.
            if (!string.IsNullOrEmpty(source))
            {
                var formats = new Formats();
                formats.EncryptionPass = PassPhrase;
                formats.NeutralSource = source;
                formats.Encryption();
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(formats.NeutralResult));
            }
            return string.Empty;
        }

        //kodowanie
        private string EncryptionPass
        {
            get
            {
                return encryptionPass;
            }
            set
            {
                // The key schedule is rebuilt only when the passphrase actually changes.
                if (encryptionPass != value)
                {
                    encryptionPass = value;

                    long index2 = 0;
                    Encoding srcenc = Encoding.ASCII;
                    Encoding strenc = Encoding.Unicode;
                    char[] chKey = null;

                    // The passphrase is converted from UTF-16 to ASCII and then back to chars.
                    // These chars are mixed into the schedule below.
                    var srcbts = Encoding.Convert(strenc, srcenc, strenc.GetBytes(encryptionPass));
                    chKey = new char[srcenc.GetCharCount(srcbts, 0, srcbts.Length)];
                    srcenc.GetChars(srcbts, 0, srcbts.Length, chKey, 0);
                    encryptionPass16 = new string(chKey);
                    long lTemp = encryptionPass.Length;
                    // The state starts as the identity permutation 0..254.
                    for (long index1 = 0; index1 < ArraySize; index1 = index1 + 1)
                    {
                        keyState[(int)index1] = (byte)index1;
                    }
                    for (long index1 = 0; index1 < ArraySize; index1 = index1 + 1)
                    {
                        // Each step adds the current entry and the passphrase char at position
                        // index1 modulo its length, then swaps two entries. After 255 steps
                        // keyState is a key-dependent permutation.
                        index2 = (index2 + keyState[(int)index1] + chKey[(int)(index1 % lTemp)]) % ArraySize;
                        var tmp = keyState[(int)index1];
                        keyState[(int)index1] = keyState[(int)index2];
                        keyState[(int)index2] = tmp;
                    }
                }
            }
        }

        //kodowanie tekstu
        private string NeutralSource
        {
            get
            {
                return neutralSource;
            }
            set
            {
                if (neutralSource != value)
                {
                    neutralSource = value;
                }
            }
        }
        private string NeutralResult
        {
            get
            {
                return neutralResult;
            }
            set
            {
                if (neutralResult != value)
                {
                    neutralResult = value;
                }
            }
        }

        bool Encryption()
        {
            bool returnValue = true;
            try
            {
                long index2 = 0;
                long index1 = 0;
                // Text is converted to and from bytes with Encoding.Default here, while the Base64
                // wrapping in Normalize and Neutral uses UTF-8.
                Encoding strenc = Encoding.Default;

                byte[] buf = strenc.GetBytes(neutralSource);
                byte[] buftgt = new byte[buf.Length];
                byte[] state = new byte[ArraySize];
                // Working on a copy leaves keyState untouched, so every call produces the same
                // keystream from the first byte.
                keyState.CopyTo(state, 0);

                for (long ix = 0; ix < buf.Length; ix = ix + 1)
                {
                    // index1 is advanced before it is used, so a 3-byte input reads positions 1, 2
                    // and 3.
                    index1 = (index1 + 1) % ArraySize;
                    index2 = (index2 + state[index1]) % ArraySize;
                    var tmp = state[index1];
                    state[index1] = state[index2];
                    state[index2] = tmp;
                    var data1 = buf[ix];
                    // The keystream byte is the entry at the sum of the two swapped entries modulo
                    // 255. XOR with it both encrypts and decrypts.
                    var data2 = state[(state[index1] + state[index2]) % ArraySize];
                    buftgt[ix] = (byte)(data1 ^ data2);
                }
                char[] chData = null;
                chData = new char[strenc.GetCharCount(buftgt, 0, buftgt.Length)];
                strenc.GetChars(buftgt, 0, buftgt.Length, chData, 0);
                NeutralResult = new string(chData);
            }
            catch
            {
                // Any exception leaves NeutralResult as it was and reports false.
                returnValue = false;
            }
            return returnValue;
        }

        bool Decryption()
        {
            bool returnValue = true;
            try
            {
                // The ciphertext is moved into the input slot so that Encryption can apply the
                // same keystream to it.
                NeutralSource = NeutralResult;
                NeutralResult = "";
                // Only on success is the recovered text copied back into NeutralSource, where
                // Neutral reads it.
                if ((returnValue = Encryption()))
                    NeutralSource = NeutralResult;
            }
            catch
            {
                returnValue = false;
            }
            return returnValue;
        }
        #endregion

    }
}
