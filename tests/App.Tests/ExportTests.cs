/*
 * Checks the export form's idle state after a refused convert, the HTML encoding of address lists,
 * and the folder tree built for a mailbox.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Records;
using dramezo;
using Ui;
using Xunit;

namespace App.Tests
{
	public class ExportTests
	{
		[Fact]
		public void ConvertWithoutAnOutputFolderShowsAMessageAndStartsNoExport()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm main = new MainForm())
				{
					Assert.True(main.OpenDatabase(TestFiles.Find("stubs/ManagedEsent/sample.edb.xml")));
					using (ExportForm form = main.CreateExportForm())
					{
						form.Show();
						string cancelText = ((Button)TestFiles.Field(form, "cancelButton")).Text;
						// Press keeps these two windows open and closes every other form the click
						// shows, counting them.
						int shown = TestFiles.Press((Button)TestFiles.Field(form, "convertButton"), form, main);
						// Pumps messages for about a second so that any export started in the
						// background would show in the checks below.
						for (int i = 0; i < 10; i++)
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
						// Exactly one message box appears, and the convert button, loading panel
						// and cancel text are left as they were before the press.
						Assert.Equal(1, shown);
						Assert.True(((Button)TestFiles.Field(form, "convertButton")).Enabled);
						Assert.False(((Panel)TestFiles.Field(form, "loadingPanel")).Visible);
						Assert.Equal(cancelText, ((Button)TestFiles.Field(form, "cancelButton")).Text);
					}
				}
			});
		}

		[Fact]
		public void TheViewersAddressListsEncodeTheNamesForItsHtml()
		{
			MailExporter exporter = new MailExporter();
			// The ampersand in the display name must come out as &amp; from both the address
			// collection and the MAPI recipient list.
			Assert.Contains("Smith &amp; Sons", exporter.FormatAddresses(new Aspose.Email.MailAddressCollection { new Aspose.Email.MailAddress("sales@example.com", "Smith & Sons") }));
			Aspose.Email.Mapi.MapiMessage message = new Aspose.Email.Mapi.MapiMessage();
			message.Recipients.Add("sales@example.com", "Smith & Sons", Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
			Assert.Contains("Smith &amp; Sons", exporter.FormatMapiRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO));
		}

		[Fact]
		public void ASubfolderNamedAfterTheMailboxKeepsItsWholePathInTheTree()
		{
			TestFiles.OnUiThread(delegate
			{
				using (ExportForm form = new ExportForm())
				{
					List<MailboxFolder> folders = new List<MailboxFolder>
					{
						new MailboxFolder { folder_id = "1", mailbox_id = "1", folder_name = "Inbox", folder_class = "", folderPath = @"sample\alice\Inbox" },
						new MailboxFolder { folder_id = "2", mailbox_id = "1", folder_name = "alice notes", folder_class = "", folderPath = @"sample\alice\Inbox\alice notes" }
					};
					form.SetMailboxes(new List<Mailbox> { new Mailbox { mailbox_id = "1", mailbox_name = "alice", FolderList = folders, xFolderList = folders } });
					form.Show();
					// The node path is relative to the mailbox, joined with the tree's default
					// backslash; the last folder name keeps its leading alice.
					Assert.Equal(@"alice\Inbox\alice notes", folders[1].folder_node.FullPath);
				}
			});
		}
	}
}
