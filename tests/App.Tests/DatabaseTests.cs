using System.IO;
using System.Linq;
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
					Assert.Equal(new[] { "Mailbox", "FOLDERMAPI", "Message", "Attachment" }, tables.Skip(1));
				}
			});
		}

		[Fact]
		public void AMissingFileDoesNotOpenAndTheLastErrorSaysWhy()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					string path = Path.Combine(Path.GetTempPath(), "missing-database.edb");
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
					Assert.False(progress.IsActive());
				}
			});
		}
	}
}
