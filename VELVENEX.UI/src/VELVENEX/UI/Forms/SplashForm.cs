/*
 * Static helpers that drive the DevExpress default splash screen: they show, hide or close a
 * SplashScreenForm and send it progress and refresh commands. Application.DoEvents lets the splash
 * repaint while the same thread does long work.
 */
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;

namespace VELVENEX.UI.Forms
{
	public static class SplashForm
	{
		public static void ShowSplash()
		{
			Application.DoEvents();
			// Starts a splash only when none exists, so repeated calls don't stack forms.
			if (SplashScreenManager.Default == null)
			{
				SplashScreenManager.ShowForm(typeof(SplashScreenForm), false, false);
			}
			Application.DoEvents();
		}

		public static void HideSplash()
		{
			if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
			{
				SplashScreenManager.Default.SendCommand(SplashScreenForm.SplashScreenCommand.Hide, null);
			}
		}

		public static void CloseSplash()
		{
			if (SplashScreenManager.Default != null && SplashScreenManager.Default.IsSplashFormVisible)
			{
				SplashScreenManager.CloseForm();
			}
		}

		public static void ShowProgress(string message, int currentValue, int maxValue)
		{
			// Progress opens the splash on demand, and any exception is swallowed so that
			// reporting can't interrupt the caller's work.
			try
			{
				if (SplashScreenManager.Default != null)
				{
					if (!SplashScreenManager.Default.IsSplashFormVisible)
					{
						ShowSplash();
					}
				}
				else
				{
					ShowSplash();
				}
				if (SplashScreenManager.Default.IsSplashFormVisible)
				{
					SplashScreenManager.Default.SendCommand(SplashScreenForm.SplashScreenCommand.ShowProgress, new SplashScreenForm.SplashScreenProgressArgs
					{
						Message = message,
						CurrentValue = currentValue,
						MaxValue = maxValue
					});
				}
				Application.DoEvents();
			}
			catch
			{
			}
		}

		internal static void RefreshForm()
		{
			// Needs a splash to exist already, since Default is used here without a null check.
			SplashScreenManager.Default.SendCommand(SplashScreenForm.SplashScreenCommand.RefreshContent, null);
		}
	}
}
