/*
 * Tests the main window and the mail export form against the sample ZIP, and MailConverter's
 * mapping of records to Aspose MAPI contacts, tasks and calendar items. Tests that build forms run
 * inside TestFiles.OnUiThread. The archive tests select tree nodes and read back the objects the
 * list then holds. The export tests call the same setters the form's Load uses. The PST test
 * reopens the written file with Aspose and checks the container classes of its folders.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using App.Records;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MailImport;
using Ui;
using Xunit;

namespace App.Tests
{
	public class ArchiveTests
	{
		private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
		{
			// Preorder walk: each node comes before its descendants, so every node of the tree is
			// visited once.
			return nodes.Cast<TreeNode>().SelectMany(node => new[] { node }.Concat(AllNodes(node.Nodes)));
		}

		[Fact]
		public void TheMainWindowShowsTheSampleArchivesFoldersAndEachFoldersItems()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					form.OpenArchive(TestFiles.Find("stubs/SevenZip/sample-archive.zip"));
					Dictionary<string, string> shown = new Dictionary<string, string>();
					foreach (TreeNode node in AllNodes(form.ArchiveTree.Nodes))
					{
						form.ArchiveTree.SelectedNode = node;
						// Keys use '/' whatever the system separator, and values read like
						// "message1.xml:810 message2.xml:516". A folder with no files of its own
						// gives an empty string.
						shown[node.FullPath.Replace(Path.DirectorySeparatorChar, '/')] = string.Join(" ", form.ArchiveList.Objects.Cast<ArchiveItem>().Select(item => item.Name + ":" + item.Size));
					}
					Dictionary<string, string> expected = new Dictionary<string, string>
					{
						{ "sample-archive.zip", "" },
						{ "sample-archive.zip/Mailbox", "" },
						{ "sample-archive.zip/Mailbox/Inbox", "message1.xml:810 message2.xml:516" },
						{ "sample-archive.zip/Mailbox/Inbox/Files", "report.txt:60" },
						{ "sample-archive.zip/Mailbox/Contacts", "contact1.xml:417" },
						{ "sample-archive.zip/Mailbox/Calendar", "appointment1.xml:662" },
						{ "sample-archive.zip/Mailbox/Tasks", "task1.xml:283" },
						{ "sample-archive.zip/Mailbox/Notes", "note1.xml:163" }
					};
					// Ordering both by key compares them as sets of pairs, so any extra, missing
					// or differently filled node fails.
					Assert.Equal(expected.OrderBy(pair => pair.Key), shown.OrderBy(pair => pair.Key));
				}
			});
		}

		[Fact]
		public void AnAttachmentIsExtractedFromTheArchiveWhenItsPathNamesAnEntryOfTheMainWindowsIndex()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MainForm form = new MainForm())
				{
					form.OpenArchive(TestFiles.Find("stubs/SevenZip/sample-archive.zip"));
					form.ArchiveTree.SelectedNode = AllNodes(form.ArchiveTree.Nodes).Single(node => node.Text == "Inbox");
					MailExportForm exportForm = form.CreateMailExportForm();
					// The input path is relative to the archive and joined with the system
					// separator.
					Assert.Equal(Path.Combine("Mailbox", "Inbox"), exportForm.GetInputPath());
					Assert.Equal(new[] { "message1.xml", "message2.xml" }, exportForm.GetArchiveEntries().Select(entry => Path.GetFileName(entry.FileName)));
					// The converter as the form's Load sets it up.
					MailConverter converter = new MailConverter();
					converter.SetOutputFolder(exportForm.GetWorkingFolder());
					converter.SetArchiveIndex(exportForm.GetArchiveIndex());
					converter.SetExtractor(exportForm.GetExtractor());
					string extracted = Path.Combine(exportForm.GetWorkingFolder(), "Mailbox", "Inbox", "Files", "report.txt");
					// Mailbox/Files names no entry (the file sits under Mailbox/Inbox/Files), so
					// the call returns the working folder and writes nothing, as the next line
					// checks.
					Assert.Equal(exportForm.GetWorkingFolder(), converter.ExtractAttachment("report.txt", Path.Combine("Mailbox", "Files", "report.txt"), converter.GetArchiveIndex()));
					Assert.False(File.Exists(extracted));
					// The matching path writes the entry under the working folder at its own
					// archive path.
					converter.ExtractAttachment("report.txt", Path.Combine("Mailbox", "Inbox", "Files", "report.txt"), converter.GetArchiveIndex());
					Assert.StartsWith("Quarterly report", File.ReadAllText(extracted));
					Directory.Delete(exportForm.GetWorkingFolder(), true);
				}
			});
		}

		[Fact]
		public void AContactRecordBecomesAMapiContactWithItsNamesAddressChildAndBirthday()
		{
			RecordBundle record = new RecordBundle();
			record.SetFirstList(new List<AddressRecord> { new AddressRecord { DisplayName = "Ann Lee", EmailAddress = "ann.lee@example.com" } });
			record.SetText27("Ann");
			record.SetText28("Lee");
			record.SetText40("Max");
			record.SetText13("1990-06-15");
			// The first list's address supplies Email1, the texts set above give the names, the
			// child and the birthday.
			MapiContact contact = new MailConverter().ToMapiContact(record);
			Assert.Equal("ann.lee@example.com", contact.ElectronicAddresses.Email1.EmailAddress);
			Assert.Equal("Ann Lee", contact.ElectronicAddresses.Email1.DisplayName);
			Assert.Equal("Ann", contact.NameInfo.GivenName);
			Assert.Equal("Lee", contact.NameInfo.Surname);
			Assert.Equal(new[] { "Max" }, contact.PersonalInfo.Children);
			Assert.Equal(new System.DateTime(1990, 6, 15), contact.Events.Birthday);
		}

		[Fact]
		public void ATasksDatesAreReadInTheConvertersFormatWhateverTheMachinesCulture()
		{
			TestFiles.OnUiThread(delegate
			{
				// Under en-GB, "06/15/1990" would read as month 15, which is invalid, so passing
				// shows the converter parses with its own format, not the thread's culture.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
				MapiTask task = new MailConverter().ToMapiTask(new TextRecord { StartDate = "06/15/1990", DueDate = "06/20/1990" });
				Assert.Equal(new System.DateTime(1990, 6, 15), task.StartDate);
				Assert.Equal(new System.DateTime(1990, 6, 20), task.DueDate);
			});
		}

		[Fact]
		public void ACalendarItemKeepsTheAccentedTextOfItsICalendarData()
		{
			RecordFields record = new RecordFields();
			record.Field18 = "BEGIN:VCALENDAR\r\nBEGIN:VEVENT\r\nDTSTART:20240615T100000Z\r\nDTEND:20240615T110000Z\r\nSUMMARY:Réunion à Zürich\r\nEND:VEVENT\r\nEND:VCALENDAR\r\n";
			// The subject must keep é, à and ü, so the iCalendar text must not be narrowed to
			// ASCII anywhere on the way.
			Assert.Equal("Réunion à Zürich", new MailConverter().ToMapiCalendar(record).Subject);
		}

		[Fact]
		public void AMissingPstFolderTakesTheClassOfItsOwnNameUnderANewTopFolder()
		{
			string file = Path.GetTempFileName();
			TestFiles.OnUiThread(delegate
			{
				using (MailExportForm form = new MailExportForm())
				{
					// What RunExport passes: the folder path and an empty class; the second name is the contacts folder's.
					typeof(MailExportForm).GetField("targetStorage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, PersonalStorage.Create(file, FileFormatVersion.Unicode));
					form.ResolveFolderPath("Archive" + Path.DirectorySeparatorChar + StringTable.GetText152(), StringTable.GetText2());
					// The storage is closed before the file is reopened outside the UI thread.
					form.CloseStorage();
				}
			});
			// Single on both levels requires exactly one top folder holding exactly one child.
			FolderInfo top = PersonalStorage.FromFile(file, false).RootFolder.EnumerateFolders().Single();
			Assert.Equal(StringTable.GetText180(), top.ContainerClass);
			Assert.Equal(StringTable.GetText153(), top.EnumerateFolders().Single().ContainerClass);
			File.Delete(file);
		}

		[Fact]
		public void AConversionThatFailsShowsTheErrorAndGivesTheFormBack()
		{
			TestFiles.OnUiThread(delegate
			{
				using (MailExportForm form = new MailExportForm())
				{
					// An archive file with no entry list: the run fails at its first step.
					form.SetArchiveFile(TestFiles.Find("stubs/SevenZip/sample-archive.zip"));
					form.SetActivationState(new ActivationState());
					form.Show();
					Button run = new Button();
					// RunExport is wired to a plain button so TestFiles.Press can count the one
					// error box it shows.
					run.Click += delegate { form.RunExport(null, null); };
					Assert.Equal(1, TestFiles.Press(run, form));
					// After the failure the form is usable again: the convert button is enabled
					// and the wait panel is hidden.
					Assert.True(((Button)TestFiles.Field(form, "convertButton")).Enabled);
					Assert.False(((Panel)TestFiles.Field(form, "waitPanel")).Visible);
				}
			});
		}
	}
}
