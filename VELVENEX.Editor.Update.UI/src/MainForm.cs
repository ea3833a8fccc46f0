/*
 * Runs a self-contained updater form that, on first activation, writes an embedded zip library
 * next to the executable, downloads the update archive into the temp folder and extracts it. It
 * then closes any running VELVENEX.UI process, deletes the old DevExpress DLLs and moves the
 * extracted files into Program.ApplicationPath. Every step runs on the UI thread in sequence, and
 * long waits call Application.DoEvents so the label and progress bar keep repainting. IsUpdating
 * stops repeated Activated events from restarting the sequence, and the IsHandleCreated checks
 * skip later steps once an error handler has closed the form. UpdateFileDir first holds the
 * download folder, then the extraction folder that Install copies from.
 */
using System;
using Solmeren.Common.Cryptography;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using System.Xml.Linq;

namespace VELVENEX.Editor.Update.UI
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Bytes per megabyte (1024 × 1024), used to show download byte counts as whole megabytes.
		/// </summary>
		public const int MB = 1048576;
		public WebClient Downloader { get; private set; }
		public String UpdateFilePath { get; private set; }
		public String UpdateFileDir { get; private set; }
		/// <summary>
		/// Set by the completion handler whether the download succeeded or failed; DownloadFile
		/// polls it to know when the asynchronous download has ended.
		/// </summary>
		bool DownloadComplette = false;
		/// <summary>
		/// Never reset, so the sequence runs at most once per form even though Activated fires each
		/// time the window regains focus.
		/// </summary>
		bool IsUpdating = false;

		public MainForm()
		{
			InitializeComponent();
			this.Icon = Properties.Resources.velvenex;
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			Application.DoEvents();
		}

		private void MainForm_Activated(object sender, EventArgs e)
		{
			Application.DoEvents();
			// Starting from Activated rather than Load means the window is already visible when
			// the long blocking sequence begins.
			UpdateLegislator();
		}

		private void UpdateLegislator()
		{
			if (IsUpdating)
				return;

			IsUpdating = true;
			// The zip library has to be on disk before UnpackFile uses its FastZip type.
			ExtractZipLib();
			if (!IsHandleCreated)
				return;
			DownloadFile();
			if (!IsHandleCreated)
				return;
			UnpackFile();
			if (!IsHandleCreated)
				return;
			Install();
		}

		private void Install()
		{
			try
			{
				// Repeats the close-then-kill pass every 500 ms until no VELVENEX.UI process
				// remains, so the editor releases its files before they are replaced.
				while (IsEditorRunning())
				{
					ShowProgress("Zamykanie aplikacji \"Legislator\"...");
					Application.DoEvents();
					KillEditor();
					Thread.Sleep(500);
					Application.DoEvents();
				}
				Application.DoEvents();
				ShowProgress("Odinstalowanie poprzedniej wersji...");
				RemoveOldFiles();
				ShowProgress("Instalowanie nowej wersji...");
				// FinalizeInstallation runs only when the copy returns true; a failing copy throws
				// and lands in the catch below.
				if (RecursiveCopy(UpdateFileDir, Program.ApplicationPath))
					FinalizeInstallation();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
				return;
			}
			finally
			{
				try
				{
					// Without the recursive flag this removes the extraction folder only when it
					// is empty, which RecursiveCopyFiles brings about by deleting each source file
					// and subfolder it moves; any failure is ignored.
					Directory.Delete(UpdateFileDir);
				}
				catch { }
			}
		}

		private void RemoveOldFiles()
		{
			// Only DLLs whose names start with "DevExpress." are removed, in any subfolder; other
			// existing files are overwritten later by the copy.
			IEnumerable<String> dlls = Directory
				.GetFiles(Program.ApplicationPath, "*.dll", SearchOption.AllDirectories)
				.Where(xe => Path.GetFileName(xe).StartsWith("DevExpress."));
			foreach (var f in dlls)
			{
				try
				{
					ShowProgress(string.Format("Usuwanie pliku {0}...", Path.GetFileName(f)));
					File.Delete(f);
					Application.DoEvents();
				}
				catch { }
			}
		}

		private void FinalizeInstallation()
		{
			try
			{
				ShowProgress(string.Format("Kończenie..."));
				progressBar.Style = ProgressBarStyle.Marquee;
				Application.DoEvents();
				if (MessageBox.Show("System został zaktualizowany do najnowszej wersji.\r\nCzy uruchomić teraz aplikację \"Legislator\" ?",
					Application.ProductName,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
					StartEditor();

				Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}

		private void UnpackFile()
		{
			try
			{
				ShowProgress("Rozpakowanie aktualizacji...");
				// Extracts into an Update subfolder of the download folder, removing any earlier
				// one first so stale files from a previous run are not installed.
				UpdateFileDir = Path.Combine(Path.GetTempPath(), "Legislator\\Update");
				if (Directory.Exists(UpdateFileDir))
				{
					try
					{
						Directory.Delete(UpdateFileDir, true);
					}
					catch { }
				}
				var fz = new ICSharpCode.SharpZipLib.Zip.FastZip();
				// The empty filter extracts every entry in the archive.
				fz.ExtractZip(UpdateFilePath, UpdateFileDir, String.Empty);
				try
				{
					File.Delete(UpdateFilePath);
				}
				catch { }
			}
			catch (Exception)
			{
				var msg = "Błąd podczas rozpakowania aktualizacji. Aktualizacja nie jest możliwa!";
				MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}

		private void DownloadFile()
		{
			try
			{
				ShowProgress("Pobieranie aktualizacji...");
				UpdateFileDir = Path.Combine(Path.GetTempPath(), "Legislator");
				if (!Directory.Exists(UpdateFileDir))
					Directory.CreateDirectory(UpdateFileDir);
				UpdateFilePath = Path.Combine(UpdateFileDir, "Update.zip");
				if (File.Exists(UpdateFilePath))
				{
					try
					{
						File.Delete(UpdateFilePath);
					}
					catch { }
				}

				try
				{
					Downloader = new WebClient();
					// Proxy settings are read from an XML config in local application data; a
					// missing attribute or bad value throws into the empty catch, which leaves the
					// WebClient on its default proxy.
					var cf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator\\Legislator.Data.conf");
					if (File.Exists(cf))
					{
						var confx = XElement.Load(cf);
						var proxy = confx.Element(XName.Get("proxy", confx.Name.NamespaceName));
						if (proxy != null && proxy.Attribute("UseProxy").Value == "True")
						{
							if (proxy.Attribute("CustomProxy").Value == "False")
							{
								Downloader.Proxy = WebRequest.GetSystemWebProxy();
							}
							else
							{
								WebProxy p = new WebProxy(
									"http://" + proxy.Element(XName.Get("Address", confx.Name.NamespaceName)).Value +
									":" + proxy.Attribute("Port").Value,
									Convert.ToBoolean(proxy.Attribute("Local").Value));
								if (proxy.Attribute("CredentialsType").Value == "UseCredentials")
								{
									// The stored password is decrypted before it is handed to the
									// proxy credentials.
									p.Credentials = new NetworkCredential(
										proxy.Attribute("UserName").Value,
										CryptographyProvider.Decrypt(
										proxy.Attribute("Password").Value));
								}
								Downloader.Proxy = p;
							}
						}
					}
				}
				catch { }

				Application.DoEvents();

				Downloader.DownloadFileCompleted += new AsyncCompletedEventHandler(Downloader_DownloadFileCompleted);
				Downloader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(Downloader_DownloadProgressChanged);
				// DownloadFileAsync returns at once; the loop below sleeps 100 ms at a time and
				// pumps messages so the progress and completion events can run on this thread.
				Downloader.DownloadFileAsync(new Uri(Program.DownloadUrl.Trim()), UpdateFilePath);

				while (!DownloadComplette)
				{
					Thread.Sleep(100);
					Application.DoEvents();
				}
			}
			catch (Exception ex)
			{
				var msg = "Błąd podczas pobierania aktualizacji. Aktualizacja nie jest możliwa!\r\n" + ex.Message;
				MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
			finally
			{
				progressBar.Style = ProgressBarStyle.Marquee;
				Application.DoEvents();
			}
		}
		
		void Downloader_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			try
			{
				progressBar.Style = ProgressBarStyle.Continuous;
				progressBar.Maximum = 100;
				// Integer division truncates, so 5,500,000 of 10,485,760 bytes shows as 5 of 10
				// Mb.
				ShowProgress(string.Format("Pobieranie aktualizacji ({0} Mb z {1} Mb) ...",
					e.BytesReceived / MB,
					e.TotalBytesToReceive / MB));
				progressBar.Value = e.ProgressPercentage;
			}
			catch { }
		}

		void Downloader_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// On error the form is closed, but the flag below is still set so the wait loop in
			// DownloadFile ends.
			if (e.Error != null)
			{
				MessageBox.Show(e.Error.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
			DownloadComplette = true;
			ShowProgress("Pobieranie zakończone.");
		}

		private void ExtractZipLib()
		{
			try
			{
				ShowProgress("Rozpakowanie biblioteki ZIP...");
				
				String directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				String path = Path.Combine(directory, "ICSharpCode.SharpZipLib.dll");
				// The DLL is written from the embedded resource only when missing; an existing
				// file is left untouched.
				if (!File.Exists(path))
					File.WriteAllBytes(path, Properties.Resources.ICSharpCode_SharpZipLib);
			}
			catch (Exception)
			{
				String msg = "Błąd podczas wypakowywania biblioteki ICSharpCode.SharpZipLib.dll. Aktualizacja nie jest możliwa!";
				MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				Close();
			}
		}

		private void ShowProgress(string text)
		{
			try
			{
				lblProgress.Text = text;
			}
			catch { }
		}

		private void KillEditor()
		{
			var pl = Process.GetProcessesByName("VELVENEX.UI");
			foreach (var p in pl)
			{
				IntPtr mainWindowHandle = p.MainWindowHandle;
				// Processes with a main window are first asked to close; any still listed on the
				// second lookup are killed.
				if (mainWindowHandle != IntPtr.Zero) p.CloseMainWindow();
				Thread.Sleep(500);
				Application.DoEvents();
			}
			var plx = Process.GetProcessesByName("VELVENEX.UI");
			foreach (var p in plx)
			{
				p.Kill();
				Thread.Sleep(500);
				Application.DoEvents();
			}
		}

		bool IsEditorRunning()
		{
			var pl = Process.GetProcessesByName("VELVENEX.UI");
			return pl.Length > 0;
		}

		private void StartEditor()
		{
			Process.Start(Path.Combine(Program.ApplicationPath, "VELVENEX.UI.exe"));
			Application.DoEvents();
		}
		
		private bool RecursiveCopy(String origDir, String destDir)
		{
			Boolean result = false;
			try
			{
				// Maximum is the total file count plus one; the bar advances once per file,
				// skipped Thumbs.db included, so it ends one step short of full.
				Int32 count = Directory.GetFiles(origDir, "*.*", SearchOption.AllDirectories).Select(xe => xe).Count() + 1;
				progressBar.Style = ProgressBarStyle.Continuous;
				progressBar.Value = 0;
				progressBar.Maximum = count;
				RecursiveCopyFiles(origDir, destDir);
				result = true;
			}
			catch (Exception ex)
			{
				result = false;
				// Rethrows so Install's catch shows the message and closes the form.
				throw ex;
			}
			return result;
		}

		private void RecursiveCopyFiles(String origDir, String destDir)
		{
			foreach (var f in Directory.GetFiles(origDir))
			{
				// Keeps Value from exceeding Maximum, which would throw.
				if (progressBar.Value + 1 <= progressBar.Maximum)
					progressBar.Value += 1;
				if (Path.GetFileName(f) == "Thumbs.db")
					continue;
				ShowProgress(String.Format("Instalowanie pliku {0}...", f.Replace(origDir, String.Empty)));
				Application.DoEvents();
				var oriFile = new FileInfo(f);
				// The destination path is formed by replacing the origDir text in the source path
				// with destDir, e.g. ...\Update\lib\a.dll becomes ApplicationPath\lib\a.dll.
				var destFile = new FileInfo(f.Replace(origDir, destDir));
				// Overwrites existing files; the source is then deleted so the extraction folder
				// empties as installation proceeds.
				File.Copy(oriFile.FullName, destFile.FullName, true);
				try
				{
					File.Delete(oriFile.FullName);
				}
				catch { }
			}
			foreach (var d in Directory.GetDirectories(origDir))
			{
				Application.DoEvents();
				var oriDir = new DirectoryInfo(d);
				var destDirX = new DirectoryInfo(d.Replace(origDir, destDir));
				if (!destDirX.Exists)
					destDirX.Create();
				// After the subfolder's contents are moved, its now-empty source directory is
				// deleted, with failures ignored.
				RecursiveCopyFiles(d, destDirX.FullName);
				try
				{
					Directory.Delete(d);
				}
				catch { }
			}
		}
    }
}
