/*
 * Hashes a string with MD5 and returns the digest as hexadecimal text.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Solmeren.Common.Security
{
    public static class MD5Hash
    {
        public static string Calculate(string input)
        {
            MD5 md5 = MD5.Create();
            // Characters outside ASCII are encoded as '?' before hashing.
            Byte[] buffer = System.Text.Encoding.ASCII.GetBytes(input);
            Byte[] data = md5.ComputeHash(buffer);
            StringBuilder sBuilder = new StringBuilder();
            for (int i = 0; i < data.Length; i++)
            {
                // Each byte becomes two uppercase hex digits, so the 16-byte digest yields 32
                // characters.
                sBuilder.Append(data[i].ToString("X2"));
            }

            return sBuilder.ToString();
        }
    }
}
