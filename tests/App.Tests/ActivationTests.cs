/*
 * Drives the activation form on the UI thread through the TestFiles helpers: private text boxes
 * and fields are reached by name, and a press of Register returns how many message boxes it
 * raised. The first test snapshots the HKCU part of Mono's file registry before the press and
 * compares it after. It then passes the form to MainForm.ApplyActivation and checks the licence
 * flag. The second test checks that an empty key ends in one message and leaves the key and
 * credential fields as they were.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Records;
using Ui;
using Xunit;

namespace App.Tests
{
	public class ActivationTests
	{
		/// <summary>
		/// Fills the form's two text boxes and presses Register; returns how many message boxes it showed (each closed by a timer).
		/// </summary>
		private static int PressRegister(ActivationForm form, string key, string email)
		{
			((TextBox)TestFiles.Field(form, "licenseKeyTextBox")).Text = key;
			((TextBox)TestFiles.Field(form, "userCredentialTextBox")).Text = email;
			return TestFiles.Press((Button)TestFiles.Field(form, "registerButton"), form);
		}

		/// <summary>
		/// Everything under HKCU in Mono's file registry.
		/// </summary>
		private static string[] RegistryEntries()
		{
			string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mono", "registry", "CurrentUser");
			// Sorting makes two listings comparable element by element; a missing folder gives an
			// empty array, so any entry created later still shows as a difference.
			return Directory.Exists(root) ? Directory.GetFileSystemEntries(root, "*", SearchOption.AllDirectories).OrderBy(p => p).ToArray() : new string[0];
		}

		[Fact]
		public void AKeyAndAnEmailReachNoServerSoNothingIsSavedAndTheMainWindowStaysDemo()
		{
			TestFiles.OnUiThread(delegate
			{
				string[] before = RegistryEntries();
				using (MainForm main = new MainForm())
				using (ActivationForm form = new ActivationForm())
				{
					form.Show();
					Assert.Equal(StringTable.GetText1340(), TestFiles.Field(form, "processorId"));
					// Exactly one message box, and the typed key is copied into the licenseKey
					// field even though the form does not succeed.
					Assert.Equal(1, PressRegister(form, "ABCD-1234", "user@example.org"));
					Assert.Equal("ABCD-1234", TestFiles.Field(form, "licenseKey"));
					Assert.False(form.Succeeded);
					Assert.Null(form.Details);
					// Equal listings mean the press wrote nothing under HKCU.
					Assert.Equal(before, RegistryEntries());
					// A form that did not succeed must leave the flag at GetText194, not the
					// GetText1351 value.
					main.ApplyActivation(form);
					Assert.Equal(StringTable.GetText194(), main.LicenceFlag);
					Assert.NotEqual(StringTable.GetText1351(), main.LicenceFlag);
				}
			});
		}

		[Fact]
		public void AnEmptyKeyStopsWithAMessageBeforeAnyRequest()
		{
			TestFiles.OnUiThread(delegate
			{
				using (ActivationForm form = new ActivationForm())
				{
					form.Show();
					Assert.Equal(1, PressRegister(form, "", "user@example.org"));
					// Unlike the test above, licenseKey does not take the typed value; both fields
					// stay at GetText2.
					Assert.Equal(StringTable.GetText2(), TestFiles.Field(form, "licenseKey"));
					Assert.Equal(StringTable.GetText2(), TestFiles.Field(form, "userCredential"));
					Assert.False(form.Succeeded);
				}
			});
		}
	}
}
