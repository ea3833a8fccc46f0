/*
 * Downloads an update archive, unpacks it, replaces the editor's files and optionally restarts the
 * editor, all on the UI thread of one form. The constructor writes out the zip library and sets up
 * the downloader's proxy. Loading the form starts the asynchronous download, and its completion
 * handler runs UnpackUpdateFile, Install and FinalizeInstallation in turn. UpdateFilePath and
 * UpdateFileDir are shared by these steps and by the closing handler, which removes whatever is
 * left. Each step reports through lblInfo, SetStatus and a daily log file, and calls
 * Application.DoEvents so the window keeps repainting during blocking work.
 */
using VELVENEX.Update.UI.Properties;
using ICSharpCode.SharpZipLib.Zip;
using System;
using Solmeren.Common.Cryptography;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace VELVENEX.Update.UI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Divisor for the progress text; integer division truncates, so 5,767,168 bytes shows as 5
        /// Mb.
        /// </summary>
        public const int MB = 1048576; //1024 * 1024
        /// <summary>
        /// Created in the constructor so its proxy is set before MainForm_Load attaches the
        /// handlers and starts the download.
        /// </summary>
        public WebClient Downloader { get; private set; }
        public string UpdateFilePath { get; private set; }
        public string UpdateFileDir { get; private set; }
        public MainForm()
        {
            InitializeComponent();
            SetStatus(UpdateStatus.Download);
            Icon = Resources.setup;
            Text = "Aktualizacje automatyczne programu \"Edytor Aktów Prawnych XML\"";
            pgbIndeterminate.Visible = true;

            try
            {
                //Rozpakuj bibliotekę
                string sharpZipLibPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "ICSharpCode.SharpZipLib.dll");
                // The library is written beside the entry assembly from the embedded resource only
                // when it is absent, so FastZip can be loaded later in UnpackUpdateFile; an
                // existing copy is not overwritten.
                if (!File.Exists(sharpZipLibPath))
                {
                    File.WriteAllBytes(sharpZipLibPath, Resources.ICSharpCode_SharpZipLib);
                }
            }
            catch (Exception exc)
            {
                //Błąd podczas wypakowywania biblioteki ICSharpCode.SharpZipLib.dll
                string message = "Błąd podczas wypakowywania biblioteki ICSharpCode.SharpZipLib.dll";
                WriteLogEntry(message + "\r\n" + exc.ToString(), UpdateLogStatus.Error);
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // The process ends here with exit code 1, before the downloader is created, so no
                // download starts without the library.
                Environment.Exit(1);
            }

            Downloader = new WebClient();
            //Konfiguracja proxy
            try
            {
                // Proxy settings come from this configuration file; when the file is missing the
                // downloader keeps its default proxy.
                string configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"VELVENEX\VELVENEX.Data.conf");
                if (File.Exists(configPath)) //jeżeli plik istnieje pobierzmy ręcznie pobieranie z internetu
                {
                    XElement configXDoc = XElement.Load(configPath);
                    XElement proxy = configXDoc.Element(XName.Get("proxy", configXDoc.Name.NamespaceName));
                    // If the proxy element is missing, or UseProxy is not exactly the text True,
                    // the proxy stays unchanged; a missing attribute throws, and the empty catch
                    // below has the same effect.
                    if (proxy != null && proxy.Attribute("UseProxy").Value == bool.TrueString)
                    {
                        if (proxy.Attribute("CustomProxy").Value == bool.FalseString)
                        {
                            // CustomProxy equal to False selects the system proxy settings.
                            Downloader.Proxy = WebRequest.GetSystemWebProxy();
                        }
                        else
                        {
                            WebProxy newProxy = new WebProxy(@"http://" + proxy.Element(XName.Get("Address", configXDoc.Name.NamespaceName)).Value
                                + ":" + proxy.Attribute("Port").Value
                                , Convert.ToBoolean(proxy.Attribute("Local").Value));
                            if (proxy.Attribute("CredentialsType").Value == "UseCredentials")
                            {
                                // The stored password goes through CryptographyProvider.Decrypt
                                // before it is put into the credential.
                                newProxy.Credentials = new NetworkCredential(proxy.Attribute("UserName").Value, CryptographyProvider.Decrypt(proxy.Attribute("Password").Value));
                            }
                            Downloader.Proxy = newProxy;
                        }
                    }
                }
            }
            catch { }
            // Both paths share the same date stem under Program.DirectoryName, so the archive and
            // its extraction folder sit side by side; the folder path ends in a backslash.
            UpdateFilePath = Path.Combine(Program.DirectoryName, Program.ToShortDateStringPL(DateTime.Now) + ".zip");
            UpdateFileDir = Path.Combine(Program.DirectoryName, Program.ToShortDateStringPL(DateTime.Now) + @"\");
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            //To dlugi proces
            Downloader.DownloadFileCompleted += Downloader_DownloadFileCompleted;
            Downloader.DownloadProgressChanged += Downloader_DownloadProgressChanged;
            // The handlers are attached before this call so no event is missed; the call returns
            // at once, and the rest of the update is driven from the completion handler.
            Downloader.DownloadFileAsync(new Uri(Program.Url), UpdateFilePath);

            WriteLogEntry("Rozpoczęto pobieranie nowej wersji z " + Program.Url, UpdateLogStatus.Information);

            pgbIndeterminate.Visible = false;
            pgbProgress.Visible = true;
            pgbProgress.Maximum = 100;
            pgbProgress.Minimum = 0;

            // The browser control loads a fixed page while the download runs; it plays no part in
            // the update itself.
            wb.Navigate("http://changelog.example/velvenex.htm");

        }

        private void Downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // When the server sends no length, TotalBytesToReceive is -1 and the total is
                // shown as 0.
                lblInfo.Text = string.Format("Pobieranie aktualizacji ({0} Mb z {1} Mb) ...", e.BytesReceived / MB, e.TotalBytesToReceive / MB);
                pgbProgress.Value = e.ProgressPercentage;
            }
            catch (Exception exc)
            {
                // Errors here are only logged, so a failed label or progress bar update does not
                // stop the download.
                WriteLogEntry(exc.Message, UpdateLogStatus.Error);
            }
        }

        private void Downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On a failed download the form closes, and MainForm_FormClosed then removes any
            // partial archive.
            if (e.Error != null)
            {
                WriteLogEntry(e.Error.ToString(), UpdateLogStatus.Error);
                MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return;
            }
            WriteLogEntry("Zakończono pobieranie nowej wersji z " + Program.Url, UpdateLogStatus.Information);
            pgbIndeterminate.Visible = true;
            pgbProgress.Visible = false;
            lblInfo.Text = "Pobieranie zakończone.";
            // Unpacking runs synchronously inside this handler and leads through Install to
            // FinalizeInstallation.
            UnpackUpdateFile();
        }

        private void UnpackUpdateFile()
        {
            try
            {
                lblInfo.Text = "Rozpakowanie plików...";
                WriteLogEntry("Rozpakowanie plików nowej wersji do katalogu " + UpdateFileDir, UpdateLogStatus.Information);
                SetStatus(UpdateStatus.Unpack);
                if (!Directory.Exists(UpdateFileDir))
                {
                    Directory.CreateDirectory(UpdateFileDir);
                    Application.DoEvents();
                }
                FastZip fz = new FastZip();
                fz.ExtractZip(UpdateFilePath, UpdateFileDir, string.Empty);
                Application.DoEvents();
                //Usun plik
                try
                {
                    // The archive is not needed after extraction; a failed delete is ignored
                    // because MainForm_FormClosed tries again.
                    File.Delete(UpdateFilePath);
                    Application.DoEvents();
                }
                catch { }
                WriteLogEntry("Rozpakowano pliki nowej wersji do katalogu " + UpdateFileDir, UpdateLogStatus.Information);
                Install();
            }
            catch (Exception exc)
            {
                // Extraction errors are logged with their full stack trace, shown by message only,
                // and close the form.
                WriteLogEntry(exc.ToString(), UpdateLogStatus.Error);
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
            }
        }

        private void Install()
        {
            try
            {
                //Zabij proces edytora
                try
                {
                    lblInfo.Text = "Instalowanie nowej wersji...";
                    SetStatus(UpdateStatus.Install);
                    WriteLogEntry("Zamknięcie edytora", UpdateLogStatus.Information);
                    // The copy must not start while the editor runs, because its files may be in
                    // use; the loop repeats KillEditor with a 500 ms pause until no process named
                    // VELVENEX.UI remains.
                    while (IsEditorRunning())
                    {
                        lblInfo.Text = "Zamykanie aplikacji \"Edytor Aktów Prawnych XML\"...";
                        Application.DoEvents();
                        KillEditor();
                        Thread.Sleep(500);
                        Application.DoEvents();
                    }
                    Application.DoEvents();

                    //Kopiuj pliki do właściwego katalogu.
                    WriteLogEntry("Instalowanie nowej wersji do katalogu " + Program.SourceDirectory, UpdateLogStatus.Information);
                    // Both roots must end with a backslash because RecursiveCopyFiles builds each
                    // target path by replacing the source root text; with source root U\ and
                    // target A\, U\lib\a.dll becomes A\lib\a.dll.
                    if (!UpdateFileDir.EndsWith(@"\"))
                    {
                        UpdateFileDir += @"\";
                    }
                    string destDir = Program.SourceDirectory;
                    if (!destDir.EndsWith(@"\"))
                    {
                        destDir += @"\";
                    }
                    // RecursiveCopy either returns true or throws, so finalization runs only after
                    // every file was copied, and a copy failure reaches the catch below.
                    if (RecursiveCopy(UpdateFileDir, destDir))
                    {
                        FinalizeInstallation();
                    }
                }
                catch (Exception exc)
                {
                    WriteLogEntry(exc.ToString(), UpdateLogStatus.Error);
                    MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Close();
                    return;
                }
            }
            finally
            {
                try
                {
                    // This non-recursive delete succeeds only when the copy emptied the folder;
                    // files that could not be moved keep it, and the error is ignored. It also
                    // runs after the catch returns.
                    Directory.Delete(UpdateFileDir);
                }
                catch { }
            }
        }

        private void FinalizeInstallation()
        {
            try
            {
                lblInfo.Text = "Kończenie...";
                WriteLogEntry("Zakończono aktualizację", UpdateLogStatus.Information);
                SetStatus(UpdateStatus.Finalize);

                // The form closes whatever the answer; only Yes starts the editor from
                // SourceDirectory.
                if (MessageBox.Show("Program został zaktualizowany do najnowszej wersji.\r\nCzy uruchomić teraz aplikację \"Edytor Aktów Prawnych XML\" ?",
                                    Application.ProductName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    StartEditor();
                    WriteLogEntry("Uruchomiono edytor", UpdateLogStatus.Information);
                }

                Close();
            }
            catch (Exception exc)
            {
                WriteLogEntry(exc.ToString(), UpdateLogStatus.Error);
                MessageBox.Show(exc.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Close();
                return;
            }
        }

        private void SetStatus(UpdateStatus status)
        {
            // Each stage swaps the background image, and Finalize also hides both progress bars
            // and sets the final text; DoEvents repaints the change at once because the caller
            // keeps the UI thread busy.
            switch (status)
            {
                case UpdateStatus.Download:
                    BackgroundImage = Resources.Kreator_Instalacji_Pobieranie; //Pobieranie
                    break;
                case UpdateStatus.Unpack:
                    BackgroundImage = Resources.Kreator_Instalacji_Rozpakowanie; //Rozpakowanie
                    break;
                case UpdateStatus.Install:
                    BackgroundImage = Resources.Kreator_Instalacji_Instalacja; //Instalacja
                    break;
                case UpdateStatus.Finalize:
                    pgbIndeterminate.Visible = false;
                    pgbProgress.Visible = false;
                    BackgroundImage = Resources.Kreator_Instalacji_Koniec; //Koniec
                    lblInfo.Text = "Instalacja zakończona";
                    break;
            }
            Application.DoEvents();
        }

        private bool IsEditorRunning()
        {
            // GetProcessesByName matches the process name without the .exe extension.
            Process[] processes = Process.GetProcessesByName("VELVENEX.UI");
            return processes.Length > 0;
        }

        private void KillEditor()
        {
            // Processes that have a main window are first asked to close it, so the editor can
            // shut down normally; each process gets a 500 ms pause.
            Process[] processes = Process.GetProcessesByName("VELVENEX.UI");
            // close main window 
            foreach (Process process in processes)
            {
                IntPtr handle = process.MainWindowHandle;

                if (handle != IntPtr.Zero)
                {
                    process.CloseMainWindow();
                }
                Thread.Sleep(500);
                Application.DoEvents();
            }
            //Jeżeli nie wszystkie procesy zamknięto: kill pozostałe
            Process[] processesStillRunning = Process.GetProcessesByName("VELVENEX.UI");
            // Processes still running after the first pass are killed outright.
            foreach (Process process in processesStillRunning)
            {
                process.Kill();
                Thread.Sleep(500);
                Application.DoEvents();
            }
        }

        private void StartEditor()
        {
            Process.Start(Path.Combine(Program.SourceDirectory, @"VELVENEX.UI.exe"));
            Application.DoEvents();
        }

        /// <summary>
        /// The result is false only on the way to the rethrow, so callers get true or an exception.
        /// </summary>
        private bool RecursiveCopy(string origDir, string destDir)
        {
            bool res = false;
            try
            {
                RecursiveCopyFiles(origDir, destDir);
                res = true;
            }
            catch (Exception exc)
            {
                res = false;
                throw exc;
            }
            return res;
        }

        private void RecursiveCopyFiles(string origDir, string destDir)
        {
            //Iteracja po plikach
            foreach (string sFile in Directory.GetFiles(origDir))
            {
                // Thumbs.db is not copied or deleted, so it stays in the update folder and keeps
                // that folder from being removed later.
                if (Path.GetFileName(sFile) == "Thumbs.db") continue;

                lblInfo.Text = string.Format("Instalowanie pliku {0}...", sFile.Replace(origDir, string.Empty));
                Application.DoEvents();
                FileInfo orgFilePath = new FileInfo(sFile);
                // Replace substitutes every occurrence of the source root, so the target keeps the
                // file's relative path below the root.
                FileInfo newFilePath = new FileInfo(sFile.Replace(origDir, destDir));
                WriteLogEntry("Kopiowanie pliku " + orgFilePath.FullName + " do " + newFilePath.FullName, UpdateLogStatus.Information);
                // Existing files in the target are overwritten.
                File.Copy(orgFilePath.FullName, newFilePath.FullName, true);
                //Usuń oryginały
                try
                {
                    // Source files are removed once copied, so the update folder empties as the
                    // copy proceeds; a failed delete is ignored.
                    File.Delete(orgFilePath.FullName);
                }
                catch { }
            }
            //Iteracja po katalogach
            foreach (string dir in Directory.GetDirectories(origDir))
            {
                Application.DoEvents();
                new DirectoryInfo(dir);
                // In the recursive calls neither dir nor newDir.FullName ends with a backslash, so
                // the prefix replacement still lines up.
                DirectoryInfo newDir = new DirectoryInfo(dir.Replace(origDir, destDir));
                if (!newDir.Exists)
                    newDir.Create();
                //Rekurencja
                RecursiveCopyFiles(dir, newDir.FullName);
                //Usuń oryginały
                try
                {
                    // This succeeds only when the recursive call emptied the subfolder; otherwise
                    // the folder stays and the error is ignored.
                    Directory.Delete(dir);
                }
                catch { }
            }
        }

        private void WriteLogEntry(string message, UpdateLogStatus status)
        {
            // Logging failures are swallowed so they cannot interrupt the update.
            try
            {
                // There is one log file per day in Program.DirectoryName, and a header line is
                // written when that day's file is first created.
                string logFilePath = Path.Combine(Program.DirectoryName, string.Format("Update.{0}.log", Program.ToShortDateStringPL(DateTime.Now)));
                if (!File.Exists(logFilePath))
                {
                    File.WriteAllText(logFilePath, "Aktualizacja z dnia " + Program.ToShortDateStringPL(DateTime.Now) + "\r\n");
                }
                using (StreamWriter sw = File.AppendText(logFilePath))
                {
                    // Each entry holds the status description, the timestamp and the message,
                    // separated by tabs.
                    sw.WriteLine(string.Format("{0}\t{1}\t{2}", Program.GetDescription(status), Program.ToShortDateTimeStringPL(DateTime.Now), message));
                    sw.Close();
                }
            }
            catch { }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Suwamy uchwyty do plików
            //Jeżeli podczas instalacji nie udało się przesunąć  (plik zablokowany) usuniemy pliki środowiskiem
            try
            {
                // This cleanup runs however the form closes, after an error or a successful
                // install; the folder goes only if it is empty, and the archive goes if it is
                // still there.
                if (Directory.Exists(UpdateFileDir))
                {
                    Directory.Delete(UpdateFileDir);
                }

                if (File.Exists(UpdateFilePath))
                {
                    File.Delete(UpdateFilePath);
                }
            }
            catch { }
        }

    }
}
