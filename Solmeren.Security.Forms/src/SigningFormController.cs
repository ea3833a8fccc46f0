/*
 * Signs documents for the user. An XML file gets an XAdES signature and a PDF gets a PAdES
 * signature. When the caller passes no settings, the certificate comes from
 * WinCertStorageForm.GetSettings, and OnShowDialog brackets that dialog. SignAsync checks the
 * destination, completes the settings, raises SignBegin, and runs Sign on a BackgroundWorker
 * through Run. Run pumps the caller's message loop until the worker completes and then rethrows
 * any error of the work. SignEnd is raised on every path once signing has started. The events are
 * static, so every subscriber hears every signing until ClearEvents is called.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using SBCustomCertStorage;
using SBPDF;
using SBPDFSecurity;
using SBXMLCore;
using SBXMLSig;
using Solmeren.CommonClasses;
using Solmeren.Security.Forms.VisualSettingsPades;
using Solmeren.Security.SBXML.Signing;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Signs an XML file with an enveloped XAdES signature: asks for the certificate when no
    /// settings are given, then signs on a background worker while the caller's window keeps
    /// repainting. A PDF gets a PAdES signature (SignPades).
    /// </summary>
    public static class SigningFormController
    {
        /// <summary>Raised with true before the certificate dialog opens and with false after it closes.</summary>
        public static event EventHandler<EventArgs<bool>> OnShowDialog;
        /// <summary>The sender is the question to put to the user; setting Cancel answers no.</summary>
        public static event CancelEventHandler DialogMustBeShown;
        /// <summary>The sender is the common name of the chosen certificate.</summary>
        public static event EventHandler OnCertificateSelected;
        /// <summary>
        /// The sender is the SigningWorkEventArgs of the signing about to run, raised after the
        /// settings are complete and before the worker starts.
        /// </summary>
        public static event EventHandler SignBegin;
        /// <summary>
        /// The sender is the same SigningWorkEventArgs as for SignBegin; it is raised from a
        /// finally block, so it also follows a signing that threw.
        /// </summary>
        public static event EventHandler SignEnd;

        /// <summary>
        /// Drops every subscriber at once; static events otherwise keep their handlers, and the
        /// objects behind them, alive for the life of the process.
        /// </summary>
        public static void ClearEvents()
        {
            OnShowDialog = null;
            DialogMustBeShown = null;
            OnCertificateSelected = null;
            SignBegin = null;
            SignEnd = null;
        }

        /// <summary>
        /// Signs the PDF in place with a PAdES signature at the signing date, shown as the Legislator
        /// stamp (signer and date) unless doNotShowPadesInPdf. The certificate is the settings' one;
        /// without it the certificate dialog asks for it, and false is returned when it is cancelled.
        /// </summary>
        public static bool SignPades(string pdfFilePath, SignSettings settings, DateTime signDate, bool doNotShowPadesInPdf)
        {
            // DateTime.MinValue stands for no date; the value settled here is used for the dialog,
            // the signature's SigningTime and the stamp text alike.
            if (signDate == DateTime.MinValue)
                signDate = DateTime.Now;
            if (settings == null || settings.Certificate == null)
            {
                OnShowDialog?.Invoke(null, new EventArgs<bool>(true));
                try
                {
                    // With no settings at all only qualified certificates are offered; otherwise
                    // the settings' own QualifiedOnly flag decides.
                    settings = WinCertStorageForm.GetSettings(settings == null || settings.QualifiedOnly, CounterSignOption.JustSignSeparate, signDate);
                }
                finally
                {
                    // Raised in finally, so listeners get false even when the dialog throws.
                    OnShowDialog?.Invoke(null, new EventArgs<bool>(false));
                }
                if (settings == null)
                    return false;
            }
            IPadesVisualSetting visualSetting = new PadesVisualSettingsLegaislator();
            // The PDF is opened read-write and changed on this one stream, so the file is signed
            // in place and must not be locked by another process.
            using (var stream = new FileStream(pdfFilePath, FileMode.Open, FileAccess.ReadWrite))
            using (var document = new TElPDFDocument())
            {
                document.Open(stream);
                // AddSignature returns the index of the new signature slot, which get_Signatures
                // turns into the signature object to fill.
                TElPDFSignature signature = document.get_Signatures(document.AddSignature());
                var storage = new TElMemoryCertStorage();
                // The memory storage holds only the chosen certificate, so the handler has no
                // other certificate to sign with.
                storage.Add(settings.Certificate, true);
                signature.Handler = new TElPDFPublicKeySecurityHandler { CertStorage = storage };
                signature.SigningTime = signDate;
                // The widget properties below are set even for an invisible signature; Invisible
                // alone decides whether the stamp appears.
                signature.Invisible = doNotShowPadesInPdf;
                signature.WidgetProps.OffsetX = visualSetting.WidgetOffsetX;
                signature.WidgetProps.OffsetY = visualSetting.WidgetOffsetY;
                signature.WidgetProps.SignerCaption = "Podpisał: ";
                signature.WidgetProps.SignerInfo = settings.Certificate.SubjectName.CommonName;
                signature.WidgetProps.CustomText.Add(visualSetting.GetFormatedSigningDate(signDate), 4, 8, 8);
                visualSetting.AddLogoToPades(null, signature);
                document.Close(true);
            }
            return true;
        }

        /// <summary>
        /// Starts from null settings, so the certificate dialog is always shown and the chosen
        /// settings are not handed back.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly,
            CounterSignOption counterSign, TspProxySettings tsp, DateTime documentDate)
        {
            SignSettings settings = null;
            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, tsp, ref settings, null, null, documentDate, false, false);
        }

        /// <summary>
        /// Settings passed by ref are reused without a dialog when non-null, and the ones chosen in
        /// the dialog are returned, so a caller can sign several files with one choice.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly,
            CounterSignOption counterSign, TspProxySettings tsp, ref SignSettings settings, DateTime documentDate)
        {
            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, tsp, ref settings, null, null, documentDate, false, false);
        }

        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly,
            CounterSignOption counterSign, TspProxySettings tsp, ref SignSettings settings, DateTime documentDate, bool initialsSign)
        {
            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, tsp, ref settings, null, null, documentDate, initialsSign, false);
        }

        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly,
            CounterSignOption counterSign, TspProxySettings tsp, string[] includeFilesStartWith, string[] excludeFilesStartWith, DateTime documentDate)
        {
            SignSettings settings = null;
            return SignAsync(sourceFilePath, destFilePath, overwriteDestFile, qualifiedOnly, counterSign, tsp, ref settings, includeFilesStartWith, excludeFilesStartWith, documentDate, false, false);
        }

        /// <summary>
        /// False when the user declines to replace an existing destination or cancels the
        /// certificate dialog. When include or exclude prefixes are given, the other files of the
        /// destination's folder whose names pass them are signed as references too (no include list
        /// means every file). Errors of the signing itself are thrown.
        /// </summary>
        public static bool SignAsync(string sourceFilePath, string destFilePath, bool overwriteDestFile, bool qualifiedOnly,
            CounterSignOption counterSign, TspProxySettings tsp, ref SignSettings settings, string[] includeFilesStartWith,
            string[] excludeFilesStartWith, DateTime documentDate, bool initialsSign, bool documentDateEnabled)
        {
            // The signing library is set up lazily on the first call and then left initialised.
            if (!SigningController.Initialized)
                SigningController.Initialize();
            // Replacing a file needs consent only when the destination differs from the source,
            // already exists and overwriting was not allowed up front.
            if (!SamePath(sourceFilePath, destFilePath) && File.Exists(destFilePath) && !overwriteDestFile)
            {
                // Cancel starts as true, so with no DialogMustBeShown subscriber the answer is no
                // and the method returns false without touching the file.
                var e = new CancelEventArgs(true);
                DialogMustBeShown?.Invoke("Plik " + destFilePath + " już istnieje. Czy go zastąpić?", e);
                if (e.Cancel)
                    return false;
            }
            // Non-null settings skip the dialog and must already hold a certificate, because its
            // subject name is read right after.
            if (settings == null)
            {
                OnShowDialog?.Invoke(null, new EventArgs<bool>(true));
                try
                {
                    settings = WinCertStorageForm.GetSettings(qualifiedOnly, counterSign, documentDate);
                }
                finally
                {
                    OnShowDialog?.Invoke(null, new EventArgs<bool>(false));
                }
                if (settings == null)
                    return false;
            }
            OnCertificateSelected?.Invoke(settings.Certificate.SubjectName.CommonName, EventArgs.Empty);
            // These three fields are overwritten on every call, even for settings reused through
            // ref, so earlier values never carry over.
            settings.DocumentDate = documentDate;
            settings.InitialsSign = initialsSign;
            settings.DocumentDateEnabled = documentDateEnabled;
            // Without TSP proxy settings, reused settings keep whatever proxy values they already
            // had.
            if (tsp != null)
            {
                settings.ProxyUse = tsp.UseProxy;
                settings.ProxyHost = tsp.Address;
                settings.ProxyPort = tsp.Port;
                settings.ProxyUserName = tsp.UserName;
                settings.ProxyPassword = tsp.Password;
            }
            var args = new SigningWorkEventArgs
            {
                SourceFilePath = sourceFilePath,
                DestFilePath = destFilePath,
                OverwriteDestFile = overwriteDestFile,
                Settings = settings,
                IncludeFilesStartWith = includeFilesStartWith,
                ExcludeFilesStartWith = excludeFilesStartWith,
                DocumentDate = documentDate,
            };
            SignBegin?.Invoke(args, EventArgs.Empty);
            try
            {
                // Blocks until the worker is done and rethrows its error, so true is returned only
                // after a signing that completed.
                Run(args);
            }
            finally
            {
                SignEnd?.Invoke(args, EventArgs.Empty);
            }
            return true;
        }

        /// <summary>
        /// Runs Sign on a BackgroundWorker but waits for it on the calling thread; the window keeps
        /// handling messages, and the result stays synchronous for the caller.
        /// </summary>
        private static void Run(SigningWorkEventArgs args)
        {
            Exception error = null;
            bool done = false;
            using (var worker = new BackgroundWorker())
            {
                args.Worker = worker;
                worker.DoWork += (s, e) => Sign(args);
                // On the UI thread the completion handler is posted back to that thread's message
                // queue, so it only runs while the loop below pumps messages.
                worker.RunWorkerCompleted += (s, e) =>
                {
                    error = e.Error;
                    done = true;
                };
                worker.RunWorkerAsync();
                // Without DoEvents the completion would never be delivered and the loop would not
                // end; the 10 ms sleep keeps the wait from spinning a core.
                while (!done)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            // ExceptionDispatchInfo rethrows the worker's exception with its original stack trace,
            // instead of wrapping it or starting the trace here.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Copies the source to the destination when they differ and signs the destination in place.
        /// </summary>
        public static void Sign(SigningWorkEventArgs args)
        {
            // Sign may also run on its own, so it assumes nothing about the destination other than
            // that it can be written.
            string dest = args.DestFilePath;
            // The copy overwrites an existing destination; consent for that was obtained in
            // SignAsync.
            if (!SamePath(args.SourceFilePath, dest))
                File.Copy(args.SourceFilePath, dest, true);
            SignSettings settings = args.Settings;
            // GetDocument and SaveDocument both work on the destination, so the source file is
            // never changed unless it is the destination.
            settings.FileName = dest;
            TElXMLDOMDocument doc = SigningController.GetDocument(settings);
            using (TElXMLSigner signer = SigningController.GetSigner(doc, settings))
            {
                if (args.IncludeFilesStartWith != null || args.ExcludeFilesStartWith != null)
                {
                    // Files are taken in ordinal name order so the references always follow the
                    // same order for the same folder.
                    foreach (string file in Directory.GetFiles(Path.GetDirectoryName(Path.GetFullPath(dest))).OrderBy(f => f, StringComparer.Ordinal))
                    {
                        string name = Path.GetFileName(file);
                        // Prefixes are matched case-insensitively, and exclusion wins over
                        // inclusion: with include "zal" and exclude "zal_old", "ZAL1.pdf" is
                        // referenced, while "zal_old2.pdf" and "doc.pdf" are skipped; the
                        // destination itself is never referenced.
                        if (SamePath(file, dest)
                            || (args.IncludeFilesStartWith != null && !args.IncludeFilesStartWith.Any(p => name.StartsWith(p, StringComparison.OrdinalIgnoreCase)))
                            || (args.ExcludeFilesStartWith != null && args.ExcludeFilesStartWith.Any(p => name.StartsWith(p, StringComparison.OrdinalIgnoreCase))))
                        {
                            continue;
                        }
                        SigningController.AddReferenceToFile(file, signer, settings);
                    }
                    // Called only after extra references were added; a plain enveloped signature
                    // skips it.
                    SigningController.UpdateSigner(settings, signer);
                }
                TElXMLDOMNode node = doc.DocumentElement;
                // Save writes the signature into the document element; the document is written to
                // disk only after the signer is disposed.
                signer.Save(ref node);
            }
            SigningController.SaveDocument(doc, dest);
        }

        /// <summary>
        /// Compares absolute paths without regard to case, so "a.xml" and "C:\work\A.XML" match
        /// when the current folder is C:\work.
        /// </summary>
        private static bool SamePath(string a, string b)
        {
            return string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }
    }
}
