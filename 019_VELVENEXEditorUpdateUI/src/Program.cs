using System;
using System.Windows.Forms;

namespace VELVENEX.Editor.Update.UI
{
	static class Program
	{
		public static string ApplicationPath { get; private set; }
		public static string DownloadUrl { get; private set; }

		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// The main program starts it with "<application folder>" "<update url>"
			if (args.Length > 1)
			{
				ApplicationPath = args[0];
				DownloadUrl = args[1];
				if (!string.IsNullOrEmpty(DownloadUrl))
					Application.Run(new MainForm());
			}
			else
				MessageBox.Show("Nie przekazano wystarczającej liczby parametrów!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
