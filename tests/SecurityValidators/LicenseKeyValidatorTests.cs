using Legislator.Security.Models;
using Legislator.Security.Validators;
using Xunit;

namespace Tests.LegislatorSecurityValidators
{
    /// <summary>
    /// The licence key validator the main program asks for; every key here fails the key's rules.
    /// </summary>
    public class LicenseKeyValidatorTests
    {
        // Right length, but the checksum digits do not match the rest of the key.
        private const string WRONG_CHECKSUM_KEY = "0000-0000-0000-0000-0000-0000-0000";

        [Fact]
        public void KeyFailingItsChecksIsRefusedAndTheBlacklistCannotLetItPass()
        {
            var validator = new LicenseKeyValidatorControllerSingleton();
            bool blacklistAsked = false;
            validator.OnBlackList += (string key, ref string message, ref bool isValid) =>
            {
                blacklistAsked = true;
                isValid = true;
            };

            string taxNumber;
            Assert.False(validator.IsValid(WRONG_CHECKSUM_KEY, "0000000000", LicenseType.Standard, out taxNumber, false));
            Assert.False(blacklistAsked);
            Assert.Null(validator.KeyInfo);
            Assert.Equal(string.Empty, taxNumber);
            Assert.Equal(LicenseType.Unknown, validator.GetLicenseType(WRONG_CHECKSUM_KEY));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("0000-0000")]
        public void MissingOrMalformedKeyIsRefusedWithoutThrowing(string key)
        {
            var validator = new LicenseKeyValidatorControllerSingleton();

            Assert.False(validator.IsValid(key, "0000000000", LicenseType.Premium));
            Assert.Null(validator.GetLicenseKeyInfo(key, true));
        }
    }
}
