/*
 * Checks that Encrypt changes a text with non-ASCII letters and a separator, and that Decrypt
 * restores it exactly.
 */
using Solmeren.Common.Cryptography;
using Xunit;

namespace Tests.Cryptography
{
    public class CryptographyProviderTests
    {
        [Fact]
        public void EncryptedTextDecryptsBackToTheSameText()
        {
            string encrypted = CryptographyProvider.Encrypt("Zażółć|17");

            Assert.NotEqual("Zażółć|17", encrypted);
            Assert.Equal("Zażółć|17", CryptographyProvider.Decrypt(encrypted));
        }
    }
}
