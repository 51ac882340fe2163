using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Records;
using Aspose.Email.Clients.Imap;
using Ui;
using Xunit;
using Mailbox = dramezo.Mailbox;

namespace App.Tests
{
	/// <summary>
	/// MailboxSyncForm's connect path against the private dovecot that tests/run starts
	/// (APP_IMAP_PORT, APP_IMAP_USER, APP_IMAP_PASSWORD).
	/// </summary>
	public class ImapTests
	{
		private static string Setting(string name)
		{
			string value = Environment.GetEnvironmentVariable(name);
			Assert.False(string.IsNullOrEmpty(value), name + " is not set: run the tests with tests/run, which starts the IMAP server");
			return value;
		}

		/// <summary>
		/// Opens the form from the main window with the sample open. The sample's mailboxes do not load
		/// while the strings are hidden, so the form is given one of its own, without a target.
		/// </summary>
		private static void WithForm(Action<MailboxSyncForm> test)
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = new MainForm())
				{
					Assert.True(main.OpenDatabase(TestFiles.Find("stubs/ManagedEsent/sample.edb.xml")), main.Reader.GetLastError());
					using (MailboxSyncForm form = main.CreateMailboxSyncForm())
					{
						form.SetMailboxes(new List<Mailbox> { new Mailbox { mailbox_id = "1", mailbox_name = "alice" } });
						form.Show();
						test(form);
					}
				}
			});
		}

		/// <summary>
		/// Fills the connect fields and presses the start button, which returns once the connect worker
		/// has finished; returns how many message boxes it showed (each closed by a timer).
		/// </summary>
		private static int PressConnect(MailboxSyncForm form, string host, string user, string password)
		{
			((TextBox)TestFiles.Field(form, "hostTextBox")).Text = host;
			((TextBox)TestFiles.Field(form, "userNameTextBox")).Text = user;
			((TextBox)TestFiles.Field(form, "passwordTextBox")).Text = password;
			((TextBox)TestFiles.Field(form, "portTextBox")).Text = Setting("APP_IMAP_PORT");
			return TestFiles.Press((Button)TestFiles.Field(form, "startButton"), form);
		}

		[Fact]
		public void AGoodLoginConnectsListsTheServersFoldersAndTargetsTheMailboxesAtTheUser()
		{
			WithForm(delegate(MailboxSyncForm form)
			{
				string user = Setting("APP_IMAP_USER");
				Assert.Equal(0, PressConnect(form, "127.0.0.1", user, Setting("APP_IMAP_PASSWORD")));
				Assert.True(form.GetIsConnected(), (string)TestFiles.Field(form, "lastError"));
				Assert.Equal(StringTable.GetText209(), ((Label)TestFiles.Field(form, "connectionStatusLabel")).Text);
				ImapFolderInfoCollection folders = (ImapFolderInfoCollection)TestFiles.Field(form, "serverFolders");
				Assert.Equal(new[] { "INBOX", "Sent" }, folders.Select(f => f.Name).OrderBy(n => n));
				Assert.False(((Panel)TestFiles.Field(form, "connectionPanel")).Enabled);
				Assert.Equal(user, form.GetMailboxes().Single().Exchange_Mailbox);
				Assert.Equal(StringTable.GetText143(), form.GetMailboxes().Single().Status);
			});
		}

		[Fact]
		public void AWrongPasswordIsRefusedAndShownThroughTheErrorLabel()
		{
			WithForm(delegate(MailboxSyncForm form)
			{
				Assert.Equal(0, PressConnect(form, "127.0.0.1", Setting("APP_IMAP_USER"), "wrong-password"));
				Assert.False(form.GetIsConnected());
				string error = (string)TestFiles.Field(form, "lastError");
				Assert.Contains("Authentication failed", error);
				Assert.Equal(StringTable.GetText210() + error, ((Label)TestFiles.Field(form, "connectionStatusLabel")).Text);
				Assert.True(((Panel)TestFiles.Field(form, "connectionPanel")).Enabled);
				Assert.Null(form.GetMailboxes().Single().Exchange_Mailbox);
			});
		}

		[Fact]
		public void AnEmptyHostIsStoppedWithAMessageBeforeAnyConnection()
		{
			WithForm(delegate(MailboxSyncForm form)
			{
				Assert.Equal(1, PressConnect(form, "", Setting("APP_IMAP_USER"), Setting("APP_IMAP_PASSWORD")));
				Assert.Null(form.GetImapSession());
				Assert.False(form.GetIsConnected());
				Assert.Same(TestFiles.Field(form, "hostTextBox"), form.ActiveControl);
			});
		}

		[Fact]
		public void AnAddressThatIsNotAnEmailIsStoppedWithAMessageBeforeAnyConnection()
		{
			WithForm(delegate(MailboxSyncForm form)
			{
				Assert.Equal(1, PressConnect(form, "127.0.0.1", "tester", Setting("APP_IMAP_PASSWORD")));
				Assert.Null(form.GetImapSession());
				Assert.False(form.GetIsConnected());
				Assert.Same(TestFiles.Field(form, "userNameTextBox"), form.ActiveControl);
			});
		}

		/// <summary>
		/// The date filter takes whole days: the pickers' times of day cut nothing off the first or
		/// the last day.
		/// </summary>
		[Fact]
		public void TheDateFilterKeepsTheWholeFirstAndLastDay()
		{
			WithForm(delegate(MailboxSyncForm form)
			{
				TestFiles.AssertKeepsWholeDays(form, "IsWithinRange");
			});
		}
	}
}
