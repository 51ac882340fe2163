/*
 * Drives the Exchange export path from the main window: connecting with the account settings,
 * building the mailbox export form, matching mailboxes to target addresses, picking a target
 * through the folder picker, filtering by date and showing folder paths during a run. Private
 * fields and handlers are reached by reflection where the form offers no public way in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Records;
using Microsoft.Exchange.WebServices.Data;
using Ui;
using Xunit;
using Mailbox = dramezo.Mailbox;
using MailboxFolder = dramezo.MailboxFolder;

namespace App.Tests
{
	public class ExchangeTests
	{
		/// <summary>
		/// The caller owns the returned window and disposes it; the password set here is what the
		/// empty-password test clears.
		/// </summary>
		private static MainForm OpenSample(string server)
		{
			MainForm main = new MainForm();
			Assert.True(main.OpenDatabase(TestFiles.Find("stubs/ManagedEsent/sample.edb.xml")), main.Reader.GetLastError());
			main.AccountSettings.ServerAddress = server;
			main.AccountSettings.UserName = "admin";
			main.AccountSettings.Password = "secret";
			main.AccountSettings.Domain = "example";
			return main;
		}

		[Fact]
		public void TheConnectStepOpensTheFormWithAServicePointedAtALocalFolder()
		{
			// A uniquely named temporary folder; its file URI becomes the server address and
			// reappears as the service URL's local path.
			string store = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ews-" + Guid.NewGuid().ToString("N"))).FullName;
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = OpenSample(new Uri(store).AbsoluteUri))
				{
					string error;
					// The list is split on semicolons with the spaces trimmed, and its first
					// address becomes the default mailbox.
					ExchangeService service = main.ConnectExchange("alice@example.org; bob@example.org", out error);
					Assert.Null(error);
					Assert.Equal(store, service.Url.LocalPath);
					using (MailboxExportForm form = main.CreateMailboxExportForm(service))
					{
						form.Show();
						Assert.Same(service, form.GetExchangeConnection());
						Assert.Equal(new[] { "alice@example.org", "bob@example.org" }, form.GetSelectedMailboxNames());
						Assert.Equal("alice@example.org", form.GetDefaultExchangeMailbox());
						Assert.Equal(main.LicenceFlag, form.GetOutputFolderPath());
						Assert.Same(main.Reader, form.GetExporter());
					}
				}
			});
			Directory.Delete(store, true);
		}

		[Fact]
		public void TheConnectStepRefusesAnEmptyPassword()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = OpenSample("file:///tmp"))
				{
					main.AccountSettings.Password = "";
					string error;
					Assert.Null(main.ConnectExchange("alice@example.org", out error));
					Assert.Equal("Enter the password.", error);
				}
			});
		}

		/// <summary>
		/// The sample's mailboxes do not load while the strings are hidden, so the form gets two of
		/// its own: on load each takes the target whose local part is its name, or the default.
		/// </summary>
		[Fact]
		public void ThePickerSetsTheMailboxTargetThroughTheFormsClosedHandler()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = OpenSample("file:///tmp"))
				{
					string error;
					ExchangeService service = main.ConnectExchange("alice@example.org;bob@example.org;carol@example.org", out error);
					using (MailboxExportForm form = main.CreateMailboxExportForm(service))
					{
						Mailbox bob = new Mailbox { mailbox_id = "1", mailbox_name = "bob" };
						Mailbox dave = new Mailbox { mailbox_id = "2", mailbox_name = "dave" };
						form.SetMailboxes(new List<Mailbox> { bob, dave });
						form.Show();
						Assert.Equal("bob@example.org", bob.Exchange_Mailbox);
						Assert.Equal("alice@example.org", dave.Exchange_Mailbox);

						// What OpenMappingForm does for the selected row, past its hidden-string gate.
						FolderPickerForm picker = new FolderPickerForm { Owner = form, MailboxAddress = "dave", SelectedFolder = dave.Exchange_Mailbox, FolderNames = form.GetSelectedMailboxNames(), ExchangeService = form.GetExchangeConnection() };
						// Stores the picker in the form's private field as OpenMappingForm would;
						// the last assertion checks that closing the picker clears it again.
						typeof(MailboxExportForm).GetField("folderPicker", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, picker);
						// Binds the form's private OnFolderPickerClosed to this instance, so
						// closing the picker runs it as if the form had subscribed itself.
						picker.FormClosed += (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), form, "OnFolderPickerClosed");
						picker.Show();
						// The picker holds one list box of the form's selected addresses; choosing
						// carol and pressing the accept button confirms the picker and runs the
						// closed handler.
						picker.Controls.OfType<ListBox>().Single().SelectedItem = "carol@example.org";
						((Button)picker.AcceptButton).PerformClick();

						Assert.True(picker.IsConfirmed);
						Assert.Equal("carol@example.org", dave.Exchange_Mailbox);
						Assert.Equal("bob@example.org", bob.Exchange_Mailbox);
						Assert.Null(typeof(MailboxExportForm).GetField("folderPicker", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
					}
				}
			});
		}

		/// <summary>
		/// The date filter takes whole days: the pickers' times of day cut nothing off the first or
		/// the last day.
		/// </summary>
		[Fact]
		public void TheDateFilterKeepsTheWholeFirstAndLastDay()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MailboxExportForm form = new MailboxExportForm())
				{
					// The bounds are 1 March 15:30 and 5 March 09:00: 08:00 on the first day and
					// 17:45 on the last are kept, 23:59 the day before and midnight after the last
					// day are not.
					TestFiles.AssertKeepsWholeDays(form, "IsInRange");
				}
			});
		}

		/// <summary>
		/// A run shows each folder's target path as it starts the folder: a subfolder whose name
		/// holds the mailbox name keeps its whole path under the mailbox.
		/// </summary>
		[Fact]
		public void ASubfolderNamedAfterTheMailboxKeepsItsWholeTargetPath()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = OpenSample("file:///tmp"))
				{
					string error;
					using (MailboxExportForm form = main.CreateMailboxExportForm(main.ConnectExchange("alice@example.org", out error)))
					{
						List<MailboxFolder> folders = new List<MailboxFolder>
						{
							new MailboxFolder { folder_id = "1", mailbox_id = "1", folder_name = "Inbox", folder_class = "", folderPath = @"sample\alice\Inbox" },
							new MailboxFolder { folder_id = "2", mailbox_id = "1", folder_name = "alice notes", folder_class = "", folderPath = @"sample\alice\Inbox\alice notes" }
						};
						form.SetMailboxes(new List<Mailbox> { new Mailbox { mailbox_id = "1", mailbox_name = "alice", FolderList = folders, xFolderList = folders } });
						form.Show();
						Label folderLabel = (Label)TestFiles.Field(form, "folderLabel");
						List<string> shown = new List<string>();
						folderLabel.TextChanged += delegate { shown.Add(folderLabel.Text); };
						// OnExportWork is called directly with null sender and arguments, so the
						// run happens on this thread and every label change is recorded before the
						// assertion.
						typeof(MailboxExportForm).GetMethod("OnExportWork", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
						// The expected text is the label prefix plus alice, Inbox and alice notes
						// joined with the platform separator: the path below the sample root, with
						// the mailbox name inside the last folder's name left in place.
						Assert.Contains(StringTable.GetText192() + Path.Combine("alice", "Inbox", "alice notes"), shown);
					}
				}
			});
		}
	}
}
