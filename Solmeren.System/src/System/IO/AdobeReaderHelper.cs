/*
 * Locates a PDF reader through keys under the current user's Software registry branch and starts
 * it to print a file. Print relies on GetPath, which first confirms the reader's key with
 * IsInstalled and then reads the install folder from the highest-ordered version subkey. Every
 * method catches exceptions and reports failure as false or null instead of throwing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using System.IO;

namespace System.IO
{
    public static class AdobeReaderHelper
    {
        public static bool IsInstalled()
        {
            try
            {
                // OpenSubKey returns null for a missing key, so a missing Software key makes the
                // chained call throw, and the empty catch turns that into false.
                RegistryKey r9 = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Adobe");
                if (r9 != null)
                {
                    RegistryKey r10 = r9.OpenSubKey("Acrobat Reader");
                    if (r10 != null)
                    {
                        return true;
                    }
                }             
            }
            catch { }
            return false;
        }
        public static bool Print(String pdfFileName)
        {
            try
            {
                 String arPath = GetPath();
                 if (arPath != null && File.Exists(arPath))
                 {
                     ProcessStartInfo ar = new ProcessStartInfo(arPath);
                     // The file name is wrapped in quotes so that a path containing spaces stays a
                     // single argument after the /p switch.
                     ar.Arguments = String.Format("/p \"{0}\"", pdfFileName);
                     // The process is started but not waited on, so true means only that the
                     // launch did not throw, not that printing finished.
                     Process.Start(ar);
                     return true;
                 }
            }
            catch (Exception)
            {  }
            return false;
        }

        public static String GetPath()
        {
            try
            {
                if (!IsInstalled())
                    return null;

                RegistryKey r9 = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Adobe");
                if (r9 != null)
                {
                    RegistryKey r10 = r9.OpenSubKey("Acrobat Reader");
                    if (r10 != null)
                    {
                        // Version subkey names are ordered by their ToInt value so that Last picks
                        // the greatest one.
                        var names = r10.GetSubKeyNames().OrderBy(xe => xe.ToInt());
                        // With no version subkeys, the method falls through and returns null.
                        if (names.Count() > 0)
                        {
                            string name = names.Last();
                            RegistryKey r11 = r10.OpenSubKey(name);
                            if (r11 != null)
                            {
                                RegistryKey r12 = r11.OpenSubKey("InstallPath");
                                if (r12 != null && r12.ValueCount > 0)
                                {
                                    // GetValue(null) reads the key's default value, which is
                                    // expected to hold the install folder.
                                    Object o = r12.GetValue(null);
                                    if (o != null)
                                    {
                                        var arPath = o.ToString();
                                        if (arPath != null)
                                        {
                                            // The executable's existence is not checked here;
                                            // Print tests it with File.Exists before launching.
                                            return Path.Combine(arPath, @"AcroRd32.exe");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {}
            return null;
        }
    }
}
