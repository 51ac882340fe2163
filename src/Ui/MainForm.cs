/*
 * Builds a two-tab window. The Database tab fills a checkable folder tree from an
 * EdbMailboxExporter and lists the selected folder's message headers. The Archive tab turns a
 * SevenZipExtractor's entries into a folder tree whose node Tags hold each folder's file entries.
 * Each export, conversion or connect action builds a modal form fed with the current reader or
 * extractor, a tree, the root prefix, a subfolder of a per-window temporary folder, a new
 * ActivationState and LicenceFlag. Closing the window closes both sources, and disposing it
 * deletes the temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App;
using App.Records;
using dramezo;
using Microsoft.Exchange.WebServices.Data;
using BrightIdeasSoftware;
using SevenZip;
using Mailbox = dramezo.Mailbox;

namespace Ui
{
	/// <summary>
	/// The main window: opens an EDB database with EdbMailboxExporter and shows its mailbox tree and
	/// a folder's messages, opens an archive of mail items, and starts the export, server, archive
	/// and activation forms with what each of them reads.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>
		/// Handed to the reader, which fills it below rootNode; ShowFolderMessages finds a folder
		/// by comparing each folder_node with the selected node by reference.
		/// </summary>
		private readonly TreeView folderTree = new TreeView();

		private readonly ListView messageList = new ListView();

		/// <summary>
		/// Given to the reader as its message list view, with a single "Log" column.
		/// </summary>
		private readonly ListView logList = new ListView();

		/// <summary>
		/// Shows the database path; the reader also writes to it, and the export forms borrow the
		/// reader's label until ShowReaderForm takes it back.
		/// </summary>
		private readonly Label pathLabel = new Label();

		private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

		private readonly TreeView archiveTree = new TreeView();

		/// <summary>
		/// Rows are ArchiveItem objects built from the selected folder's entries; the control
		/// itself is also handed to MailExportForm.
		/// </summary>
		private readonly FastObjectListView archiveList = new FastObjectListView();

		private readonly TabControl tabs = new TabControl();

		private readonly ToolStripButton exportButton;

		private readonly ToolStripButton exchangeButton;

		private readonly ToolStripButton imapButton;

		private readonly ToolStripButton convertButton;

		/// <summary>
		/// Null until a database is opened. After a failed OpenDatabase it stays set, so
		/// OnOpenDatabaseClick can read GetLastError from it; only CloseDatabase clears it.
		/// </summary>
		private EdbMailboxExporter reader;

		private TreeNode rootNode;

		private SevenZipExtractor extractor;

		private string archivePath;

		/// <summary>
		/// Holds one record per file entry in the whole archive, across all folders, not just the
		/// selected one.
		/// </summary>
		private List<ArchiveEntryInfo> archiveIndex;

		/// <summary>
		/// The "N" format gives 32 hex digits with no hyphens, so every window gets its own folder;
		/// subfolders are created on demand by ScratchFolder, and all of it is deleted on Disposed.
		/// </summary>
		private readonly string scratchFolder = Path.Combine(Path.GetTempPath(), "App-" + Guid.NewGuid().ToString("N"));

		/// <summary>
		/// The licence flag handed to every form: the demo value until ActivationForm succeeds.
		/// </summary>
		internal string LicenceFlag = StringTable.GetText194();

		internal readonly MailAccountSettings AccountSettings = new MailAccountSettings();

		/// <summary>
		/// Rebuilt by ConnectExchange from the dialog's text and joined back with ";" to prefill
		/// the next dialog.
		/// </summary>
		internal List<string> TargetMailboxes = new List<string>();

		public MainForm()
		{
			SplashScreen.UpdateStatus("Starting");
			this.Text = "Mail migration";
			this.Size = new Size(1000, 680);
			ToolStrip tools = new ToolStrip();
			tools.Items.Add(new ToolStripButton("Open EDB", null, delegate { this.OnOpenDatabaseClick(); }));
			this.exportButton = new ToolStripButton("Export", null, delegate { this.ShowExportForm(); });
			this.exchangeButton = new ToolStripButton("Export to Exchange", null, delegate { this.OnExchangeClick(); });
			this.imapButton = new ToolStripButton("Export to IMAP", null, delegate { this.ShowMailboxSyncForm(); });
			tools.Items.Add(this.exportButton);
			tools.Items.Add(this.exchangeButton);
			tools.Items.Add(this.imapButton);
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add(new ToolStripButton("Open archive", null, delegate { this.OnOpenArchiveClick(); }));
			this.convertButton = new ToolStripButton("Convert", null, delegate { this.ShowMailExportForm(); });
			tools.Items.Add(this.convertButton);
			tools.Items.Add(new ToolStripSeparator());
			tools.Items.Add(new ToolStripButton("Activate", null, delegate { this.ShowActivationForm(); }));
			// Needs the three buttons assigned above; they stay disabled until a database opens.
			this.SetDatabaseButtons(false);
			this.convertButton.Enabled = false;

			ImageList images = new ImageList();
			// Sixteen blank 16×16 bitmaps give the folder tree image indices 0 to 15.
			for (int i = 0; i < 16; i++)
			{
				images.Images.Add(new Bitmap(16, 16));
			}
			this.folderTree.ImageList = images;
			this.folderTree.CheckBoxes = true;
			this.folderTree.HideSelection = false;
			this.folderTree.Dock = DockStyle.Fill;
			this.folderTree.AfterSelect += delegate(object sender, TreeViewEventArgs e) { this.ShowFolderMessages(e.Node); };
			SetDetails(this.messageList, "From", "Subject", "Date", "Attachment");
			SetDetails(this.logList, "Log");
			this.pathLabel.Dock = DockStyle.Bottom;
			this.pathLabel.AutoEllipsis = true;
			SplitContainer lists = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			lists.Panel1.Controls.Add(this.messageList);
			lists.Panel2.Controls.Add(this.logList);
			SplitContainer database = new SplitContainer { Dock = DockStyle.Fill };
			database.Panel1.Controls.Add(this.folderTree);
			database.Panel2.Controls.Add(lists);
			TabPage databasePage = new TabPage("Database");
			databasePage.Controls.Add(database);
			databasePage.Controls.Add(this.pathLabel);

			this.archiveTree.Dock = DockStyle.Fill;
			this.archiveTree.HideSelection = false;
			// The system separator is also what MailExportForm splits the input path on, so node
			// FullPaths arrive in the form it expects.
			this.archiveTree.PathSeparator = Path.DirectorySeparatorChar.ToString();
			this.archiveTree.AfterSelect += delegate(object sender, TreeViewEventArgs e) { this.ShowArchiveFolder(e.Node); };
			this.archiveList.Dock = DockStyle.Fill;
			this.archiveList.CheckBoxes = true;
			this.archiveList.FullRowSelect = true;
			this.archiveList.View = View.Details;
			this.archiveList.Columns.Add(new OLVColumn { Text = "Item", AspectName = "Name", Width = 360 });
			this.archiveList.Columns.Add(new OLVColumn { Text = "Size", AspectName = "Size", Width = 100 });
			SplitContainer archive = new SplitContainer { Dock = DockStyle.Fill };
			archive.Panel1.Controls.Add(this.archiveTree);
			archive.Panel2.Controls.Add(this.archiveList);
			TabPage archivePage = new TabPage("Archive");
			archivePage.Controls.Add(archive);

			this.tabs.Dock = DockStyle.Fill;
			this.tabs.TabPages.Add(databasePage);
			this.tabs.TabPages.Add(archivePage);
			StatusStrip status = new StatusStrip();
			status.Items.Add(this.statusLabel);
			// Docking is laid out from the last added control back, so the status strip and
			// toolbar claim their edges before the Fill tabs take the rest.
			this.Controls.Add(this.tabs);
			this.Controls.Add(tools);
			this.Controls.Add(status);
			SplashScreen.UpdateStatus("Ready");
			this.Load += delegate
			{
				// Set on Load, when the split container has its docked height; with a height of
				// 600 the message list gets 400 pixels and the log 200.
				lists.SplitterDistance = lists.Height * 2 / 3;
				database.SplitterDistance = archive.SplitterDistance = 300;
				SplashScreen.Close();
				this.Activate();
			};
			this.FormClosed += delegate
			{
				// Releases the reader's database and disposes the extractor before the window goes
				// away.
				this.CloseDatabase();
				this.CloseArchive();
			};
			this.Disposed += delegate
			{
				if (Directory.Exists(this.scratchFolder))
				{
					Directory.Delete(this.scratchFolder, true);
				}
			};
		}

		internal EdbMailboxExporter Reader
		{
			get
			{
				return this.reader;
			}
		}

		internal TreeView ArchiveTree
		{
			get
			{
				return this.archiveTree;
			}
		}

		internal FastObjectListView ArchiveList
		{
			get
			{
				return this.archiveList;
			}
		}

		private static void SetDetails(ListView list, params string[] columns)
		{
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			foreach (string column in columns)
			{
				// Subject and Log columns are 320 pixels wide; every other column is 150.
				list.Columns.Add(column, column == "Subject" || column == "Log" ? 320 : 150);
			}
		}

		private void SetDatabaseButtons(bool open)
		{
			this.exportButton.Enabled = open;
			this.exchangeButton.Enabled = open;
			this.imapButton.Enabled = open;
		}

		/// <summary>
		/// CreateDirectory also makes the missing scratchFolder itself and does nothing for a
		/// folder that exists, so fixed names such as "export" are reused across opens.
		/// </summary>
		private string ScratchFolder(string name)
		{
			string folder = Path.Combine(this.scratchFolder, name);
			Directory.CreateDirectory(folder);
			return folder;
		}

		private void OnOpenDatabaseClick()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				// OpenDatabase runs only after OK, and on failure the message comes from the
				// reader that failed.
				if (dialog.ShowDialog(this) == DialogResult.OK && !this.OpenDatabase(dialog.FileName))
				{
					MessageBox.Show(this, this.reader.GetLastError(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Opens the file with a new reader, loads its mailboxes and the folder tree that its layout
		/// calls for. Returns false when the reader cannot open it; GetLastError tells why.
		/// </summary>
		internal bool OpenDatabase(string path)
		{
			// Clearing first means a failed open leaves an empty tree, an empty message list and
			// disabled database buttons.
			this.CloseDatabase();
			this.reader = new EdbMailboxExporter();
			this.reader.SetDatabasePath(path);
			this.reader.SetFolderTree(this.folderTree);
			this.reader.SetExportPath(this.ScratchFolder("export"));
			this.reader.SetLogFilePath(this.ScratchFolder("log"));
			this.reader.SetStatusLabel(this.statusLabel);
			this.reader.SetPathLabel(this.pathLabel);
			this.reader.SetMessageListView(this.logList);
			this.pathLabel.Text = path;
			bool opened = false;
			// WithProgress reports through this.reader, which is why the reader is created and
			// configured before this step.
			this.WithProgress(delegate
			{
				opened = this.reader.OpenDatabase(StringTable.GetText285());
				if (opened)
				{
					this.rootNode = new TreeNode(Path.GetFileName(path));
					this.folderTree.Nodes.Add(this.rootNode);
					this.reader.LoadMailboxes(this.rootNode);
					// LoadMailboxes must run first; the value returned here selects the loader:
					// the three listed values use LoadLegacyFolders, and any other value uses
					// LoadModernFolders.
					string layout = this.reader.GetServerVersion();
					if (layout == StringTable.GetText195() || layout == StringTable.GetText196() || layout == StringTable.GetText197())
					{
						this.reader.LoadLegacyFolders();
					}
					else
					{
						this.reader.LoadModernFolders();
					}
				}
			});
			if (!opened)
			{
				return false;
			}
			// Runs only after the progress window has closed, and only on success.
			this.rootNode.Expand();
			this.SetDatabaseButtons(true);
			return true;
		}

		private void CloseDatabase()
		{
			if (this.reader != null)
			{
				this.reader.CloseDatabase();
				this.reader = null;
			}
			this.folderTree.Nodes.Clear();
			this.messageList.Items.Clear();
			this.SetDatabaseButtons(false);
		}

		private void ShowFolderMessages(TreeNode node)
		{
			this.messageList.Items.Clear();
			// Mailboxes is null until LoadMailboxes has run; in that case the list stays empty.
			if (this.reader == null || this.reader.Mailboxes == null)
			{
				return;
			}
			foreach (Mailbox mailbox in this.reader.Mailboxes)
			{
				// Both folder lists are searched, with null lists treated as empty. The first
				// folder bound to the node wins and ends the search, so the root node or a mailbox
				// node that matches no folder leaves the list empty.
				foreach (MailboxFolder folder in (mailbox.xFolderList ?? new List<MailboxFolder>()).Concat(mailbox.FolderList ?? new List<MailboxFolder>()))
				{
					if (folder.folder_node == node)
					{
						this.WithProgress(delegate
						{
							// A null header list adds no rows.
							foreach (MailBoxMessageHeader header in this.reader.GetMessageHeaders(folder, mailbox) ?? new List<MailBoxMessageHeader>())
							{
								this.messageList.Items.Add(new ListViewItem(new string[] { header.message_from, header.message_subject, header.message_date, header.message_hasattachment }));
							}
						});
						return;
					}
				}
			}
		}

		/// <summary>
		/// The forms strip the tree root's path from a checked node's FullPath.
		/// </summary>
		private string RootPrefix()
		{
			// Needs an opened database, because only a successful OpenDatabase sets rootNode and
			// enables the buttons that reach this; with a root named mail.edb and the default
			// separator it returns "mail.edb\".
			return this.rootNode.Text + this.folderTree.PathSeparator;
		}

		/// <summary>
		/// Runs a reader step with a progress window that the reader reports to.
		/// </summary>
		private void WithProgress(MethodInvoker step)
		{
			// The progress window is shown modeless, and the step runs on the UI thread while it
			// is open.
			using (ProgressForm progress = new ProgressForm())
			{
				progress.Show(this);
				this.reader.SetProgress(progress);
				try
				{
					step();
				}
				finally
				{
					// The finally block detaches the progress window even when the step throws, so
					// the reader is not left holding a form that is about to be disposed.
					this.reader.SetProgress(null);
				}
			}
		}

		/// <summary>
		/// The export forms point the reader's path label at their own; the main window takes it
		/// back once a form is closed.
		/// </summary>
		private void ShowReaderForm(Form form)
		{
			// ShowDialog blocks until the form closes; only then is the label handed back.
			form.ShowDialog(this);
			this.reader.SetPathLabel(this.pathLabel);
		}

		internal ExportForm CreateExportForm()
		{
			ExportForm form = new ExportForm();
			form.SetMessageReader(this.reader);
			form.SetMailboxes(this.reader.Mailboxes);
			form.SetFolderTree(this.folderTree);
			form.SetFolderPrefix(this.RootPrefix());
			// Each form receives the flag's value at the moment it is created.
			form.SetRootName(this.LicenceFlag);
			form.SetUiStrings(new ActivationState());
			form.SetExportPath(this.reader.GetExportPath());
			return form;
		}

		private void ShowExportForm()
		{
			this.ShowReaderForm(this.CreateExportForm());
		}

		private void OnExchangeClick()
		{
			using (Form dialog = new Form())
			{
				// Five rows are placed 30 pixels apart; index 2 is the password box and is masked.
				string[] labels = { "Server", "User", "Password", "Domain", "Target mailboxes" };
				TextBox[] boxes = new TextBox[labels.Length];
				string[] values = { this.AccountSettings.ServerAddress, this.AccountSettings.UserName, this.AccountSettings.Password, this.AccountSettings.Domain, string.Join(";", this.TargetMailboxes) };
				for (int i = 0; i < labels.Length; i++)
				{
					dialog.Controls.Add(new Label { Text = labels[i], Location = new Point(10, 14 + 30 * i), Width = 110 });
					boxes[i] = new TextBox { Location = new Point(125, 10 + 30 * i), Width = 300, Text = values[i], UseSystemPasswordChar = i == 2 };
					dialog.Controls.Add(boxes[i]);
				}
				Button ok = new Button { Text = "Connect", DialogResult = DialogResult.OK, Location = new Point(350, 165) };
				dialog.Controls.Add(ok);
				dialog.AcceptButton = ok;
				dialog.ClientSize = new Size(440, 200);
				dialog.Text = "Exchange";
				// A failed connect shows the error and reopens the same dialog with the entered
				// text kept; Cancel or closing the dialog ends the loop.
				while (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Settings are stored before validation, so values from a failed attempt are
					// still in place next time.
					this.AccountSettings.ServerAddress = boxes[0].Text;
					this.AccountSettings.UserName = boxes[1].Text;
					this.AccountSettings.Password = boxes[2].Text;
					this.AccountSettings.Domain = boxes[3].Text;
					string error;
					ExchangeService service = this.ConnectExchange(boxes[4].Text, out error);
					if (service != null)
					{
						this.ShowReaderForm(this.CreateMailboxExportForm(service));
						return;
					}
					MessageBox.Show(dialog, error, dialog.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// The connect step: every field of AccountSettings and at least one target address are
		/// needed; then the service is built for the server address with the account's credentials.
		/// </summary>
		internal ExchangeService ConnectExchange(string targets, out string error)
		{
			// The list is replaced even when validation fails. For example "a@x; b@x,,c@x" splits
			// on ';', ',' and space, drops the empty parts, and yields three addresses.
			this.TargetMailboxes = (targets ?? string.Empty).Split(new char[] { ';', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
			error = null;
			// Checks run in field order, so only the first missing field is reported.
			if (string.IsNullOrEmpty(this.AccountSettings.ServerAddress))
			{
				error = "Enter the server address.";
			}
			else if (string.IsNullOrEmpty(this.AccountSettings.UserName))
			{
				error = "Enter the user name.";
			}
			else if (string.IsNullOrEmpty(this.AccountSettings.Password))
			{
				error = "Enter the password.";
			}
			else if (string.IsNullOrEmpty(this.AccountSettings.Domain))
			{
				error = "Enter the domain.";
			}
			else if (this.TargetMailboxes.Count == 0)
			{
				error = "Enter the target mailbox addresses.";
			}
			if (error != null)
			{
				return null;
			}
			try
			{
				// No request is sent here; an address that Uri cannot parse, such as one without a
				// scheme, throws, and the exception's message becomes the error.
				ExchangeService service = new ExchangeService();
				service.Credentials = new WebCredentials(this.AccountSettings.UserName, this.AccountSettings.Password, this.AccountSettings.Domain);
				service.Url = new Uri(this.AccountSettings.ServerAddress);
				// Set only once the service has been built.
				this.AccountSettings.IsExchange = true;
				return service;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return null;
			}
		}

		internal MailboxExportForm CreateMailboxExportForm(ExchangeService service)
		{
			MailboxExportForm form = new MailboxExportForm();
			form.SetExporter(this.reader);
			form.SetMailboxes(this.reader.Mailboxes);
			form.SetSelectedMailboxNames(this.TargetMailboxes);
			// TargetMailboxes[0] exists because ConnectExchange returns a service only when at
			// least one address was entered.
			form.SetDefaultExchangeMailbox(this.TargetMailboxes[0]);
			form.SetExchangeConnection(service);
			form.SetSourceFolderTree(this.folderTree);
			form.SetMailboxRootPrefix(this.RootPrefix());
			form.SetTempDirectory(this.ScratchFolder("exchange"));
			form.SetOutputFolderPath(this.LicenceFlag);
			form.SetExportSettings(new ActivationState());
			return form;
		}

		internal MailboxSyncForm CreateMailboxSyncForm()
		{
			MailboxSyncForm form = new MailboxSyncForm();
			form.SetExporter(this.reader);
			form.SetMailboxes(this.reader.Mailboxes);
			form.SetFolderTree(this.folderTree);
			form.SetFolderPrefix(this.RootPrefix());
			form.SetExportPath(this.ScratchFolder("imap"));
			form.SetActiveMailbox(this.LicenceFlag);
			form.SetBranding(new ActivationState());
			return form;
		}

		private void ShowMailboxSyncForm()
		{
			this.ShowReaderForm(this.CreateMailboxSyncForm());
		}

		private void OnOpenArchiveClick()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						this.OpenArchive(dialog.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Opens an archive of item files: its folders become the archive tree, each node holding
		/// the entries directly in that folder; every file entry is also indexed for the converter's
		/// attachment look-up.
		/// </summary>
		internal void OpenArchive(string path)
		{
			// Exceptions raised from here are shown to the user by OnOpenArchiveClick.
			this.CloseArchive();
			this.extractor = new SevenZipExtractor(path);
			this.archivePath = path;
			this.archiveIndex = new List<ArchiveEntryInfo>();
			TreeNode root = new TreeNode(Path.GetFileName(path)) { Tag = new List<ArchiveFileInfo>() };
			this.archiveTree.Nodes.Add(root);
			foreach (ArchiveFileInfo entry in this.extractor.ArchiveFileData)
			{
				// Example: "Inbox/2020/a.eml" gives three parts, and its two folders are walked. A
				// directory entry "Inbox/2020/" gives two parts and also walks two, so empty
				// folders still get nodes.
				string[] parts = entry.FileName.Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries);
				int folders = entry.IsDirectory ? parts.Length : parts.Length - 1;
				TreeNode node = root;
				for (int i = 0; i < folders; i++)
				{
					// Children are matched by exact node text; a folder without its own directory
					// entry is created the first time a path passes through it.
					TreeNode child = node.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text == parts[i]);
					if (child == null)
					{
						child = node.Nodes.Add(parts[i]);
						child.Tag = new List<ArchiveFileInfo>();
					}
					node = child;
				}
				if (!entry.IsDirectory)
				{
					((List<ArchiveFileInfo>)node.Tag).Add(entry);
					// Fields are filled as named: Sender gets the entry's full name, Subject the
					// node's FullPath (just the archive name for files at the top level), and
					// Recipient the file name.
					this.archiveIndex.Add(new ArchiveEntryInfo { Sender = entry.FileName, Subject = node.FullPath, Recipient = parts[parts.Length - 1], Source = entry });
				}
			}
			root.Expand();
			// Selecting the root fires AfterSelect, which fills the list through
			// ShowArchiveFolder.
			this.tabs.SelectedIndex = 1;
			this.archiveTree.SelectedNode = root;
		}

		private void CloseArchive()
		{
			this.archiveTree.Nodes.Clear();
			this.archiveList.SetObjects(new List<ArchiveItem>());
			if (this.extractor != null)
			{
				this.extractor.Dispose();
				this.extractor = null;
			}
			this.convertButton.Enabled = false;
		}

		private void ShowArchiveFolder(TreeNode node)
		{
			// Every node's Tag holds the list created in OpenArchive, possibly empty.
			List<ArchiveFileInfo> entries = (List<ArchiveFileInfo>)node.Tag;
			// Indexes count positions within this folder's list, not within the whole archive.
			this.archiveList.SetObjects(entries.Select((entry, i) => new ArchiveItem(i, entry)).ToList());
			// Only files directly in the folder count; a folder with subfolders but no files
			// leaves Convert disabled.
			this.convertButton.Enabled = entries.Count > 0;
		}

		internal MailExportForm CreateMailExportForm()
		{
			// Not null here, because ShowMailExportForm checks the selection before calling.
			TreeNode node = this.archiveTree.SelectedNode;
			MailExportForm form = new MailExportForm();
			form.SetArchiveFile(this.archivePath);
			form.SetArchiveEntries((List<ArchiveFileInfo>)node.Tag);
			form.SetArchiveIndex(this.archiveIndex);
			// Example: for archive mail.7z and selected node mail.7z\Inbox\Sent, the output name
			// is "mail" and the input path is "Inbox\Sent".
			form.SetOutputName(Path.GetFileNameWithoutExtension(this.archivePath));
			// The folder's path in the archive (the root: the archive's name), split by the form on the system separator.
			form.SetInputPath(node.Parent == null ? form.GetOutputName() : node.FullPath.Substring(node.FullPath.IndexOf(this.archiveTree.PathSeparator) + 1));
			// A working folder of its own: the converter reuses an item file extracted there under the same name.
			form.SetWorkingFolder(this.ScratchFolder(Path.Combine("archive", Guid.NewGuid().ToString("N"))));
			// The form shares this window's extractor, which CloseArchive disposes.
			form.SetExtractor(this.extractor);
			form.SetEntryList(this.archiveList);
			form.SetActivationState(new ActivationState());
			form.SetTrialFlag(this.LicenceFlag);
			return form;
		}

		private void ShowMailExportForm()
		{
			if (this.archiveTree.SelectedNode != null)
			{
				this.CreateMailExportForm().ShowDialog(this);
			}
		}

		/// <summary>
		/// Only a successful activation in this run turns the flag into the full value.
		/// </summary>
		private void ShowActivationForm()
		{
			using (ActivationForm form = new ActivationForm())
			{
				form.ShowDialog(this);
				// Runs whatever way the dialog closed; only the form's Succeeded state matters.
				this.ApplyActivation(form);
			}
		}

		internal void ApplyActivation(ActivationForm form)
		{
			if (form.Succeeded)
			{
				// Nothing resets the flag afterwards; forms created from now on receive this
				// value.
				this.LicenceFlag = StringTable.GetText1351();
			}
		}
	}
}
