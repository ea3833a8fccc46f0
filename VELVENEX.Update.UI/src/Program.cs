/*
 * Starts the updater with a download URL and the editor's install directory taken from the command
 * line. It also holds the helpers MainForm uses for its working folder, date-stamped file names,
 * log timestamps and status text. Main stores both arguments in static properties before creating
 * the form, so MainForm can read them from its constructor onward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
namespace VELVENEX.Update.UI
{
    static class Program
    {
        const string FIRST_UPDATE = "http://download.vendor.example/velvenex.1.8.0.1.zip";
        public static string Url { get; private set; }

        public static string SourceDirectory { get; private set; }
        /// <summary>
        /// Each read makes sure LocalApplicationData\VELVENEX\Updates exists and then returns it,
        /// so callers can write there without checking.
        /// </summary>
        public static string DirectoryName
        {
            get
            {
                string localFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VELVENEX");
                if (!Directory.Exists(localFolder))
                {
                    Directory.CreateDirectory(localFolder);
                }
                string folderTempDir = Path.Combine(localFolder, "Updates");
                if (!Directory.Exists(folderTempDir))
                {
                    Directory.CreateDirectory(folderTempDir);
                }
                return folderTempDir;
            }
        }
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // At least two arguments are needed, the archive URL first and the target directory
            // second, and any further ones are ignored; an empty URL ends the program without
            // showing the form.
            if (args.Length > 1)
            {
                Url = args[0];
                SourceDirectory = args[1];

                if (!string.IsNullOrEmpty(Url))
                {
                    Application.Run(new MainForm());
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nie przekazano wystarczającej liczby parametrów!", System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        public static string ToShortDateStringPL(this DateTime date)
        {
            // Joins year, month and day with hyphens and pads month and day to two digits, so
            // month 3 and day 7 give -03-07; MainForm uses the result in file names.
            return date.Year + "-" + date.Month.ToString().PadLeft(2, '0') + "-" + date.Day.ToString().PadLeft(2, '0');
        }

        public static string ToShortDateTimeStringPL(this DateTime date)
        {
            // Adds the hour, minute and second, each padded to two digits, for log timestamps.
            return date.Year + "-" + date.Month.ToString().PadLeft(2, '0') + "-" + date.Day.ToString().PadLeft(2, '0') + " "
                + date.Hour.ToString().PadLeft(2, '0') + ":" + date.Minute.ToString().PadLeft(2, '0') + ":" + date.Second.ToString().PadLeft(2, '0');
        }

        public static string GetDescription(this Enum value)
        {
            // Returns the text of a DescriptionAttribute on the enum member, or the member name
            // when there is none; the log uses it for its status column.
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] att = (DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return att.Length > 0 ? att[0].Description : value.ToString();
        }
    }
}
