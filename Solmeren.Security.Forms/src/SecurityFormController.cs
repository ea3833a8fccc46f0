/*
 * Static entry points that connect verification, signing setup and certificate display to their
 * forms. The Verify overloads pass a file path or a zipx package to VerificationController. When
 * asked, and when a result exists, they show the results form. In a GUI application they then set
 * the wait cursor and pump pending messages. GetSignSettings makes sure SigningController is
 * initialized before the certificate store form collects the settings, and the remaining methods
 * hand certificates on to the chooser and details forms.
 */
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Solmeren.CommonClasses;
using Solmeren.Zipx.Package;
using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SBXML.Signing;
using Solmeren.Security.SBXML.Verification;
using SBX509;
using System;

namespace Solmeren.Security.Forms
{
    public static class SecurityFormController
    {
        public static void ShowResult(SignaturesVerifyInfo resultInfo)
        {
            VerificationResultsForm.ShowResult(resultInfo);
        }

        public static SignaturesVerifyInfo Verify(string xmlFilePath, bool showResultForm)
        {
            SignaturesVerifyInfo result = VerificationController.Verify(xmlFilePath);
            // A null result skips the form but is still returned to the caller.
            if (showResultForm && result != null)
                ShowResult(result);

            // DoEvents processes pending window messages right after the cursor is set; outside a
            // GUI application both steps are skipped.
            if (AssemblyInformation.IsGuiApplication)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
            }

            return result;
        }

        public static SignaturesVerifyInfo Verify(IZipxFile zipxFile, bool showResultForm)
        {
            SignaturesVerifyInfo result = VerificationController.Verify(zipxFile);
            if (result != null)
            {
                if (showResultForm)
                    ShowResult(result);
            }

            if (AssemblyInformation.IsGuiApplication)
            {
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
            }

            return result;
        }

        public static SignSettings GetSignSettings(bool qualifiedOnly, CounterSignOption couterSign)
        {
            // The document date defaults to the current local time.
            return GetSignSettings(qualifiedOnly, couterSign, DateTime.Now);
        }

        public static SignSettings GetSignSettings(bool qualifiedOnly, CounterSignOption couterSign, DateTime documentDate)
        {
            // Initialization runs only on a call that finds the controller uninitialized; later
            // calls skip it.
            if (!SigningController.Initialized)
                SigningController.Initialize();
            return WinCertStorageForm.GetSettings(qualifiedOnly, couterSign, documentDate);
        }

        public static SignSettings GetSignSettings(bool qualifiedOnly, CounterSignOption couterSign, DateTime documentDate, bool initialsSign, bool documentDateEnabled)
        {
            SignSettings settings = GetSignSettings(qualifiedOnly, couterSign, documentDate);
            // The two flags are applied only to non-null settings; a null from the form is passed
            // back unchanged.
            if (settings != null)
            {
                settings.InitialsSign = initialsSign;
                settings.DocumentDateEnabled = documentDateEnabled;
            }
            return settings;
        }

        public static X509Certificate2 ChooseCertificate()
        {
            return WinCertStorageForm.ChooseCertificate();
        }

        public static TElX509Certificate GetCertificateBySerialNumber(string serialNumber)
        {
            return WinCertStorageForm.GetCertificateBySerialNumber(serialNumber);
        }

        public static void ShowCertificate(TElX509Certificate certificate)
        {
            CertDetailsForm.ShowCertificate(certificate);
        }

        public static void ShowCertificate(X509Certificate2 certificate)
        {
            CertDetailsForm.ShowCertificate(certificate);
        }

        public static void ShowCertificate(string signedFileName)
        {
            // Each certificate found in the signed file is shown in turn, one details form per
            // certificate.
            foreach (X509Certificate2 certificate in CertificateHelper.GetCertificates(signedFileName))
                ShowCertificate(certificate);
        }
    }
}
