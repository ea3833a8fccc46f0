/*
 * Checks that the licence helpers refuse bad input, each case in its own test. The cases are a key
 * of the right form with a wrong checksum, a missing key, an expired code, a code for zero seats,
 * text that is no licence, and a seat file with no maximum. ApxLicensing judges raw keys, and
 * ApxLicenseHelper turns codes into ApxLicense objects and validates them. Where ApxLicenseHelper
 * refuses a code, it gives the reason through an out message rather than by throwing.
 */
using System;
using System.IO;
using Solmeren.ProjectsCommon.LegalAct.Lic;
using Solmeren.ProjectsCommon.VELVENEX;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// The program's licence helpers (ApxLicensing keys, the older ApxLicense codes and the network
    /// seat file). Every key and code here is refused.
    /// </summary>
    public class LicenceHelperTests
    {
        // The length of a key, but its checksum digits do not match the rest.
        private const string WRONG_CHECKSUM_KEY = "12345678-12345678-12345678-12345678-12345678-12345678-12345678";

        [Fact]
        public void KeyWithWrongChecksumIsRefused()
        {
            // The two checks differ: the key's form passes IsKey, while IsValid refuses it because
            // the checksum digits do not match.
            Assert.True(ApxLicensing.IsKey(WRONG_CHECKSUM_KEY));
            Assert.False(ApxLicensing.IsValid(WRONG_CHECKSUM_KEY));

            string message;
            // The older code validator refuses the same text too, so a key of the right form is
            // not taken for a valid code.
            Assert.False(ApxLicenseHelper.ValidateLicenseCode(WRONG_CHECKSUM_KEY, false, out message));
        }

        [Theory]
        [InlineData(null)]
        [InlineData("12345678-12345678")]
        public void OnlyTextOfTheTemplateLengthIsAKey(string key)
        {
            // A null key gives false rather than throwing, and a text of only two groups is too
            // short to count as a key.
            Assert.False(ApxLicensing.IsKey(key));
        }

        [Fact]
        public void MissingKeyIsRejected()
        {
            // An empty key makes IsValid throw a plain Exception with this exact message instead
            // of returning false. GetLicenseType, given null, falls back to Typical instead.
            Assert.Equal("Nie podano klucza!", Assert.Throws<Exception>(() => ApxLicensing.IsValid("")).Message);
            Assert.Equal(APXLicenseType.Typical, ApxLicensing.GetLicenseType(null));

            string message;
            // GetApxLicense returns null for an empty key and puts the reason in message instead
            // of throwing.
            Assert.Null(ApxLicenseHelper.GetApxLicense(string.Empty, false, out message));
            Assert.Contains("nie przekazano klucza licencyjnego", message);
        }

        [Fact]
        public void ExpiredCodeIsRefused()
        {
            // The licence from GetEmptyLicense keeps its type through CreateLicenseCode and
            // GetApxLicense, yet ValidateLicenseCode still refuses it with the expiry message.
            string code = ApxLicenseHelper.CreateLicenseCode(ApxLicenseHelper.GetEmptyLicense(APXType.Standard, false));
            var licence = ApxLicenseHelper.GetApxLicense(code, false);
            Assert.Equal(APXType.Standard, licence.Type);

            string message;
            Assert.False(ApxLicenseHelper.ValidateLicenseCode(code, false, out message));
            Assert.Contains("wygasła", message);
        }

        [Fact]
        public void CodeForNoSeatsIsRefusedWhateverItsDates()
        {
            // Both dates lie in the past, yet the message is the zero-seat one, so a seat count of
            // 0 is reported ahead of expiry.
            string code = ApxLicenseHelper.CreateLicenseCode("1234567890", DateTime.Now.AddDays(-2), DateTime.Now.AddDays(-1), APXType.Network, 0);

            string message;
            Assert.False(ApxLicenseHelper.ValidateLicenseCode(code, false, out message));
            Assert.Equal("Ilość licencji jest równa zero.", message);
        }

        [Fact]
        public void CodeThatIsNoLicenceGivesNoLicence()
        {
            string message;
            // A text that parses as no licence gives null with a non-empty reason, and a null
            // ApxLicense passed straight to the validator is refused as well.
            Assert.Null(ApxLicenseHelper.GetApxLicense("bm90IGEgbGljZW5jZQ==", false, out message));
            Assert.NotEqual(string.Empty, message);
            Assert.False(ApxLicenseHelper.ValidateLicenseCode((ApxLicense)null, out message));
        }

        [Fact]
        public void SeatFileNeedsItsMaximumBeforeAComputerIsAdded()
        {
            // A fresh name in the temp folder, which must not exist yet, so the test can show that
            // nothing gets written.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lic");
            var file = new LicFile(path);
            // A LicFile on a path with no file starts at a maximum and a current count of 0, and
            // Check fails.
            Assert.Equal(0, file.Maximum);
            Assert.Equal(0, file.Current);
            Assert.False(file.Check());
            // AddComputer before SetMaximum throws, and the file is still not created afterwards.
            Assert.Equal("Nie ustawiono maksymalnej ilości licencji.", Assert.Throws<Exception>(() => file.AddComputer("jan", "PC1")).Message);
            Assert.False(File.Exists(path));
        }
    }
}
