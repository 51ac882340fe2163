using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Records;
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
						int shown = TestFiles.Press((Button)TestFiles.Field(form, "convertButton"), form, main);
						for (int i = 0; i < 10; i++)
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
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
			Assert.Contains("Smith &amp; Sons", exporter.FormatAddresses(new Aspose.Email.MailAddressCollection { new Aspose.Email.MailAddress("sales@example.com", "Smith & Sons") }));
			Aspose.Email.Mapi.MapiMessage message = new Aspose.Email.Mapi.MapiMessage();
			message.Recipients.Add("sales@example.com", "Smith & Sons", Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
			Assert.Contains("Smith &amp; Sons", exporter.FormatMapiRecipients(message, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO));
		}
	}
}
