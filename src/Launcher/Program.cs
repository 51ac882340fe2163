/*
 * Sets Windows Forms rendering defaults before any window exists, shows a splash screen, then runs
 * MainForm until it closes.
 */
using App.Records;
using Ui;
using System;
using System.Windows.Forms;

namespace Launcher
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			SplashScreen.Show(typeof(AppResources));
			Application.Run(new MainForm());
		}
	}
}
