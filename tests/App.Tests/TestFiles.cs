using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace App.Tests
{
	/// <summary>
	/// Finds the repository's sample files, runs form code on its own STA thread, reads a form's
	/// private fields and presses its buttons.
	/// </summary>
	internal static class TestFiles
	{
		internal static string Find(string relativePath)
		{
			for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, relativePath);
				if (File.Exists(path))
				{
					return path;
				}
			}
			throw new FileNotFoundException(relativePath);
		}

		internal static void OnUiThread(Action action)
		{
			Exception error = null;
			Thread thread = new Thread(delegate()
			{
				try
				{
					action();
				}
				catch (Exception ex)
				{
					error = ex;
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			thread.Join();
			if (error != null)
			{
				throw new Exception(error.Message, error);
			}
		}
	
		internal static object Field(object owner, string name)
		{
			return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		/// <summary>
		/// Presses the button while a timer on this thread closes every open form but the kept ones,
		/// that is the message boxes that the press shows; returns how many it closed.
		/// </summary>
		internal static int Press(Button button, params Form[] kept)
		{
			int shown = 0;
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !kept.Contains(f)).ToList())
					{
						box.Close();
						shown++;
					}
				};
				timer.Start();
				button.PerformClick();
				timer.Stop();
			}
			return shown;
		}

		/// <summary>
		/// Calls a form's date filter (delivered, from, to) with bounds at a time of day: the whole
		/// first and last day are kept, the days around them are not.
		/// </summary>
		internal static void AssertKeepsWholeDays(Form form, string filter)
		{
			MethodInfo method = form.GetType().GetMethod(filter, BindingFlags.NonPublic | BindingFlags.Instance);
			Func<DateTime, bool> kept = delegate(DateTime delivered) { return (bool)method.Invoke(form, new object[] { delivered, new DateTime(2024, 3, 1, 15, 30, 0), new DateTime(2024, 3, 5, 9, 0, 0) }); };
			Assert.True(kept(new DateTime(2024, 3, 1, 8, 0, 0)));
			Assert.True(kept(new DateTime(2024, 3, 5, 17, 45, 0)));
			Assert.False(kept(new DateTime(2024, 2, 29, 23, 59, 0)));
			Assert.False(kept(new DateTime(2024, 3, 6, 0, 0, 0)));
		}
	}
}
