using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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
	}
}
