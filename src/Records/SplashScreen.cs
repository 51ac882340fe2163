/*
 * Runs a splash window on its own background STA thread with its own message loop, and lets other
 * threads send it status text through static state. Show builds the window from a type that must
 * be both a Form and an ILogSink. UpdateStatus passes text to that thread, or stores it until the
 * window exists. Close shuts the window down.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace App.Records
{
	public class SplashScreen
	{
		private static Form form = null;

		private static ILogSink sink = null;

		private static Thread thread = null;

		private static string pendingStatus = string.Empty;

		public static void Show(Type type)
		{
			// Calling Show again while a splash thread exists does nothing.
			if (SplashScreen.thread == null)
			{
				if (type == null)
				{
					throw new Exception(StringTable.GetSplashTypeMissingText());
				}
				SplashScreen.thread = new Thread(delegate()
				{
					SplashScreen.CreateForm(type);
					Application.Run(SplashScreen.form);
				});
				SplashScreen.thread.IsBackground = true;
				SplashScreen.thread.SetApartmentState(ApartmentState.STA);
				SplashScreen.thread.Start();
				// Waits until the splash window is up, so that UpdateStatus and Close can reach it.
				while (SplashScreen.form == null || !SplashScreen.form.IsHandleCreated)
				{
					Thread.Sleep(10);
				}
			}
		}

		public static void UpdateStatus(string status)
		{
			if (SplashScreen.sink == null || SplashScreen.form == null)
			{
				// Only the latest stored status is kept; CreateForm writes it once when the window
				// is built.
				SplashScreen.pendingStatus = status;
				return;
			}
			// Invoke blocks the caller until the sink has written the text on the splash thread.
			SplashScreen.form.Invoke(new SplashScreen.StatusCallback(delegate(string text)
			{
				SplashScreen.sink.Write(text);
			}), new object[]
			{
				status
			});
		}

		public static void Close()
		{
			if (SplashScreen.thread == null || SplashScreen.form == null)
			{
				return;
			}
			// Errors from the invoke are ignored, so the static fields below are still reset.
			try
			{
				SplashScreen.form.Invoke(new MethodInvoker(SplashScreen.form.Close));
			}
			catch (Exception)
			{
			}
			SplashScreen.thread = null;
			SplashScreen.form = null;
		}

		private static void CreateForm(Type type)
		{
			// Builds an instance through a public or non-public parameterless constructor.
			object obj = type.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, null, null);
			SplashScreen.form = (obj as Form);
			SplashScreen.sink = (obj as ILogSink);
			if (SplashScreen.form == null)
			{
				throw new Exception(StringTable.GetSplashNotFormText());
			}
			if (SplashScreen.sink == null)
			{
				throw new Exception(StringTable.GetSplashNotLogSinkText());
			}
			if (!string.IsNullOrEmpty(SplashScreen.pendingStatus))
			{
				SplashScreen.sink.Write(SplashScreen.pendingStatus);
			}
		}

		private delegate void StatusCallback(string status);
	}
}
