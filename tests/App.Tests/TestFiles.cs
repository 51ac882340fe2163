using System;
using System.IO;
using System.Threading;

namespace App.Tests
{
	/// <summary>
	/// Finds the repository's sample files, and runs form code on its own STA thread.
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
	}
}
