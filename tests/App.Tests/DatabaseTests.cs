/*
 * Exercises the main window's database opening and the exporter's folder tree against a sample
 * database description located with TestFiles.Find. Form tests run inside TestFiles.OnUiThread,
 * which runs them on a fresh STA thread, waits for it and rethrows any failure on the test thread.
 * Each test builds and disposes its own forms.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Records;
using dramezo;
using Ui;
using Xunit;

namespace App.Tests
{
	public class DatabaseTests
	{
		[Fact]
		public void TheMainWindowOpensTheSampleWithThePageSizeFromTheHeaderTool()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					Assert.True(form.OpenDatabase(TestFiles.Find("stubs/ManagedEsent/sample.edb.xml")), form.Reader.GetLastError());
					Assert.Equal(8192, form.Reader.GetPageSize());
					Assert.True(form.Reader.GetDatabaseOpen());
					string[] tables = form.Reader.ListTableInfos().Select(t => t.Table_Name).ToArray();
					// Skip(1) leaves the first listed table unchecked; only the four after it must
					// appear, in this order.
					Assert.Equal(new[] { "Mailbox", "FOLDERMAPI", "Message", "Attachment" }, tables.Skip(1));
				}
			});
		}

		[Fact]
		public void LoadingTheFolderTreeAgainAddsNoSecondMailboxRoot()
		{
			using (TreeView tree = new TreeView())
			{
				EdbMailboxExporter reader = new EdbMailboxExporter();
				reader.SetFolderTree(tree);
				reader.Folders = new List<MailboxFolder>
				{
					new MailboxFolder { folder_id = "0100000000000001", parent_folder_id = "0000000000000000", mailbox_id = "1", folder_name = "Adam Brandt" },
					new MailboxFolder { folder_id = "0200000000000001", parent_folder_id = "0000000000000000", mailbox_id = "2", folder_name = "Zoe Keller" }
				};
				TreeNode node = tree.Nodes.Add("sample");
				reader.LoadFolderTree2(node);
				// The second call on the same node must not add the two mailbox roots again: both
				// the mailbox list and the node's children hold each name once.
				reader.LoadFolderTree2(node);
				Assert.Equal(new[] { "Adam Brandt", "Zoe Keller" }, reader.Mailboxes.Select(m => m.mailbox_name));
				Assert.Equal(new[] { "Adam Brandt", "Zoe Keller" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		[Fact]
		public void AMissingFileDoesNotOpenAndTheLastErrorSaysWhy()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					string path = Path.Combine(Path.GetTempPath(), "missing-database.edb");
					// The file is never created, so opening fails, the reader stays closed and its
					// last error names the file.
					Assert.False(form.OpenDatabase(path));
					Assert.False(form.Reader.GetDatabaseOpen());
					Assert.Contains("missing-database.edb", form.Reader.GetLastError());
				}
			});
		}

		[Fact]
		public void AProgressMessageBeforeTheWindowIsUpNeitherThrowsNorCancels()
		{
			TestFiles.OnUiThread(delegate
			{
				using (ProgressForm progress = new ProgressForm())
				{
					progress.SetMessage("Opening");
					Assert.False(progress.IsCancelled());
				}
			});
		}
	}
}
