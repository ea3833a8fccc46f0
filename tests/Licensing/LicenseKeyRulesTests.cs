/*
 * Checks that licence keys breaking the rules are refused, both by the Licensing wrapper and by
 * LicenseKey directly. A key of the right length with a wrong checksum is reported invalid, and
 * every value read from it is empty, zero or unknown. A key of the wrong length is only refused
 * when it is validated, by a thrown Exception. A null or empty key is refused in the constructor.
 */
using System;
using Solmeren.CommonClasses.Licensing;
using VELVENEX.Security;
using Xunit;

namespace Tests.Licensing
{
    /// <summary>
    /// The licence key's rules, through VELVENEX.Security.Licensing and the LicenseKey it hands on
    /// to. Every key here fails the rules.
    /// </summary>
    public class LicenseKeyRulesTests
    {
        // Right length, but the checksum digits do not match the rest of the key.
        private const string WRONG_CHECKSUM_KEY = "0000-0000-0000-0000-0000-0000-0000";

        [Fact]
        public void KeyWithWrongChecksumIsRefusedAndReadsAsEmpty()
        {
            var licensing = new VELVENEX.Security.Licensing(WRONG_CHECKSUM_KEY);

            Assert.False(licensing.IsValid());
            Assert.Equal(string.Empty, licensing.TaxNumber);
            Assert.Equal(0, licensing.Version);
            Assert.False(licensing.IndefiniteKey);
            // A refused key counts as not indefinite and as expired, with DateTime.MinValue as its
            // expiry date.
            Assert.True(licensing.ExpiredKey);
            Assert.Equal(DateTime.MinValue, licensing.ExpirationDate);
            Assert.Equal(LicenseType.UNKNOWN, licensing.LicenceType);
            Assert.Equal(0, licensing.UserLimit);
        }

        [Fact]
        public void PluginKeyWithWrongChecksumIsRefused()
        {
            // The second argument true builds a plugin key, which the same bad checksum also
            // fails.
            Assert.False(new VELVENEX.Security.Licensing(WRONG_CHECKSUM_KEY, true).IsValid());
        }

        [Theory]
        [InlineData("0000-0000-0000")]
        [InlineData("0000000000000000000000000000")]
        public void KeyOfWrongLengthIsRejected(string key)
        {
            var licensing = new VELVENEX.Security.Licensing(key);

            // Construction succeeds; IsValid throws an Exception of exactly that type, not a
            // subclass.
            Assert.Throws<Exception>(() => licensing.IsValid());
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void MissingKeyIsRejected(string key)
        {
            var ex = Assert.Throws<Exception>(() => new VELVENEX.Security.Licensing(key));
            Assert.Equal("Nie podano klucza!", ex.Message);
        }

        [Fact]
        public void ElementOfKeyWithWrongChecksumCannotBeRead()
        {
            var key = new LicenseKey(false, ChecksumTypes.CHECKSUM, WRONG_CHECKSUM_KEY);

            // Reading any element checks the checksum first, so even the tax number cannot be
            // read.
            var ex = Assert.Throws<Exception>(() => key.GetStringElement(LicenseKey.TAXNUMBER_INDEX));
            Assert.Equal("Brak zgodności sumy kontrolnej!", ex.Message);
        }

        [Fact]
        public void KeyWithWrongThoroughChecksumIsRefused()
        {
            // With the Thoroudh checksum type, the bad key gives false from IsValid rather than an
            // exception.
            Assert.False(new LicenseKey(false, ChecksumTypes.Thoroudh, WRONG_CHECKSUM_KEY).IsValid());
        }
    }
}
