/*
 * Provides static helpers for the programs that share this library. Each program is identified by
 * a substring match on the entry assembly's product name, and that match picks the per-program
 * folder under LocalApplicationData that holds the config and log files. The checks run again on
 * every call in a fixed order, so the first check that matches decides the folder. Logging appends
 * timestamped entries to the file that GetLogFilePath resolves or creates. Other helpers trim
 * process memory, call a static DLL method by reflection, fetch the external IP and map the OS
 * version to an enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Net;
using System.Xml.Linq;
using System.Reflection;

namespace Solmeren.Common
{
	public static class Utils
	{
		public const string NA_PODSTAWIE = "Na podstawie ";

		/// <summary>
		/// The dash string of a dash unit of the given level: "–", "– –", "– – –" and so on (VELVENEX.Editor.ZALNOLIO's GroupAndSort Unit).
		/// </summary>
		public static string GetDashStringValue(int count)
		{
			// Negative counts are clamped to zero, so 0 or -2 gives an empty string and 3 gives
			// three en dashes joined by single spaces.
			return string.Join(" ", System.Linq.Enumerable.Repeat("\u2013", Math.Max(count, 0)));
		}

		#region ClearMemory
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report a failure, but ClearMemory ignores
		/// the bool result.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
		internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

		/// <summary>
		/// Trims the working set first and then forces a garbage collection, so memory freed by the
		/// collection is not counted in the trim.
		/// </summary>
		public static void ClearMemory()
		{
			try
			{
				Process process = Process.GetCurrentProcess();
				if (process != null)
				{
					IntPtr handle = process.Handle;
					if (handle != System.IntPtr.Zero)
					{
						// Passing -1 for both sizes asks Windows to remove as many pages as
						// possible from the working set.
						SetProcessWorkingSetSize(handle, -1, -1);
					}
				}
			}
			catch
			{
			}

			// Runs even when the trim threw, because the catch above swallows every exception.
			GC.Collect();
			GC.WaitForPendingFinalizers();
		}
		#endregion

		#region Methods

		#region Programs

		public static bool IsLegislator()
		{
			return Utils.IsProgram("Legislator");
		}

		public static bool IsVelvenex()
		{
			return Utils.IsProgram("VELVENEX", "Edytor Aktów Prawnych XML");
		}

		private static bool IsSolmerenCrm()
		{
			return Utils.IsProgram("SOLMEREN PRO CRM");
		}

		private static bool IsSolmerenLegislator()
		{
			return Utils.IsProgram("SOLMEREN PRO Legislator");
		}

		/// <summary>
		/// Substring match against the entry assembly's product name, so "VELVENEX" also matches any
		/// product whose name contains it. False when there is no entry assembly or no product
		/// attribute; an empty list gives false.
		/// </summary>
		public static bool IsProgram(params string[] programsNames)
		{
			var a = Assembly.GetEntryAssembly();
			if (a != null)
			{
				object[] attributes = a.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
				if (attributes.Length > 0)
				{
					var appName = ((AssemblyProductAttribute)attributes[0]).Product;
					foreach (var programName in programsNames)
					{
						if (appName.Contains(programName))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Unlike IsProgram this does not check for a missing entry assembly, which is reached
		/// through the Assembly.GetEntryAssembly result directly.
		/// </summary>
		public static string GetProgramName()
		{
			var a = Assembly.GetEntryAssembly();

			object[] attributes = a.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			if (attributes.Length > 0)
			{
				return ((AssemblyProductAttribute)attributes[0]).Product;
			}
			else
			{
				return string.Empty;
			}
		}

		public static string GetProgramVersion()
		{
			var a = Assembly.GetEntryAssembly();

			// Reads AssemblyFileVersionAttribute, not the assembly version, so the result is the
			// file version string or empty when the attribute is absent.
			object[] attributes = a.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
			if (attributes.Length > 0)
			{
				return ((AssemblyFileVersionAttribute)attributes[0]).Version;
			}
			else
			{
				return string.Empty;
			}
		}

		#endregion

		#region Config 

		public static XElement GetVelvenexConfig()
		{
			return Utils.GetConfig("VELVENEX");
		}

		public static XElement GetLegislatorConfig()
		{
			return Utils.GetConfig("Legislator");
		}

		/// <summary>
		/// Reads LocalApplicationData\&lt;folder&gt;\&lt;folder&gt;.Data.conf, for example "VELVENEX"
		/// gives VELVENEX\VELVENEX.Data.conf. Null when the file is missing; malformed XML throws from
		/// XElement.Load.
		/// </summary>
		public static XElement GetConfig(string folder)
		{
			string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), folder + "\\" + folder + ".Data.conf");
			if (File.Exists(path))
			{
				return XElement.Load(path);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Legislator is tested before VELVENEX, so a product name matching both uses the Legislator
		/// config. Null for any other program.
		/// </summary>
		public static XElement GetConfig()
		{
			if (Utils.IsLegislator())
			{
				return Utils.GetLegislatorConfig();
			}
			else if (Utils.IsVelvenex())
			{
				return Utils.GetVelvenexConfig();
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Null when GetConfig finds no matching program or no config file; otherwise the result of
		/// GetChildElement for "DocumentOptionsData" on the loaded root.
		/// </summary>
		public static XElement GetConfigDocumentOptionsData()
		{
			var config = Utils.GetConfig();

			if (config.IsNotNull())
			{
				return config.GetChildElement("DocumentOptionsData");
			}
			else
			{
				return null;
			}
		}

		#endregion

		#region Log

		public static bool WriteException(Exception ex)
		{
			return WriteException(ex, null);
		}
		/// <summary>
		/// Every exception, including one from creating the file, is swallowed, so the return value
		/// is the only sign of failure: true only after all lines were written.
		/// </summary>
		public static bool WriteException(Exception ex, string logPath)
		{
			bool ok = false;
			try
			{
				// With no path, GetLogFilePath(true) creates the program folder and an empty log
				// file. A given path that is missing is created empty in UTF-8, which needs its
				// folder to exist already.
				if (logPath.IsNullOrEmpty())
				{
					logPath = GetLogFilePath(true);
				}
				else if (!logPath.FileExists())
				{
					File.WriteAllText(logPath, string.Empty, System.Text.Encoding.UTF8);
				}

				if (logPath.IsNotNullOrEmpty() && logPath.FileExists())
				{
					using (StreamWriter w = File.AppendText(logPath))
					{
						w.WriteLine();
						w.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateStringPL(), DateTime.Now.ToShortTimeString()));
						w.WriteLine(ex.Message);
						// WriteLine(object) writes the inner exception's ToString text, or an
						// empty line when there is none.
						w.WriteLine(ex.InnerException);
						w.WriteLine(ex.StackTrace);
						w.Close();
						ok = true;
					}
				}
			}
			catch
			{
			}
			return ok;
		}

		public static bool WriteLogEntry(string message)
		{
			return WriteLogEntry(message, null);
		}

		/// <summary>
		/// Follows the same path and format as WriteException but has no try/catch, so file errors
		/// reach the caller.
		/// </summary>
		public static bool WriteLogEntry(string message, string logPath)
		{
			bool ok = false;
			if (logPath.IsNullOrEmpty())
			{
				logPath = GetLogFilePath(true);
			}
			else if (!logPath.FileExists())
			{
				File.WriteAllText(logPath, string.Empty, System.Text.Encoding.UTF8);
			}

			if (logPath.IsNotNullOrEmpty() && logPath.FileExists())
			{
				using (StreamWriter w = File.AppendText(logPath))
				{
					w.WriteLine();
					w.WriteLine(string.Format("{0} {1}", DateTime.Now.ToShortDateStringPL(), DateTime.Now.ToShortTimeString()));
					w.WriteLine(message);
					w.Close();
					ok = true;
				}
			}
			return ok;
		}

		public static string GetLogFilePath()
		{
			return GetLogFilePath(false);
		}

		/// <summary>
		/// Order matters: Legislator, VELVENEX, CRM, then "SOLMEREN PRO Legislator". A product named
		/// "SOLMEREN PRO Legislator" also contains "Legislator", so it takes the first branch.
		/// Returns null when the file does not exist and createIfNotExists is false.
		/// </summary>
		public static string GetLogFilePath(bool createIfNotExists)
		{
			string programName = string.Empty;
			string fileName = string.Empty;
			if (Utils.IsLegislator())
			{
				programName = "Legislator";
				fileName = "Legislator";
			}
			else if (Utils.IsVelvenex())
			{
				programName = "VELVENEX";
				fileName = "VELVENEX.UI";
			}
			else if (Utils.IsSolmerenCrm())
			{
				programName = "SOLMEREN PRO CRM";
				fileName = "Solmeren.Crm.UI";
			}
			else if (Utils.IsSolmerenLegislator())
			{
				programName = "Solmeren.Magic";
				fileName = "Solmeren.Magic.UI";
			}
			else
			{
				try
				{
					// If GetEntryAssembly returns null the catch leaves both names empty, and the
					// method then returns null.
					var defaultName = Assembly.GetEntryAssembly().GetName().Name.Remove(new[] { ".exe", ".dll" });
					programName = defaultName;
					fileName = defaultName;
				}
				catch { }
			}

			if (!string.IsNullOrEmpty(programName))
			{
				var logDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), programName);
				// When the folder is missing and createIfNotExists is false, the log file cannot
				// exist either, so the method ends with null.
				if (!logDirectory.DirectoryExists())
				{
					if (createIfNotExists)
					{
						logDirectory.DirectoryCreate();
					}
				}

				// For example, the IsVelvenex branch gives
				// <LocalApplicationData>\VELVENEX\VELVENEX.UI.log, so the folder and the file base
				// name can differ.
				var logFile = Path.Combine(logDirectory, fileName + ".log");
				if (createIfNotExists && !File.Exists(logFile))
				{
					File.WriteAllText(logFile, string.Empty, System.Text.Encoding.UTF8);
				}

				if (File.Exists(logFile))
				{
					return logFile;
				}
			}

			return null;
		}
		#endregion

		#region All 

		/// <summary>
		/// Returns the folder only when it already exists; programs other than Legislator and VELVENEX
		/// get null.
		/// </summary>
		public static string GetConfigPath()
		{
			// Uses the same check order as GetConfig(), so a product name that matches both checks
			// resolves to the IsLegislator folder.
			string programName = string.Empty;
			if (Utils.IsLegislator())
			{
				programName = "Legislator";
			}
			else if (Utils.IsVelvenex())
			{
				programName = "VELVENEX";
			}

			if (!string.IsNullOrEmpty(programName))
			{
				var configDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), programName);
				if (Directory.Exists(configDirectory))
				{
					return configDirectory;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds the same path as GetConfig(string) for the detected program but returns the path
		/// instead of loading it, and returns null when the file is absent.
		/// </summary>
		public static string GetConfigFilePath()
		{
			string programName = string.Empty;
			if (Utils.IsLegislator())
			{
				programName = "Legislator";
			}
			else if (Utils.IsVelvenex())
			{
				programName = "VELVENEX";
			}

			if (!string.IsNullOrEmpty(programName))
			{
				var configPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), programName + "\\" + programName + ".Data.conf");
				if (File.Exists(configPath))
				{
					return configPath;
				}
			}

			return null;
		}
		#endregion

		#region DLL

		/// <summary>
		/// Searches only the module whose file name equals the DLL file name, then every type with
		/// that simple name, then each public static method named methodName. Same-named overloads
		/// are tried in order.
		/// </summary>
		public static T InvokeStaticMethod<T>(string dllPath, string className, string methodName, params object[] parameters) where T : class
		{
			if (File.Exists(dllPath))
			{
				// loading the DLL
				Assembly assembly = Assembly.LoadFile(dllPath);

				// looping through all the modules of the assembly
				foreach (Module module in assembly.GetModules())
				{
					// get the module matching the DLL file name, else do another loop
					if (module.Name == Path.GetFileName(dllPath))
					{
						Type[] types = module.GetTypes();

						// looping through the types inside module
						foreach (Type type in types)
						{
							// get the class name, if matched, else do another loop
							if (type.Name == className)
							{
								// looping the methods inside of the type
								MethodInfo[] methodInfos = type.GetMethods(BindingFlags.Public | BindingFlags.Static);

								foreach (MethodInfo methodInfo in methodInfos)
								{
									if (methodInfo.Name == methodName)
									{
										object instance = null;
										// A null instance works because only static methods were
										// selected. Arguments that do not fit the signature throw,
										// and exceptions from the method arrive wrapped in
										// TargetInvocationException.
										object obj = methodInfo.Invoke(instance, parameters);

										// A null return moves on to the next same-named method. A
										// non-null value ends the search even when it is not a T,
										// because as T then returns null.
										if (obj != null)
										{
											return obj as T;
										}
									}
								}
							}
						}
					}
				}
			}

			return default(T);
		}
		#endregion

		#region My Ip
		/// <summary>
		/// Only WebException is caught and logged. Errors from XML parsing or IPAddress.Parse
		/// propagate to the caller, and an empty response returns null.
		/// </summary>
		public static IPAddress GetExternalIp(IWebProxy proxy)
		{
			IPAddress result = null;

			string url = "http://ip-service.example/GetIp.aspx";
			using (System.Net.WebClient wc = new System.Net.WebClient())
			{
				wc.Proxy = proxy;

				UTF8Encoding utf8 = new UTF8Encoding();
				string downloadString = "";

				try
				{
					downloadString = utf8.GetString(wc.DownloadData(url));

					if (downloadString.IsNotNullOrEmpty())
					{
						// The response is treated as an HTML-like page. Its doctype text is
						// removed, DTDs are ignored and no resolver is used, so it parses as plain
						// XML whose title element holds the address text.
						downloadString = downloadString.Remove(new[] { "<!DOCTYPE>" }).Trim();
						XElement xml;
						var settings = new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null };
						using (var reader = System.Xml.XmlReader.Create(new StringReader(downloadString), settings))
						{
							xml = XElement.Load(reader);
						}
						result = IPAddress.Parse(xml.GetAnyElement(new[] { "title" }).Value().Trim());
					}
				}
				catch (WebException wex)
				{
					WriteException(wex);
				}
			}

			return result;
		}
		#endregion

		#region Windows Version

		public static WindowsVersion GetOSVersion()
		{
			switch (Environment.OSVersion.Platform)
			{
				case PlatformID.Win32S:
					return WindowsVersion.Win311;
				case PlatformID.Win32Windows:
					// Under Win32Windows the minor number tells the variants apart (0, 10, 90).
					// Any other minor breaks out to Unknown.
					switch (Environment.OSVersion.Version.Minor)
					{
						case 0:
							return WindowsVersion.Win95;
						case 10:
							return WindowsVersion.Win98;
						case 90:
							return WindowsVersion.WinME;
					}
					break;
				case PlatformID.Win32NT:
					switch (Environment.OSVersion.Version.Major)
					{
						case 3:
							return WindowsVersion.WinNT31;
						case 4:
							return WindowsVersion.WInNT40;
						case 5:
							// Minor versions 1 and 2 of major 5 both map to WinXP, and other
							// minors fall through to Unknown.
							switch (Environment.OSVersion.Version.Minor)
							{
								case 0:
									return WindowsVersion.Win2000;
								case 1:
									return WindowsVersion.WinXP;
								case 2:
									return WindowsVersion.WinXP;
							} break;
						case 6:
							// Only minors 0 to 2 of major 6 are mapped, so 6.3 or any major above
							// 6 returns Unknown.
							switch (Environment.OSVersion.Version.Minor)
							{
								case 0:
									return WindowsVersion.WinVista;
								case 1:
									return WindowsVersion.Win7;
								case 2:
									return WindowsVersion.Win8;
							} break;
					}
					break;
				case PlatformID.WinCE:
					return WindowsVersion.WinCE;
			}

			return WindowsVersion.Unknown;
		}
		#endregion

		#endregion
	}
}
