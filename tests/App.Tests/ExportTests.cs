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
		private static T Field<T>(ExportForm form, string name)
		{
			return (T)typeof(ExportForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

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
						string cancelText = Field<Button>(form, "cancelButton").Text;
						int shown = 0;
						using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
						{
							timer.Interval = 200;
							timer.Tick += delegate
							{
								foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form && f != main).ToList())
								{
									box.Close();
									shown++;
								}
							};
							timer.Start();
							Field<Button>(form, "convertButton").PerformClick();
							timer.Stop();
						}
						for (int i = 0; i < 10; i++)
						{
							Application.DoEvents();
							Thread.Sleep(100);
						}
						Assert.Equal(1, shown);
						Assert.True(Field<Button>(form, "convertButton").Enabled);
						Assert.False(Field<Panel>(form, "loadingPanel").Visible);
						Assert.Equal(cancelText, Field<Button>(form, "cancelButton").Text);
					}
				}
			});
		}
	}
}
