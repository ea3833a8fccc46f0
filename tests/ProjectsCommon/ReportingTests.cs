/*
 * Checks the validation that Reporting applies before a notification goes to the support service.
 * A header must exist and must have a subject, the reply address must be well formed, and an
 * attachment must exist on disk. Reporting signals each failure with a ValidationException
 * carrying a fixed message. SupportServiceProxy instead reports a missing header in its result
 * object.
 */
using System;
using System.IO;
using Solmeren.CommonClasses.Networking;
using Solmeren.ProjectsCommon;
using Solmeren.ProjectsCommon.Report;
using Solmeren.ProjectsCommon.Services;
using Solmeren.ProjectsCommon.SupportServices;
using Xunit;

namespace Tests.ProjectsCommon
{
    /// <summary>
    /// Checks made before a report reaches the support service.
    /// </summary>
    public class ReportingTests
    {
        private static ProductInfo Product()
        {
            // The version text passed here is the one that later shows up inside
            // UserApplicationVersion.
            return new ProductInfo(AppType.VELVENEX, typeof(ReportingTests).Assembly, "VELVENEX", "2024");
        }

        [Fact]
        public void ReportNeedsAHeaderAndAValidAddress()
        {
            var reporting = new Reporting(NotifyType.FRM_BUG, AppType.VELVENEX, new ProxySettings());
            // Sending before CreateHeader throws, so a header is a precondition of every send.
            Assert.Equal("Nie utowrzono nagłówka wiadomości!", Assert.Throws<ValidationException>(() => reporting.SendNotifcation()).Message);

            reporting.CreateHeader("Błąd", Product(), "jan", "db", "dostawca", new[] { "linia 1", "linia 2" });
            // Each comment line is followed by a newline, the last one included, so two lines give
            // "linia 1", newline, "linia 2", newline.
            Assert.Equal("linia 1" + Environment.NewLine + "linia 2" + Environment.NewLine, reporting.Header.AdditionalComments);
            // Only the start is fixed: the product name, then the version passed in, followed by a
            // space; the rest of the text is not checked.
            Assert.StartsWith("VELVENEX (Wersja 2024 ", reporting.Header.UserApplicationVersion);
            // The address check runs only once a header exists, and a text with no "@" is refused.
            Assert.Equal("Adres e-mail jest nieprawidłowy!", Assert.Throws<ValidationException>(() => reporting.SendNotifcation("jan(at)example")).Message);
        }

        [Fact]
        public void HeaderNeedsASubject()
        {
            var reporting = new Reporting(NotifyType.FRM_REG, AppType.VELVENEX, new ProxySettings());
            // An empty subject throws, and Header stays null, so a failed CreateHeader leaves no
            // partial header behind.
            Assert.Equal("Nie wybrano tytułu!", Assert.Throws<ValidationException>(() => reporting.CreateHeader("", Product(), "jan", "db", "", new string[0])).Message);
            Assert.Null(reporting.Header);
        }

        [Fact]
        public void MissingAttachmentIsRefused()
        {
            var reporting = new Reporting(NotifyType.FRM_BUG, AppType.VELVENEX, new ProxySettings());
            // The path is a new random name, so the file is known not to exist.
            Assert.Throws<ValidationException>(() => reporting.AddAttachment(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".log")));
        }

        [Fact]
        public void NotificationWithoutHeaderIsNotSent()
        {
            // Given a null header, the proxy returns an unsuccessful result with a message rather
            // than throwing.
            var result = new SupportServiceProxy(new ProxySettings()).Notifiy(null, NotifyType.FRM_BUG, AppType.VELVENEX);
            Assert.False(result.Success);
            Assert.Equal("Nie utworzono nagłówka wiadomości!", result.Message);
        }
    }
}
