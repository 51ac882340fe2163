using System;
using System.IO;
using System.Linq;
using App.Records;
using Microsoft.Exchange.WebServices.Data;
using Ui;
using Xunit;

namespace App.Tests
{
	public class ExchangeTests
	{
		[Fact]
		public void Explore()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					Assert.True(form.OpenDatabase(TestFiles.Find("stubs/ManagedEsent/sample.edb.xml")));
					foreach (var m in form.Reader.Mailboxes)
					{
						Console.WriteLine("MB [" + m.mailbox_name?.Replace("\0","~") + "] id=" + m.mailbox_id + " fl=" + (m.FolderList == null ? -1 : m.FolderList.Count) + " xfl=" + (m.xFolderList == null ? -1 : m.xFolderList.Count));
						foreach (var f in m.FolderList ?? new System.Collections.Generic.List<dramezo.MailboxFolder>())
							Console.WriteLine("  F [" + f.folder_name?.Replace("\0","~") + "] path=[" + f.folderPath?.Replace("\0","~") + "] class=[" + f.folder_class?.Replace("\0","~") + "] node=" + (f.folder_node != null) + " n=" + (form.Reader.GetMessageHeaders(f, m)?.Count ?? -1));
					}
					form.AccountSettings.ServerAddress = new Uri("/tmp/exch").AbsoluteUri;
					form.AccountSettings.UserName = "u"; form.AccountSettings.Password = "p"; form.AccountSettings.Domain = "d";
					string error;
					var svc = form.ConnectExchange("a@b.c", out error);
					Console.WriteLine("err " + error);
					var f2 = form.CreateMailboxExportForm(svc);
					Console.WriteLine("form made");
				}
			});
		}
	}
}
