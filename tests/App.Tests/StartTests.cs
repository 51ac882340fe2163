/*
 * Checks the start-up splash: Program.Main shows it and the main window closes it, and status and
 * close calls made right after Show still reach it. Parallel tests are disabled because both tests
 * read SplashScreen's private static fields.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Records;
using Ui;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
	public class StartTests
	{
		private static object SplashField(string name)
		{
			return typeof(SplashScreen).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		[Fact]
		public void MainShowsTheSplashThenTheMainWindowClosesIt()
		{
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					typeof(Launcher.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			MainForm main = null;
			// Polls up to 600 times at 100 ms, about a minute, until the main window is shown and
			// the splash's form field is cleared.
			for (int i = 0; i < 600 && (main == null || !main.IsHandleCreated || !main.Visible || SplashField("form") != null); i++)
			{
				Thread.Sleep(100);
				main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
			}
			Assert.NotNull(main);
			Assert.Null(SplashField("form"));
			// The window belongs to the Main thread, so Close is marshalled there with Invoke.
			main.Invoke(new MethodInvoker(main.Close));
			Assert.True(thread.Join(60000), "the main window did not close");
			Assert.Null(error);
			AppResources splash = Assert.IsType<AppResources>(SplashField("sink"));
			Assert.True(splash.IsDisposed);
		}

		[Fact]
		public void StatusAndCloseRightAfterShowReachTheSplash()
		{
			object before = SplashField("sink");
			SplashScreen.Show(typeof(AppResources));
			SplashScreen.UpdateStatus("Starting");
			SplashScreen.Close();
			// Waits up to five seconds for a new splash, not the one from before, to be disposed.
			for (int i = 0; i < 50 && (SplashField("sink") == before || !((Form)SplashField("sink")).IsDisposed); i++)
			{
				Thread.Sleep(100);
			}
			Assert.True(((Form)SplashField("sink")).IsDisposed, "the splash stayed open");
			Assert.Null(SplashField("thread"));
		}
	}
}
