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
				{
					// A step that fails shows its message and closes the window, the program's end. Closed
					// inside DoEvents (the download's end), its end message is taken by that DoEvents under
					// Mono: once the window is gone it is posted again from the idle main loop.
					var context = new ApplicationContext(new MainForm());
					Application.Idle += (sender, e) =>
					{
						if (context.MainForm != null && context.MainForm.IsDisposed)
						{
							context.MainForm = null;
							Application.Exit();
						}
					};
					Application.Run(context);
				}
			}
			else
				MessageBox.Show("Nie przekazano wystarczającej liczby parametrów!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
