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
			bool mainShown = false;
			object splashAfterLoad = "unset";
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
					timer.Tick += delegate
					{
						MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
						if (main != null && main.Visible)
						{
							timer.Stop();
							mainShown = true;
							splashAfterLoad = SplashField("form");
							main.Close();
						}
					};
					timer.Start();
					typeof(Launcher.Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			Assert.True(thread.Join(60000), "the main window did not close");
			Assert.Null(error);
			Assert.True(mainShown);
			Assert.Null(splashAfterLoad);
			AppResources splash = Assert.IsType<AppResources>(SplashField("sink"));
			Assert.True(splash.IsDisposed);
		}
	}
}
