/*
 * Copies items from source mailboxes into Exchange mailboxes through EWS. The user picks which
 * folders to copy in a checkable tree. On load, each source mailbox is matched to an Exchange
 * target by the part of its name before '@'. The list view is filled and the folder tree is built,
 * with every tree node recorded in folderNodes. Start runs OnExportWork on a BackgroundWorker. For
 * each checked folder it finds or creates the Exchange folder, asks the exporter for headers,
 * converts each one to a MAPI contact, appointment, task or message, and saves it with the Save
 * methods. The shared fields targetFolder, exchangeMailbox and currentFolderNode are set per
 * folder before those saves read them, and stopRequested is polled between items and folders.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SevenZip;
using dramezo;
using Microsoft.Exchange.WebServices.Data;
using Aspose.Email.Mapi;
using Mailbox = dramezo.Mailbox;
using MapiPropertyType = Microsoft.Exchange.WebServices.Data.MapiPropertyType;

namespace App.Records
{
	public class MailboxExportForm : Form
	{
		/// <summary>
		/// Candidate Exchange mailbox names. OnFormLoad matches source mailboxes against them, and
		/// OpenMappingForm hands them to the picker as its choices.
		/// </summary>
		private List<string> selectedMailboxNames;
		/// <summary>
		/// Recorded by FindOrCreateFolder while it scans the child folders of a path whose text
		/// matched the contacts table value; calendarFolder below is recorded the same way for
		/// calendar paths.
		/// </summary>
		private Folder contactsFolder;
		private Folder calendarFolder;
		private Folder messagesFolder;
		private Folder rootFolder;
		private bool isBusy;
		/// <summary>
		/// Non-null while a picker dialog is open. OpenMappingForm opens a new picker only when
		/// this is null, and OnFolderPickerClosed sets it back to null.
		/// </summary>
		private FolderPickerForm folderPicker;
		/// <summary>
		/// Target mailbox for the mailbox being exported, copied from Exchange_Mailbox in
		/// OnExportWork. When it is non-null and non-empty, FindOrCreateFolder builds FolderIds
		/// against it instead of binding the connection's own root.
		/// </summary>
		private string exchangeMailbox;
		/// <summary>
		/// Exchange folder receiving the current source folder's items. OnExportWork sets it once
		/// per folder before any save, and SaveItemByClass and SaveContactByClass read it, doing
		/// nothing while it is null.
		/// </summary>
		private Folder targetFolder;
		/// <summary>
		/// Every node of this tree is added to folderNodes on load, so it must be set before the
		/// form is shown.
		/// </summary>
		private TreeView sourceFolderTree;
		/// <summary>
		/// Read only in OnExportWork, where a match with one table value caps the items saved per
		/// folder.
		/// </summary>
		private string outputFolderPath;
		/// <summary>
		/// Set to the current mailbox's name for each mailbox. Export uses it both to strip the
		/// mailbox part off a folder path and to prefix the relative path again.
		/// </summary>
		private string destinationRootPath;
		private string currentMailboxName;
		/// <summary>
		/// Scratch value. BuildFolderTree points it at each mailbox's xFolderList in turn.
		/// </summary>
		private List<MailboxFolder> currentFolderList;
		private List<ArchiveNodeData> archiveItems;
		private List<ArchiveEntryInfo> archiveEntries;
		private SevenZipExtractor archiveExtractor;
		private List<ExportItem> extractionRecords;
		private ActivationState exportSettings;
		private string rootOutputPath;
		/// <summary>
		/// Flat list of tree nodes searched by FullPath in IsNodeChecked. BuildFolderTree and
		/// OnFormLoad both append to it, and the first matching entry answers, so the order of
		/// additions decides which node wins when two share a path.
		/// </summary>
		private List<TreeNode> folderNodes;
		private string tempDirectory;
		private string statusText;
		private string spareText1;
		private string spareText2;
		private string spareText3;
		private string spareText4;
		private string spareText5;
		private string defaultExchangeMailbox;
		private string exchangeSearchScope;
		/// <summary>
		/// Tree node of the folder being exported. ShowFolderStart selects it so the tree follows
		/// progress.
		/// </summary>
		private TreeNode currentFolderNode;
		private Aspose.Email.Storage.Pst.PersonalStorage personalStorage;
		private Folder parentFolder;
		private MailImport.MailConverter mailConverter;
		private string spareText6;
		/// <summary>
		/// Set on the UI thread by OnCancelClick and polled by the worker. Nothing in this form
		/// resets it, so once set it holds until the form closes, and OnExportWork closes the form
		/// when it sees it at the end.
		/// </summary>
		private bool stopRequested;
		private ExchangeService exchangeService;
		/// <summary>
		/// Source mailboxes. Each carries the Exchange_Mailbox target and the Status text shown in
		/// the list view, and OnFormLoad and BuildFolderTree both iterate it without a null check.
		/// </summary>
		private List<Mailbox> mailboxes;
		/// <summary>
		/// Replaced from mailbox.FolderList in GetCheckedFolders when that list is non-null;
		/// otherwise the previous mailbox's list stays and is filtered by mailbox_id.
		/// </summary>
		private List<MailboxFolder> mailboxFolders;
		/// <summary>
		/// Checked folders of the mailbox currently being exported, as returned by
		/// GetCheckedFolders.
		/// </summary>
		public List<MailboxFolder> currentMailboxFolders;
		/// <summary>
		/// Text removed from a node's FullPath when GetCheckedFolders rebuilds a missing
		/// folderPath.
		/// </summary>
		private string mailboxRootPrefix;
		/// <summary>
		/// Supplies message headers and the MAPI conversions. OnExportWork calls it without a null
		/// check, so it must be set before Start is pressed.
		/// </summary>
		private EdbMailboxExporter exporter;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button startButton;
		private System.Windows.Forms.TreeView folderTreeView;
		private System.Windows.Forms.GroupBox progressGroupBox;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.ImageList folderImageList;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.PictureBox headerPictureBox;
		private System.Windows.Forms.Panel loadingPanel;
		private MRG.Controls.UI.LoadingCircle loadingCircle;
		private System.Windows.Forms.Label loadingLabel;
		private BrightIdeasSoftware.FastObjectListView mailboxListView;
		private BrightIdeasSoftware.OLVColumn mailboxColumn;
		private BrightIdeasSoftware.OLVColumn exchangeMailboxColumn;
		private BrightIdeasSoftware.OLVColumn statusColumn;
		private System.Windows.Forms.GroupBox dateFilterGroupBox;
		private System.Windows.Forms.CheckBox dateFilterCheckBox;
		private System.Windows.Forms.Label toLabel;
		private System.Windows.Forms.Label fromLabel;
		private System.Windows.Forms.DateTimePicker toDatePicker;
		private System.Windows.Forms.DateTimePicker fromDatePicker;
		private System.Windows.Forms.GroupBox mailboxGroupBox;
		private System.Windows.Forms.Label folderLabel;
		private System.Windows.Forms.ProgressBar progressBar;

		/// <summary>
		/// These accessors store and return references as given, with no checks. Mailboxes, source
		/// tree, selected names, exporter and connection must be set before the form loads or
		/// exports.
		/// </summary>
		public void SetSelectedMailboxNames(List<string> value)
		{
			selectedMailboxNames = value;
		}

		public List<string> GetSelectedMailboxNames()
		{
			return selectedMailboxNames;
		}

		public void SetIsBusy(bool value)
		{
			isBusy = value;
		}

		public bool GetIsBusy()
		{
			return isBusy;
		}

		public void SetSourceFolderTree(TreeView value)
		{
			sourceFolderTree = value;
		}

		public TreeView GetSourceFolderTree()
		{
			return sourceFolderTree;
		}

		public void SetOutputFolderPath(string value)
		{
			outputFolderPath = value;
		}

		public string GetOutputFolderPath()
		{
			return outputFolderPath;
		}

		public void SetDestinationRootPath(string value)
		{
			destinationRootPath = value;
		}

		public string GetDestinationRootPath()
		{
			return destinationRootPath;
		}

		public void SetCurrentMailboxName(string value)
		{
			currentMailboxName = value;
		}

		public string GetCurrentMailboxName()
		{
			return currentMailboxName;
		}

		public void SetCurrentFolderList(List<MailboxFolder> value)
		{
			currentFolderList = value;
		}

		public List<MailboxFolder> GetCurrentFolderList()
		{
			return currentFolderList;
		}

		public void SetArchiveItems(List<ArchiveNodeData> value)
		{
			archiveItems = value;
		}

		public List<ArchiveNodeData> GetArchiveItems()
		{
			return archiveItems;
		}

		public void SetArchiveEntries(List<ArchiveEntryInfo> value)
		{
			archiveEntries = value;
		}

		public List<ArchiveEntryInfo> GetArchiveEntries()
		{
			return archiveEntries;
		}

		public void SetArchiveExtractor(SevenZipExtractor value)
		{
			archiveExtractor = value;
		}

		public SevenZipExtractor GetArchiveExtractor()
		{
			return archiveExtractor;
		}

		public void SetExtractionRecords(List<ExportItem> value)
		{
			extractionRecords = value;
		}

		public List<ExportItem> GetExtractionRecords()
		{
			return extractionRecords;
		}

		public void SetExportSettings(ActivationState value)
		{
			exportSettings = value;
		}

		public ActivationState GetExportSettings()
		{
			return exportSettings;
		}

		public void SetRootOutputPath(string value)
		{
			rootOutputPath = value;
		}

		public string GetRootOutputPath()
		{
			return rootOutputPath;
		}

		public void SetTempDirectory(string value)
		{
			tempDirectory = value;
		}

		public string GetTempDirectory()
		{
			return tempDirectory;
		}

		public void SetDefaultExchangeMailbox(string value)
		{
			defaultExchangeMailbox = value;
		}

		public string GetDefaultExchangeMailbox()
		{
			return defaultExchangeMailbox;
		}

		public void SetExchangeSearchScope(string value)
		{
			exchangeSearchScope = value;
		}

		public string GetExchangeSearchScope()
		{
			return exchangeSearchScope;
		}

		public void SetExchangeConnection(ExchangeService value)
		{
			exchangeService = value;
		}

		public ExchangeService GetExchangeConnection()
		{
			return exchangeService;
		}

		public void SetMailboxes(List<Mailbox> value)
		{
			mailboxes = value;
		}

		public List<Mailbox> GetMailboxes()
		{
			return mailboxes;
		}

		public void SetMailboxFolders(List<MailboxFolder> value)
		{
			mailboxFolders = value;
		}

		public List<MailboxFolder> GetMailboxFolders()
		{
			return mailboxFolders;
		}

		public void SetMailboxRootPrefix(string value)
		{
			mailboxRootPrefix = value;
		}

		public string GetMailboxRootPrefix()
		{
			return mailboxRootPrefix;
		}

		public void SetExporter(EdbMailboxExporter value)
		{
			exporter = value;
		}

		public EdbMailboxExporter GetExporter()
		{
			return exporter;
		}

		public MailboxExportForm()
		{
			// Controls must exist before anything else touches them. InitializeComponent also
			// wires Load to OnFormLoad, so the tree and list are filled only once the form is
			// shown.
			InitializeComponent();
			exchangeMailbox = StringTable.GetText2();
			folderNodes = new List<TreeNode>();
			statusText = StringTable.GetText60();
			spareText1 = StringTable.GetText2();
			spareText2 = StringTable.GetText2();
			spareText3 = StringTable.GetText2();
			spareText4 = StringTable.GetText2();
			spareText5 = StringTable.GetText2();
			spareText6 = StringTable.GetText2();
		}

		private void OnFormLoad(object sender, EventArgs e)
		{
			// This filter value selects the BuildFolderTree branch that adds every folder whatever
			// its class. Expanding afterwards shows the whole hierarchy at once.
			BuildFolderTree(StringTable.GetText142());
			folderTreeView.ExpandAll();
			try
			{
				foreach (Mailbox mailbox in GetMailboxes())
				{
					// Every listed mailbox starts with the same status table value before the list
					// view is filled.
					mailbox.Status = StringTable.GetText1086();
					// Only mailboxes without a target are matched here. A target set before the
					// form loads is kept.
					if (string.IsNullOrEmpty(mailbox.Exchange_Mailbox))
					{
						try
						{
							bool found = false;
							string mailboxName = mailbox.mailbox_name;
							// Only the part before the first '@' is compared. For example, source
							// 'box1@a' and candidate 'BOX1@b' both reduce to 'box1' once
							// lowercased, so the mailbox is mapped to the full candidate 'BOX1@b'.
							string[] nameParts = mailboxName.Split(new char[]
							{
								'@'
							});
							if (nameParts.Length > 1)
							{
								mailboxName = nameParts[0];
							}
							// The first candidate that matches wins because of the break, so later
							// duplicates in the list are ignored.
							foreach (string candidate in GetSelectedMailboxNames())
							{
								try
								{
									// A candidate without '@' is compared whole, like the
									// mailbox name.
									string candidateName = candidate;
									string[] candidateParts = candidate.Split(new char[]
									{
										'@'
									});
									if (candidateParts.Length > 1)
									{
										candidateName = candidateParts[0];
									}
									if (mailboxName.ToLower() == candidateName.ToLower())
									{
										found = true;
										mailbox.Exchange_Mailbox = candidate;
										break;
									}
								}
								catch
								{
								}
							}
							// A mailbox with no matching candidate falls back to the default
							// target. If an exception occurs earlier, the empty catch leaves the
							// mailbox without a target.
							if (!found)
							{
								mailbox.Exchange_Mailbox = GetDefaultExchangeMailbox();
							}
						}
						catch
						{
						}
					}
				}
			}
			catch
			{
			}
			// The list view is filled after targets are assigned, so the Exchange column shows
			// them on first paint.
			mailboxListView.AddObjects(GetMailboxes());
			// Each root and all of its descendants are appended in depth-first order, parent
			// before children.
			foreach (TreeNode rootNode in GetSourceFolderTree().Nodes)
			{
				folderNodes.Add(rootNode);
				CollectFolderNodes(folderNodes, rootNode);
			}
		}

		//recursively traverse the folder tree and add each node to the list
		public void CollectFolderNodes(List<TreeNode> nodes, TreeNode parent)
		{
			// Recursion appends a child before its own subtree, so the list comes out in
			// pre-order.
			foreach (TreeNode child in parent.Nodes)
			{
				nodes.Add(child);
				CollectFolderNodes(nodes, child);
			}
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Returns an index into folderImageList, whose eleven placeholder images make 0 to 10
		/// valid. Tests run top to bottom and the first hit wins. Name equality is checked before
		/// class substrings in each branch, and anything unmatched gets 10. folderClass must be
		/// non-null once the earlier name tests fail, or Contains throws.
		/// </summary>
		private int GetFolderImageIndex(string folderName, string folderClass)
		{
			int imageIndex = 0;
			if (folderName == ProductName)
			{
				imageIndex = 0;
			}
			else if (folderName == StringTable.GetText144() || folderName == StringTable.GetText145())
			{
				imageIndex = 3;
			}
			else if (folderName == StringTable.GetText146() || folderName == StringTable.GetText147())
			{
				imageIndex = 10;
			}
			else if (folderName == StringTable.GetText148())
			{
				imageIndex = 9;
			}
			else if (folderName == StringTable.GetText149())
			{
				imageIndex = 7;
			}
			else if (folderName == StringTable.GetText141())
			{
				imageIndex = 5;
			}
			else if (folderName == StringTable.GetText150())
			{
				imageIndex = 10;
			}
			else if (folderName == StringTable.GetText151())
			{
				imageIndex = 4;
			}
			else if (folderName == StringTable.GetText152() || folderClass.Contains(StringTable.GetText153()) || folderClass.Contains(StringTable.GetText154()))
			{
				imageIndex = 2;
			}
			else if (folderName == StringTable.GetText155() || folderClass.Contains(StringTable.GetText156()) || folderClass.Contains(StringTable.GetText157()))
			{
				imageIndex = 1;
			}
			else if (folderName == StringTable.GetText158() || folderClass.Contains(StringTable.GetText159()) || folderClass.Contains(StringTable.GetText160()))
			{
				imageIndex = 8;
			}
			else if (folderName == StringTable.GetText161() || folderClass.Contains(StringTable.GetText162()) || folderClass.Contains(StringTable.GetText163()))
			{
				imageIndex = 6;
			}
			else if (folderName == StringTable.GetText142())
			{
				imageIndex = 10;
			}
			else if (folderName == StringTable.GetText164() || folderName == StringTable.GetText165() || folderName == StringTable.GetText166() || folderClass.Contains(StringTable.GetText167()) || folderClass.Contains(StringTable.GetText168()))
			{
				imageIndex = 9;
			}
			else if (folderName == StringTable.GetText169())
			{
				imageIndex = 10;
			}
			else if (folderName == StringTable.GetText170())
			{
				imageIndex = 10;
			}
			else if (folderName == StringTable.GetText171())
			{
				imageIndex = 10;
			}
			else
			{
				imageIndex = 10;
			}
			return imageIndex;
		}

		private void BuildFolderTree(string filter)
		{
			// Folder paths are split on backslashes to form tree levels.
			char separator = '\\';
			// The tree is rebuilt from scratch, but folderNodes is only appended to, so calling
			// this again leaves the old nodes in that list.
			folderTreeView.Nodes.Clear();
			foreach (Mailbox mailbox in GetMailboxes())
			{
				int imageIndex = 10;
				SetCurrentFolderList(mailbox.xFolderList);
				string mailboxName = mailbox.mailbox_name;
				// A mailbox with a null or empty folder list gets no node at all.
				if (GetCurrentFolderList() != null && GetCurrentFolderList().Count > 0)
				{
					// The mailbox node uses its name as both key and text. The imageIndex value
					// set just above applies only to it.
					TreeNode mailboxNode = folderTreeView.Nodes.Add(mailboxName, mailboxName, imageIndex, imageIndex);
					foreach (MailboxFolder folder in GetCurrentFolderList())
					{
						// The six filter branches below build nodes the same way. The first adds
						// every folder; the others add only folders whose lowercased class
						// contains a given table value.
						if (filter == StringTable.GetText142())
						{
							// key grows by one 'segment\' per level. For 'Inbox\Work', the keys
							// end in 'Inbox\' and then 'Inbox\Work\', so a key encodes the whole
							// path under the mailbox node.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								// Everything up to the first occurrence of the mailbox name is
								// dropped; the rest is kept, even if the name appears again inside
								// a folder name.
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							// A leading backslash yields a leading empty segment. Segments equal
							// to the compared table value are skipped without extending the key.
							if (!string.IsNullOrEmpty(relativePath))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										// Find searches every depth under the mailbox node.
										// Because keys are full paths, an existing level is reused
										// while same-named folders under different parents stay
										// separate.
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											// node is null only until the first level has been
											// created or found, so the first new level goes
											// straight under the mailbox node.
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												// folder_node ends up pointing at the last node this
												// folder created. If every level already existed,
												// for example a second folder entry with the same
												// path, folder_node is left as it was.
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										// Each level is expanded as it is visited, so the deepest
										// added folder is visible.
										node.Expand();
									}
								}
							}
						}
						else if (filter == StringTable.GetText172())
						{
							// Same steps as the first branch, but only for folders whose
							// lowercased class contains this filter value. A null folder_class
							// throws here and ends the build.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(relativePath) && folder.folder_class.ToLower().Contains(StringTable.GetText172()))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										node.Expand();
									}
								}
							}
						}
						else if (filter == StringTable.GetText173())
						{
							// Here the class test uses a different table value from the filter
							// that selected the branch.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(relativePath) && folder.folder_class.ToLower().Contains(StringTable.GetText174()))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										node.Expand();
									}
								}
							}
						}
						else if (filter == StringTable.GetText175())
						{
							// As in the branch above, the class is matched against a different
							// table value from the filter.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(relativePath) && folder.folder_class.ToLower().Contains(StringTable.GetText176()))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										node.Expand();
									}
								}
							}
						}
						else if (filter == StringTable.GetText177())
						{
							// The class must contain the filter value itself, as in the other
							// branches that compare against their own filter value.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(relativePath) && folder.folder_class.ToLower().Contains(StringTable.GetText177()))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										node.Expand();
									}
								}
							}
						}
						else if (filter == StringTable.GetText178())
						{
							// The last filter branch; any other filter value adds no folders,
							// leaving only the mailbox nodes.
							string key = StringTable.GetText2();
							TreeNode node = null;
							string relativePath = folder.folderPath;
							if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(mailboxName))
							{
								relativePath = relativePath.Split(new string[]
								{
									mailboxName
								}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(relativePath) && folder.folder_class.ToLower().Contains(StringTable.GetText178()))
							{
								string[] parts = relativePath.Split(new char[]
								{
									separator
								});
								for (int i = 0; i < parts.Length; i++)
								{
									string part = parts[i];
									if (part != StringTable.GetText2())
									{
										key = key + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] existing = mailboxNode.Nodes.Find(key, true);
										if (existing.Length == 0)
										{
											if (node == null)
											{
												node = mailboxNode.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
											else
											{
												node = node.Nodes.Add(key, part, imageIndex, imageIndex);
												folderNodes.Add(node);
												folder.folder_node = node;
											}
										}
										else
										{
											node = existing[0];
										}
										node.Expand();
									}
								}
							}
						}
					}
					// Checking the mailbox node raises AfterCheck, and OnTreeAfterCheck then
					// checks every folder below it, so all folders start selected.
					mailboxNode.Checked = true;
				}
			}
		}

		private void OnStartClick(object sender, EventArgs e)
		{
			// This table value is what OnCancelClick tests to turn the button into a stop request
			// instead of closing the form.
			cancelButton.Text = StringTable.GetText53();
			// The tree is locked so checks cannot change while the worker reads them.
			folderTreeView.Enabled = false;
			folderTreeView.Refresh();
			try
			{
				// A new worker is created on each click, with no completion handler. OnExportWork
				// restores the controls itself through Invoke.
				BackgroundWorker worker = new BackgroundWorker();
				worker.DoWork += new DoWorkEventHandler(OnExportWork);
				worker.RunWorkerAsync();
			}
			catch (Exception)
			{
			}
		}

		private void OnExitClick(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Linear scan of folderNodes. The first node whose FullPath equals the argument decides
		/// the result, and a path that is not found counts as unchecked.
		/// </summary>
		private bool IsNodeChecked(string fullPath)
		{
			bool isChecked = false;
			foreach (TreeNode node in folderNodes)
			{
				if (node.FullPath == fullPath)
				{
					if (node.Checked)
					{
						isChecked = true;
						break;
					}
					isChecked = false;
					break;
				}
			}
			return isChecked;
		}

		/// <summary>
		/// Sets every descendant to the given state. Every path returns false, so the loop never
		/// stops early. Each assignment also raises AfterCheck, which re-enters OnTreeAfterCheck
		/// for that child and sets the same values again in its subtree.
		/// </summary>
		private bool SetChildrenChecked(TreeNode node, bool isChecked)
		{
			if (node.Nodes.Count == 0)
			{
				return false;
			}
			foreach (TreeNode child in node.Nodes)
			{
				child.Checked = isChecked;
				if (SetChildrenChecked(child, isChecked))
				{
					return true;
				}
			}
			return false;
		}

		private void SaveMessage(FolderId folderId, MapiMessage message)
		{
			try
			{
				// Temporary EML path made of the temp directory, a table value, a random name and
				// a table extension. It depends on SetTempDirectory having been called.
				string tempFile = GetTempDirectory() + StringTable.GetText1087() + CreateRandomFileName() + StringTable.GetText182();
				message.Save(tempFile, Aspose.Email.SaveOptions.DefaultEml);
				EmailMessage emailMessage = new EmailMessage(GetExchangeConnection());
				using (FileStream stream = new FileStream(tempFile, FileMode.Open, FileAccess.Read))
				{
					// Read may return fewer bytes than asked, so the loop continues until the
					// buffer is full or a read returns zero. The int cast limits the file to
					// int.MaxValue bytes.
					byte[] buffer = new byte[stream.Length];
					int remaining = (int)stream.Length;
					int offset = 0;
					while (remaining > 0)
					{
						int read = stream.Read(buffer, offset, remaining);
						if (read == 0)
						{
							break;
						}
						offset += read;
						remaining -= read;
					}
					// The message is sent to Exchange as raw MIME under the content type given by
					// the table value.
					emailMessage.MimeContent = new MimeContent(StringTable.GetText1088(), buffer);
					stream.Close();
				}
				// Tags 3590 (0x0E06) and 3591 (0x0E07) are set as extended MAPI properties. The
				// first carries the source delivery time, and the second is set to the integer 1.
				ExtendedPropertyDefinition flagsProperty = new ExtendedPropertyDefinition(3591, MapiPropertyType.Integer);
				emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(3590, MapiPropertyType.SystemTime), message.DeliveryTime);
				emailMessage.SetExtendedProperty(flagsProperty, 1);
				try
				{
					emailMessage.Save(folderId);
					// The temp file is deleted only after a successful save. If the save fails,
					// the file stays on disk and the error is shown.
					File.Delete(tempFile);
				}
				catch (Exception saveException)
				{
					MessageBox.Show(saveException.Message);
				}
				emailMessage = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public string CreateRandomFileName()
		{
			// Folds the 16 GUID bytes into one 32-bit value by XOR of its four words. For example,
			// words 1, 2, 4 and 8 give 15. With only 2^32 outcomes, two calls can collide.
			byte[] bytes = Guid.NewGuid().ToByteArray();
			uint value = BitConverter.ToUInt32(bytes, 0) ^ BitConverter.ToUInt32(bytes, 4) ^ BitConverter.ToUInt32(bytes, 8) ^ BitConverter.ToUInt32(bytes, 12);
			return value.ToString(StringTable.GetText183());
		}

		private void SaveItemByClass(string itemClass, MapiMessage message)
		{
			try
			{
				// Nothing is saved while targetFolder is null. Classes are matched by exact
				// equality with the table values.
				if (targetFolder != null)
				{
					try
					{
						if (itemClass == StringTable.GetText180() || itemClass == StringTable.GetText181())
						{
							SaveMessage(targetFolder.Id, message);
						}
						else if (itemClass == StringTable.GetText156() || itemClass == StringTable.GetText157())
						{
							// The cast throws if the converted item is not a calendar. The inner
							// catch swallows that, so the item is skipped.
							MapiCalendar calendar = (MapiCalendar)message.ToMapiMessageItem();
							if (calendar != null)
							{
								SaveAppointment(targetFolder.Id, calendar);
							}
						}
						else if (itemClass == StringTable.GetText167() || itemClass == StringTable.GetText168())
						{
							MapiTask task = (MapiTask)message.ToMapiMessageItem();
							if (task != null)
							{
								SaveTask(targetFolder.Id, task);
							}
						}
						else if (itemClass == StringTable.GetText159() || itemClass == StringTable.GetText160())
						{
							SaveNote(targetFolder.Id, message);
						}
						else
						{
							// Any class not matched above is saved as a plain message through
							// MIME.
							SaveMessage(targetFolder.Id, message);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each field group sits in its own try block, so a failure in one group leaves the others
		/// set and the contact is still saved. A save error is shown in a message box.
		/// </summary>
		private void SaveContact(FolderId folderId, MapiContact contact)
		{
			try
			{
				Contact exchangeContact = new Contact(GetExchangeConnection());
				// All three address entries are created up front and assigned to Home, Business
				// and Other below even if no field fills them.
				PhysicalAddressEntry businessAddress = new PhysicalAddressEntry();
				PhysicalAddressEntry homeAddress = new PhysicalAddressEntry();
				PhysicalAddressEntry otherAddress = new PhysicalAddressEntry();
				EmailAddress email1 = new EmailAddress();
				EmailAddress email2 = new EmailAddress();
				EmailAddress email3 = new EmailAddress();
				// A null NameInfo throws here, outside the inner try blocks. The outer catch then
				// shows the error and the contact is not saved.
				string displayName = contact.NameInfo.DisplayName;
				if (!string.IsNullOrEmpty(displayName))
				{
					try
					{
						exchangeContact.DisplayName = displayName;
					}
					catch
					{
					}
				}
				try
				{
					exchangeContact.GivenName = contact.NameInfo.GivenName;
					exchangeContact.MiddleName = contact.NameInfo.MiddleName;
					exchangeContact.Surname = contact.NameInfo.Surname;
					exchangeContact.FileAsMapping = FileAsMapping.SurnameCommaGivenName;
				}
				catch
				{
				}
				try
				{
					string companyName = contact.ProfessionalInfo.CompanyName;
					if (!string.IsNullOrEmpty(companyName))
					{
						exchangeContact.CompanyName = companyName;
					}
					string department = contact.ProfessionalInfo.DepartmentName;
					if (!string.IsNullOrEmpty(department))
					{
						exchangeContact.Department = department;
					}
					string manager = contact.ProfessionalInfo.ManagerName;
					if (!string.IsNullOrEmpty(manager))
					{
						exchangeContact.Manager = manager;
					}
					string officeLocation = contact.ProfessionalInfo.OfficeLocation;
					if (!string.IsNullOrEmpty(officeLocation))
					{
						exchangeContact.OfficeLocation = officeLocation;
					}
					string profession = contact.ProfessionalInfo.Profession;
					if (!string.IsNullOrEmpty(profession))
					{
						exchangeContact.Profession = profession;
					}
					string title = contact.ProfessionalInfo.Title;
					if (!string.IsNullOrEmpty(title))
					{
						exchangeContact.JobTitle = title;
					}
					string assistant = contact.ProfessionalInfo.Assistant;
					if (!string.IsNullOrEmpty(assistant))
					{
						exchangeContact.AssistantName = assistant;
					}
					string businessHomePage = contact.PersonalInfo.BusinessHomePage;
					if (!string.IsNullOrEmpty(businessHomePage))
					{
						exchangeContact.BusinessHomePage = businessHomePage;
					}
					string spouseName = contact.PersonalInfo.SpouseName;
					if (!string.IsNullOrEmpty(spouseName))
					{
						exchangeContact.SpouseName = spouseName;
					}

					// Address is copied first and Street later overwrites it, so when both are
					// present Street is kept.
					string homeAddressText = contact.PhysicalAddresses.HomeAddress.Address;
					if (!string.IsNullOrEmpty(homeAddressText))
						homeAddress.Street = homeAddressText;

					string homeCity = contact.PhysicalAddresses.HomeAddress.City;
					if (!string.IsNullOrEmpty(homeCity))
						homeAddress.City = homeCity;

					string homeCountry = contact.PhysicalAddresses.HomeAddress.Country;
					if (!string.IsNullOrEmpty(homeCountry))
						homeAddress.CountryOrRegion = homeCountry;

					string homeCountryCode = contact.PhysicalAddresses.HomeAddress.CountryCode;
					// The country code stands in only where there is no country text.
					if (!string.IsNullOrEmpty(homeCountryCode) && string.IsNullOrEmpty(homeCountry))
						homeAddress.CountryOrRegion = homeCountryCode;

					string homePostalCode = contact.PhysicalAddresses.HomeAddress.PostalCode;
					if (!string.IsNullOrEmpty(homePostalCode))
						homeAddress.PostalCode = homePostalCode;

					string homeState = contact.PhysicalAddresses.HomeAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(homeState))
						homeAddress.State = homeState;

					string homeStreet = contact.PhysicalAddresses.HomeAddress.Street;
					if (!string.IsNullOrEmpty(homeStreet))
						homeAddress.Street = homeStreet;

					// Unlike the home address, work and other addresses have no country-code
					// fallback.
					string workAddressText = contact.PhysicalAddresses.WorkAddress.Address;
					if (!string.IsNullOrEmpty(workAddressText))
						businessAddress.Street = workAddressText;

					string workCity = contact.PhysicalAddresses.WorkAddress.City;
					if (!string.IsNullOrEmpty(workCity))
						businessAddress.City = workCity;

					string workCountry = contact.PhysicalAddresses.WorkAddress.Country;
					if (!string.IsNullOrEmpty(workCountry))
						businessAddress.CountryOrRegion = workCountry;

					string workPostalCode = contact.PhysicalAddresses.WorkAddress.PostalCode;
					if (!string.IsNullOrEmpty(workPostalCode))
						businessAddress.PostalCode = workPostalCode;

					string workState = contact.PhysicalAddresses.WorkAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(workState))
						businessAddress.State = workState;

					string workStreet = contact.PhysicalAddresses.WorkAddress.Street;
					if (!string.IsNullOrEmpty(workStreet))
						businessAddress.Street = workStreet;

					string otherAddressText = contact.PhysicalAddresses.OtherAddress.Address;
					if (!string.IsNullOrEmpty(otherAddressText))
						otherAddress.Street = otherAddressText;

					string otherCity = contact.PhysicalAddresses.OtherAddress.City;
					if (!string.IsNullOrEmpty(otherCity))
						otherAddress.City = otherCity;

					string otherCountry = contact.PhysicalAddresses.OtherAddress.Country;
					if (!string.IsNullOrEmpty(otherCountry))
						otherAddress.CountryOrRegion = otherCountry;

					string otherPostalCode = contact.PhysicalAddresses.OtherAddress.PostalCode;
					if (!string.IsNullOrEmpty(otherPostalCode))
						otherAddress.PostalCode = otherPostalCode;

					string otherState = contact.PhysicalAddresses.OtherAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(otherState))
						otherAddress.State = otherState;

					string otherStreet = contact.PhysicalAddresses.OtherAddress.Street;
					if (!string.IsNullOrEmpty(otherStreet))
						otherAddress.Street = otherStreet;

					// These assignments sit at the end of the block, so if any property read above
					// throws, none of the three addresses is attached. The contact is still saved.
					exchangeContact.PhysicalAddresses[PhysicalAddressKey.Home] = homeAddress;
					exchangeContact.PhysicalAddresses[PhysicalAddressKey.Business] = businessAddress;
					exchangeContact.PhysicalAddresses[PhysicalAddressKey.Other] = otherAddress;
				}
				catch
				{
				}
				try
				{
					// A slot is set only when its display name or address is non-empty. A slot
					// with just a name still gets an entry with only that name.
					bool hasEmail1 = false;
					string emailName1 = contact.ElectronicAddresses.Email1.DisplayName;
					if (!string.IsNullOrEmpty(emailName1))
					{
						email1.Name = emailName1;
						hasEmail1 = true;
					}

					string emailAddress1 = contact.ElectronicAddresses.Email1.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress1))
					{
						email1.Address = emailAddress1;
						hasEmail1 = true;
					}

					bool hasEmail2 = false;
					string emailName2 = contact.ElectronicAddresses.Email2.DisplayName;
					if (!string.IsNullOrEmpty(emailName2))
					{
						email2.Name = emailName2;
						hasEmail2 = true;
					}

					string emailAddress2 = contact.ElectronicAddresses.Email2.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress2))
					{
						email2.Address = emailAddress2;
						hasEmail2 = true;
					}

					bool hasEmail3 = false;
					string emailName3 = contact.ElectronicAddresses.Email3.DisplayName;
					if (!string.IsNullOrEmpty(emailName3))
					{
						email3.Name = emailName3;
						hasEmail3 = true;
					}

					string emailAddress3 = contact.ElectronicAddresses.Email3.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress3))
					{
						email3.Address = emailAddress3;
						hasEmail3 = true;
					}

					if (hasEmail1)
						exchangeContact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;

					if (hasEmail2)
						exchangeContact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;

					if (hasEmail3)
						exchangeContact.EmailAddresses[EmailAddressKey.EmailAddress3] = email3;
				}
				catch
				{
				}
				try
				{
					// Each number is copied only when non-empty. The fax numbers come from
					// ElectronicAddresses rather than Telephones.
					string assistantTelephoneNumber = contact.Telephones.AssistantTelephoneNumber;
					if (!string.IsNullOrEmpty(assistantTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = assistantTelephoneNumber;
					}

					string business2TelephoneNumber = contact.Telephones.Business2TelephoneNumber;
					if (!string.IsNullOrEmpty(business2TelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = business2TelephoneNumber;
					}

					string businessTelephoneNumber = contact.Telephones.BusinessTelephoneNumber;
					if (!string.IsNullOrEmpty(businessTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = businessTelephoneNumber;
					}

					string callbackTelephoneNumber = contact.Telephones.CallbackTelephoneNumber;
					if (!string.IsNullOrEmpty(callbackTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.Callback] = callbackTelephoneNumber;
					}

					string homeFax = contact.ElectronicAddresses.HomeFax.FaxNumber;
					if (!string.IsNullOrEmpty(homeFax))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.HomeFax] = homeFax;
					}

					string businessFax = contact.ElectronicAddresses.BusinessFax.FaxNumber;
					if (!string.IsNullOrEmpty(businessFax))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.BusinessFax] = businessFax;
					}

					string carTelephoneNumber = contact.Telephones.CarTelephoneNumber;
					if (!string.IsNullOrEmpty(carTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.CarPhone] = carTelephoneNumber;
					}

					string companyMainTelephoneNumber = contact.Telephones.CompanyMainTelephoneNumber;
					if (!string.IsNullOrEmpty(companyMainTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = companyMainTelephoneNumber;
					}

					string home2TelephoneNumber = contact.Telephones.Home2TelephoneNumber;
					if (!string.IsNullOrEmpty(home2TelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.HomePhone2] = home2TelephoneNumber;
					}

					string homeTelephoneNumber = contact.Telephones.HomeTelephoneNumber;
					if (!string.IsNullOrEmpty(homeTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.HomePhone] = homeTelephoneNumber;
					}

					string isdnNumber = contact.Telephones.IsdnNumber;
					if (!string.IsNullOrEmpty(isdnNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.Isdn] = isdnNumber;
					}

					string mobileTelephoneNumber = contact.Telephones.MobileTelephoneNumber;
					if (!string.IsNullOrEmpty(mobileTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.MobilePhone] = mobileTelephoneNumber;
					}

					string otherTelephoneNumber = contact.Telephones.OtherTelephoneNumber;
					if (!string.IsNullOrEmpty(otherTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = otherTelephoneNumber;
					}

					string pagerTelephoneNumber = contact.Telephones.PagerTelephoneNumber;
					if (!string.IsNullOrEmpty(pagerTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.Pager] = pagerTelephoneNumber;
					}

					string primaryTelephoneNumber = contact.Telephones.PrimaryTelephoneNumber;
					if (!string.IsNullOrEmpty(primaryTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = primaryTelephoneNumber;
					}

					string radioTelephoneNumber = contact.Telephones.RadioTelephoneNumber;
					if (!string.IsNullOrEmpty(radioTelephoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.RadioPhone] = radioTelephoneNumber;
					}

					string telexNumber = contact.Telephones.TelexNumber;
					if (!string.IsNullOrEmpty(telexNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.Telex] = telexNumber;
					}

					string ttyTddPhoneNumber = contact.Telephones.TtyTddPhoneNumber;
					if (!string.IsNullOrEmpty(ttyTddPhoneNumber))
					{
						exchangeContact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = ttyTddPhoneNumber;
					}
					// Initials, nickname and body share the phone numbers' try block, so a failure
					// reading any phone skips them too.
					string initials = contact.NameInfo.Initials;
					if (!string.IsNullOrEmpty(initials))
					{
						exchangeContact.Initials = initials;
					}
					string nickname = contact.NameInfo.Nickname;
					if (!string.IsNullOrEmpty(nickname))
					{
						exchangeContact.NickName = nickname;
					}
					string body = contact.Body;
					if (!string.IsNullOrEmpty(body))
					{
						exchangeContact.Body = body;
					}
				}
				catch
				{
				}
				try
				{
					// The contact is saved with whatever fields were set before any failure. Only
					// save errors are shown.
					exchangeContact.Save(folderId);
				}
				catch (Exception saveException)
				{
					MessageBox.Show(saveException.Message);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void SaveAppointment(FolderId folderId, MapiCalendar calendar)
		{
			try
			{
				Appointment appointment = new Appointment(GetExchangeConnection());
				try
				{
					// A failure on Body skips the attachments and all later fields, but the save
					// below is still attempted.
					appointment.Body = calendar.Body;
					if (calendar.Attachments.Count > 0)
					{
						foreach (Aspose.Email.Mapi.MapiAttachment mapiAttachment in calendar.Attachments)
						{
							try
							{
								// Each attachment has its own try, so one bad attachment is
								// skipped and the rest are still added.
								appointment.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					// Start, subject, location and end are set only after all attachments.
					appointment.Start = calendar.StartDate;
					appointment.Subject = calendar.Subject;
					appointment.Location = calendar.Location;
					appointment.End = calendar.EndDate;
				}
				catch
				{
				}

				try
				{
					// Errors from this save are shown. Errors from building the appointment object
					// are swallowed by the outer catch.
					appointment.Save(folderId);
				}
				catch (Exception saveException)
				{
					MessageBox.Show(saveException.Message);
				}
			}
			catch (Exception)
			{
			}
		}

		private void SaveNote(FolderId folderId, MapiMessage message)
		{
			try
			{
				EmailMessage note = new EmailMessage(GetExchangeConnection());
				try
				{
					// The note is sent as a plain-text message with its item class overridden by a
					// table value. Build and save errors are both swallowed, unlike SaveMessage,
					// which shows them.
					note.Body = new MessageBody(BodyType.Text, message.Body);
					note.ItemClass = StringTable.GetText160();
					note.Subject = message.Subject;
				}
				catch
				{
				}
				try
				{
					note.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Takes the service as a parameter instead of reading the form's connection. It converts
		/// from a message itself and swallows every error, including save errors.
		/// </summary>
		private static void SaveTaskFromMessage(ExchangeService service, FolderId folderId, MapiMessage message)
		{
			try
			{
				Task task = new Task(service);
				// The cast throws if the converted item is not a task, and the outer catch
				// swallows it.
				MapiTask mapiTask = (MapiTask)message.ToMapiMessageItem();
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (Aspose.Email.Mapi.MapiAttachment attachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(attachment.FileName, attachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					// Both dates are wrapped as nullable values, so Exchange always receives a
					// start and due date, whatever the MAPI task holds.
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		private void SaveTask(FolderId folderId, MapiTask mapiTask)
		{
			try
			{
				// Same field copying as SaveTaskFromMessage, but using the form's connection and
				// showing save errors.
				Task task = new Task(GetExchangeConnection());
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (Aspose.Email.Mapi.MapiAttachment attachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(attachment.FileName, attachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception saveException)
				{
					MessageBox.Show(saveException.Message);
				}
			}
			catch (Exception)
			{
			}
		}

		private Folder FindOrCreateFolder(string folderPath, string folderClass)
		{
			try
			{
				bool isContacts = false;
				bool isCalendar = false;
				// The path is split on two table separators into the segments walked below.
				string[] pathParts = folderPath.Split(new string[]
				{
					StringTable.GetText185(),
					StringTable.GetText184()
				}, StringSplitOptions.None);
				// The source class is reduced to one Exchange folder class by lowercase substring
				// tests, where the first match wins and anything unmatched becomes the table value
				// at 180.
				if (folderClass.ToLower().Contains(StringTable.GetText174()) || folderClass.ToLower().Contains(StringTable.GetText173()))
				{
					folderClass = StringTable.GetText156();
				}
				else if (folderClass.ToLower().Contains(StringTable.GetText1089()) || folderClass.ToLower().Contains(StringTable.GetText178()))
				{
					folderClass = StringTable.GetText1090();
				}
				else if (folderClass.ToLower().Contains(StringTable.GetText177()) || folderClass.ToLower().Contains(StringTable.GetText177()))
				{
					folderClass = StringTable.GetText167();
				}
				else if (folderClass.ToLower().Contains(StringTable.GetText175()) || folderClass.ToLower().Contains(StringTable.GetText1091()))
				{
					folderClass = StringTable.GetText159();
				}
				else if (folderClass.ToLower().Contains(StringTable.GetText172()) || folderClass.ToLower().Contains(StringTable.GetText172()))
				{
					folderClass = StringTable.GetText153();
				}
				else
				{
					folderClass = StringTable.GetText180();
				}
				// isContacts and isCalendar only affect which child folders are recorded during
				// the walk below.
				if (folderPath.ToLower().Contains(StringTable.GetText172()))
				{
					isContacts = true;
				}
				else if (folderPath.ToLower().Contains(StringTable.GetText173()))
				{
					isCalendar = true;
				}
				Folder folder = null;
				FolderId parentId = null;
				// With a target mailbox, the root is addressed by FolderId without a server call.
				// Otherwise the connection's own message root is bound.
				if (!string.IsNullOrEmpty(exchangeMailbox))
				{
					parentId = new FolderId(WellKnownFolderName.MsgFolderRoot, exchangeMailbox);
				}
				else
				{
					folder = Folder.Bind(GetExchangeConnection(), WellKnownFolderName.MsgFolderRoot);
					parentId = folder.Id;
				}
				// A path whose lowercase text contains the contacts, calendar or tasks value binds
				// that well-known folder and ignores its segments. These tests run in that order,
				// so a path matching two of them goes to contacts.
				if (folderPath.ToLower().Contains(StringTable.GetText172()))
				{
					if (!string.IsNullOrEmpty(exchangeMailbox))
					{
						parentId = new FolderId(WellKnownFolderName.Contacts, exchangeMailbox);
						folder = Folder.Bind(GetExchangeConnection(), parentId);
						return folder;
					}
					folder = Folder.Bind(GetExchangeConnection(), WellKnownFolderName.Contacts);
					return folder;
				}
				else
				{
					if (folderPath.ToLower().Contains(StringTable.GetText173()))
					{
						if (!string.IsNullOrEmpty(exchangeMailbox))
						{
							parentId = new FolderId(WellKnownFolderName.Calendar, exchangeMailbox);
							folder = Folder.Bind(GetExchangeConnection(), parentId);
							return folder;
						}
						folder = Folder.Bind(GetExchangeConnection(), WellKnownFolderName.Calendar);
						return folder;
					}
					else
					{
						if (folderPath.ToLower().Contains(StringTable.GetText177()))
						{
							if (!string.IsNullOrEmpty(exchangeMailbox))
							{
								parentId = new FolderId(WellKnownFolderName.Tasks, exchangeMailbox);
								folder = Folder.Bind(GetExchangeConnection(), parentId);
								return folder;
							}
							folder = Folder.Bind(GetExchangeConnection(), WellKnownFolderName.Tasks);
							return folder;
						}
						else
						{
							// Other paths are walked one segment at a time. Each level lists the
							// children of parentId, descends into a matching child or creates a
							// missing one, and continues from there.
							for (int i = 0; i < pathParts.Length; i++)
							{
								string part = pathParts[i];
								if (!string.IsNullOrEmpty(part) && GetExchangeConnection() != null)
								{
									try
									{
										// A FolderView of int.MaxValue asks for every child in one
										// page.
										FindFoldersResults results = GetExchangeConnection().FindFolders(parentId, new FolderView(int.MaxValue));
										bool found = false;
										foreach (Folder child in results)
										{
											if (isContacts)
											{
												if (child.FolderClass == StringTable.GetText153())
												{
													contactsFolder = child;
												}
											}
											else if (isCalendar && child.FolderClass == StringTable.GetText156())
											{
												calendarFolder = child;
											}
											// DisplayName is compared case-sensitively and the
											// loop does not stop at a match, so if several
											// children share the name, the last one returned wins.
											if (child.DisplayName == part)
											{
												found = true;
												folder = child;
												parentId = child.Id;
											}
										}
										// For example, a path splitting into A and B, where A
										// exists and B does not, descends into A, creates B under
										// it with folderClass, and returns B.
										if (!found)
										{
											if (folderClass == StringTable.GetText2())
											{
												if (part == StringTable.GetText141())
												{
													folderClass = StringTable.GetText180();
												}
												else if (part == StringTable.GetText152())
												{
													folderClass = StringTable.GetText153();
												}
												else if (part == StringTable.GetText155())
												{
													folderClass = StringTable.GetText156();
												}
												else if (part == StringTable.GetText161())
												{
													folderClass = StringTable.GetText1090();
												}
												else if (part == StringTable.GetText158())
												{
													folderClass = StringTable.GetText159();
												}
												else if (part == StringTable.GetText1092())
												{
													folderClass = StringTable.GetText167();
												}
												else
												{
													folderClass = StringTable.GetText180();
												}
											}
											Folder newFolder = new Folder(GetExchangeConnection())
											{
												DisplayName = part,
												FolderClass = folderClass
											};
											newFolder.Save(parentId);
											folder = newFolder;
											parentId = newFolder.Id;
										}
									}
									catch (Exception ex)
									{
										// Any EWS error during the walk returns null, and the
										// caller then skips the folder.
										Console.WriteLine(ex.Message);
										return null;
									}
								}
							}
							// The result is the folder for the last segment. It is null if any
							// segment could not be found or made, and callers then skip the folder.
							return folder;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		private Folder GetTargetFolder(string folderPath, string folderClass)
		{
			try
			{
				// On an exception escaping the lookup, the fallback is the connection's own Inbox,
				// not the mapped target mailbox.
				return FindOrCreateFolder(folderPath, folderClass);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return Folder.Bind(GetExchangeConnection(), WellKnownFolderName.Inbox);
			}
		}

		/// <summary>
		/// The pickers' times of day are ignored: the range runs from the start of the From day
		/// to the end of the To day.
		/// </summary>
		private bool IsInRange(DateTime value, DateTime from, DateTime to)
		{
			// For example, From day D at 14:00 and To day D+2 at 09:00 accept values from D 00:00
			// up to but not including D+3 00:00.
			return from.Date <= value && value < to.Date.AddDays(1);
		}

		private void SaveContactByClass(string itemClass, MapiContact contact)
		{
			try
			{
				if (targetFolder != null)
				{
					try
					{
						// Only the two exact contact classes are saved. Any other class is dropped
						// without notice.
						if (itemClass == StringTable.GetText153() || itemClass == StringTable.GetText154())
						{
							SaveContact(targetFolder.Id, contact);
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch
			{
			}
		}

		private List<ArchiveFileInfo> GetArchiveFiles(string subject)
		{
			List<ArchiveFileInfo> files = new List<ArchiveFileInfo>();
			// Keeps entries whose subject matches exactly and whose lowercased recipient contains
			// the table value, in list order. A null recipient throws out of the method.
			foreach (ArchiveEntryInfo entry in GetArchiveEntries())
			{
				if (subject == entry.Subject && entry.Recipient.ToLower().Contains(StringTable.GetText1093()))
				{
					files.Add(entry.Source);
				}
			}
			return files;
		}

		private void ShowFolderStart(string folderName, int count)
		{
			if (progressBar.InvokeRequired)
			{
				// Invoke blocks the worker until the UI has updated, so the label and bar are
				// reset before the folder's first item.
				progressBar.Invoke(new MethodInvoker(delegate
				{
					folderTreeView.SelectedNode = currentFolderNode;
					// Maximum is count + 1, so the bar stays valid for an empty folder (Maximum 1)
					// and for savedCount reaching count.
					progressBar.Maximum = count + 1;
					statusLabel.Text = StringTable.GetText186() + folderName + StringTable.GetText187();
					progressBar.Value = 0;
				}));
				return;
			}
			folderTreeView.SelectedNode = currentFolderNode;
			statusLabel.Text = StringTable.GetText186() + folderName + StringTable.GetText187();
			progressBar.Maximum = count + 1;
			progressBar.Value = 0;
		}

		private void ShowMessageProgress(int saved, int total, string subject)
		{
			if (progressBar.InvokeRequired)
			{
				progressBar.Invoke(new MethodInvoker(delegate
				{
					progressBar.Value = saved;
					if (subject != null)
					{
						// For example, saved 3 of total 10 shows the prefix, 3, the separator, 10
						// and the subject.
						statusLabel.Text = StringTable.GetText188() + saved.ToString() + StringTable.GetText184() + total.ToString() + StringTable.GetText189() + subject + StringTable.GetText187();
					}
				}));
				return;
			}
			if (subject != null)
			{
				statusLabel.Text = StringTable.GetText188() + saved.ToString() + StringTable.GetText184() + total.ToString() + StringTable.GetText189() + subject + StringTable.GetText187();
			}
		}

		private List<MailboxFolder> GetCheckedFolders(Mailbox mailbox)
		{
			List<MailboxFolder> result = new List<MailboxFolder>();
			// A null FolderList leaves the previous mailbox's list in place. The mailbox_id test
			// below keeps only this mailbox's folders.
			if (mailbox.FolderList != null)
			{
				SetMailboxFolders(mailbox.FolderList);
			}
			try
			{
				if (progressBar.InvokeRequired)
				{
					// Reading TreeNode.Checked and FullPath happens on the UI thread, so the
					// worker marshals the whole scan.
					progressBar.Invoke(new MethodInvoker(delegate
					{
						if (GetMailboxFolders() != null)
						{
							foreach (MailboxFolder mailboxFolder in GetMailboxFolders())
							{
								if (mailboxFolder.mailbox_id == mailbox.mailbox_id)
								{
									if (mailboxFolder.folder_node != null)
									{
										if (mailboxFolder.folder_node.Checked)
										{
											// A folder without a path gets one built from its
											// node's FullPath: the root prefix is removed and one
											// table value is replaced by another. The result is
											// stored on the folder, so later calls reuse it.
											if (string.IsNullOrEmpty(mailboxFolder.folderPath))
											{
												string text;
												text = mailboxFolder.folder_node.FullPath;
												text = text.Replace(GetMailboxRootPrefix(), StringTable.GetText2());
												text = text.Replace(StringTable.GetText190(), StringTable.GetText185());
												mailboxFolder.folderPath = text;
											}
											result.Add(mailboxFolder);
										}
									}
								}
							}
						}
					}));
				}
				else
				{
					// Same scan as above, used when already on the UI thread. An exception in
					// either scan returns the folders collected so far.
					if (GetMailboxFolders() != null)
					{
						foreach (MailboxFolder mailboxFolder in GetMailboxFolders())
						{
							if (mailboxFolder.mailbox_id == mailbox.mailbox_id)
							{
								if (mailboxFolder.folder_node != null)
								{
									if (mailboxFolder.folder_node.Checked)
									{
										if (string.IsNullOrEmpty(mailboxFolder.folderPath))
										{
											string text = mailboxFolder.folder_node.FullPath;
											text = text.Replace(GetMailboxRootPrefix(), StringTable.GetText2());
											text = text.Replace(StringTable.GetText190(), StringTable.GetText185());
											mailboxFolder.folderPath = text;
										}
										result.Add(mailboxFolder);
									}
								}
							}
						}
					}
				}
			}
			catch
			{
			}
			return result;
		}

		private string CombineFolderPath(string rootPath, string relativePath)
		{
			if (!string.IsNullOrEmpty(relativePath))
			{
				// Empty segments from leading or doubled backslashes are skipped. For example,
				// root 'box1' with '\Inbox\\Sub' gives 'box1\Inbox\Sub'.
				foreach (string folder in relativePath.Split(new char[]
				{
					'\\'
				}))
				{
					if (!string.IsNullOrEmpty(folder))
					{
						rootPath = Path.Combine(rootPath, folder);
					}
				}
			}
			return rootPath;
		}

		private void OnExportWork(object sender, DoWorkEventArgs e)
		{
			// The exporter gets no progress bar but reports paths through statusLabel.
			GetExporter().SetProgress(null);
			GetExporter().SetPathLabel(statusLabel);
			if (GetMailboxes() != null)
			{
				foreach (Mailbox mailbox in GetMailboxes())
				{
					// Each mailbox is marked as in progress before the stop check, so mailboxes
					// reached after a stop still get a final status below.
					if (startButton.InvokeRequired)
					{
						startButton.Invoke(new MethodInvoker(delegate
						{
							startButton.Enabled = false;
							mailbox.Status = StringTable.GetText191();
						}));
					}
					else
					{
						startButton.Enabled = false;
						mailbox.Status = StringTable.GetText191();
					}
					if (!stopRequested)
					{
						SetCurrentMailboxName(mailbox.mailbox_name);
						// Checked folders are gathered first, then each one is re-checked by
						// FullPath through folderNodes before export.
						currentMailboxFolders = GetCheckedFolders(mailbox);
						SetDestinationRootPath(mailbox.mailbox_name);
						// Read by FindOrCreateFolder for every folder of this mailbox, so it must
						// be set before the folder loop.
						exchangeMailbox = mailbox.Exchange_Mailbox;
						// Folders are exported only when xFolderList is non-null, even though the
						// checked list comes from FolderList.
						if (mailbox.xFolderList != null)
						{
							foreach (MailboxFolder folder in currentMailboxFolders)
							{
								if (folder.folder_node != null)
								{
									if (IsNodeChecked(folder.folder_node.FullPath))
									{
										if (stopRequested)
										{
											break;
										}
										currentFolderNode = folder.folder_node;
										try
										{
											// For example, folderPath 'box1\Inbox' with mailbox
											// 'box1' becomes '\Inbox'. It does not start with
											// 'box1', so targetPath becomes 'box1\Inbox'. A null
											// folderPath throws at StartsWith, and the folder's
											// catch skips it.
											string relativePath = folder.folderPath;
											if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(GetDestinationRootPath()))
											{
												relativePath = relativePath.Split(new string[]
												{
													GetDestinationRootPath()
												}, 2, StringSplitOptions.None)[1];
											}
											int messageCount = 0;
											string targetPath = relativePath;
											if (!relativePath.StartsWith(GetDestinationRootPath(), StringComparison.Ordinal))
											{
												targetPath = CombineFolderPath(GetDestinationRootPath(), relativePath);
											}
											if (statusLabel.InvokeRequired)
											{
												statusLabel.Invoke(new MethodInvoker(delegate
												{
													folderTreeView.SelectedNode = folder.folder_node;
													folderTreeView.Refresh();
													folderLabel.Text = StringTable.GetText192() + targetPath;
													statusLabel.Text = StringTable.GetText193();
												}));
											}
											else
											{
												folderTreeView.SelectedNode = folder.folder_node;
												folderTreeView.Refresh();
												folderLabel.Text = StringTable.GetText192() + targetPath;
												statusLabel.Text = StringTable.GetText193();
											}
											// If headers is null, Count throws, the catch leaves
											// messageCount at 0, and the folder is skipped below.
											List<MailBoxMessageHeader> headers = GetExporter().GetMessageHeaders(folder, mailbox);
											try
											{
												messageCount = headers.Count;
											}
											catch
											{
											}
											ShowFolderStart(relativePath, messageCount);
											if (headers != null && !string.IsNullOrEmpty(targetPath) && !stopRequested)
											{
												try
												{
													// Empty source folders are never created on the
													// Exchange side. targetFolder is only replaced when
													// a folder has items.
													if (messageCount > 0)
													{
														targetFolder = GetTargetFolder(targetPath, folder.folder_class);
														if (targetFolder != null)
														{
															int savedCount = 0;
															// savedCount counts save attempts. The Save methods
															// swallow or show their own errors, so a failed save
															// still advances progress.
															foreach (MailBoxMessageHeader header in headers)
															{
																// When GetOutputFolderPath equals this table value,
																// at most 30 items are saved per folder: the check
																// runs before each item and breaks once savedCount
																// reaches 30. A stop request ends the folder loop at
																// the same point.
																if ((GetOutputFolderPath() == StringTable.GetText194() && savedCount > 29) || stopRequested)
																{
																	break;
																}
																try
																{
																	try
																	{
																		MapiMessage mapiMessage = null;
																		// GetServerVersion picks how the header is filled
																		// before conversion. Each branch calls a different
																		// loader, and the type checks below rely on
																		// message_type having been set by it.
																		if (GetExporter().GetServerVersion() == StringTable.GetText195() || GetExporter().GetServerVersion() == StringTable.GetText196())
																		{
																			GetExporter().BuildMessageInfo(header);
																		}
																		else if (GetExporter().GetServerVersion() == StringTable.GetText197())
																		{
																			GetExporter().PopulateMessage(header, folder, mailbox);
																		}
																		else
																		{
																			GetExporter().BuildMessageInfo(header, folder);
																		}
																		// Lowercase substring tests on message_type pick the
																		// conversion, with contact tested first. A null
																		// message_type throws, and the item is skipped with
																		// no progress update.
																		if (header.message_type.ToLower().Contains(StringTable.GetText172()))
																		{
																			MapiContact mapiContact = GetExporter().ConvertContact(header);
																			if (mapiContact != null && targetFolder != null)
																			{
																				SaveContact(targetFolder.Id, mapiContact);
																				savedCount++;
																			}
																		}
																		else if (header.message_type.ToLower().Contains(StringTable.GetText198()))
																		{
																			MapiCalendar mapiCalendar = GetExporter().ToMapiCalendar(header);
																			if (mapiCalendar != null && targetFolder != null)
																			{
																				SaveAppointment(targetFolder.Id, mapiCalendar);
																				savedCount++;
																			}
																		}
																		else if (header.message_type.ToLower().Contains(StringTable.GetText199()))
																		{
																			MapiTask mapiTask = GetExporter().ToMapiTask(header);
																			if (mapiTask != null)
																			{
																				try
																				{
																					if (targetFolder != null)
																					{
																						SaveTask(targetFolder.Id, mapiTask);
																						savedCount++;
																					}
																				}
																				catch
																				{
																				}
																			}
																		}
																		else
																		{
																			mapiMessage = GetExporter().ConvertMessage(header);
																			bool skip = false;
																			// The date filter applies only to this message
																			// branch. Contacts, appointments and tasks are saved
																			// whatever their dates.
																			if (dateFilterCheckBox.Checked)
																			{
																				// With the filter on, a null result from
																				// ConvertMessage throws here and the item is
																				// skipped. With the filter off, the null test below
																				// skips it instead.
																				if (IsInRange(mapiMessage.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))
																				{
																					skip = false;
																				}
																				else
																				{
																					skip = true;
																				}
																			}
																			if (!skip && mapiMessage != null && targetFolder != null)
																			{
																				SaveMessage(targetFolder.Id, mapiMessage);
																				savedCount++;
																			}
																		}

																		// Progress is reported only for items with a
																		// subject, so the bar can lag behind the items
																		// processed.
																		if (header != null && header.message_subject != null)
																		{
																			ShowMessageProgress(savedCount, messageCount, header.message_subject);
																		}
																	}
																	catch
																	{
																	}
																}
																catch
																{
																}
															}
														}
													}
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
								}
							}
						}
					}
					// Each mailbox ends with either the stopped or the finished table value, and
					// its row is redrawn.
					if (startButton.InvokeRequired)
					{
						startButton.Invoke(new MethodInvoker(delegate
						{
							if (stopRequested)
							{
								mailbox.Status = StringTable.GetText53();
							}
							else
							{
								mailbox.Status = StringTable.GetText171();
							}
							mailboxListView.RefreshObject(mailbox);
						}));
					}
					else
					{
						if (stopRequested)
						{
							mailbox.Status = StringTable.GetText53();
						}
						else
						{
							mailbox.Status = StringTable.GetText171();
						}
						mailboxListView.RefreshObject(mailbox);
					}
				}
				// After the last mailbox, the start button, bar, labels and cancel text are
				// restored. The branch below repeats ResetControls for the UI-thread case.
				if (startButton.InvokeRequired)
				{
					startButton.Invoke(new MethodInvoker(ResetControls));
				}
				else
				{
					folderLabel.Text = StringTable.GetText2();
					startButton.Enabled = true;
					progressBar.Value = 0;
					cancelButton.Text = StringTable.GetText37();
					statusLabel.Text = StringTable.GetText201();
				}
			}
			// The tree is re-enabled even when the mailbox list was null. In that case the start
			// button was never disabled.
			if (progressBar.InvokeRequired)
			{
				progressBar.Invoke(new MethodInvoker(EnableFolderTree));
			}
			else
			{
				folderTreeView.Enabled = true;
				folderTreeView.Refresh();
			}
			// A stop request closes the form once the loops have unwound.
			if (stopRequested)
			{
				if (progressBar.InvokeRequired)
				{
					progressBar.Invoke(new MethodInvoker(CloseForm));
					return;
				}
				Close();
			}
		}

		private void OnTreeAfterCheck(object sender, TreeViewEventArgs e)
		{
			// Only descendants follow a change. A parent's check mark is not updated when its
			// children change.
			if (e.Node.Checked)
			{
				SetChildrenChecked(e.Node, true);
				return;
			}
			SetChildrenChecked(e.Node, false);
		}

		public void UpdateMailboxTarget(string mailboxName, string exchangeMailboxName)
		{
			// Every mailbox with this exact name is updated, since the loop does not stop at the
			// first match.
			if (GetMailboxes().Count > 0)
			{
				foreach (Mailbox mailbox in GetMailboxes())
				{
					if (mailbox.mailbox_name == mailboxName)
					{
						mailbox.Exchange_Mailbox = exchangeMailboxName;
						mailboxListView.RefreshObject(mailbox);
					}
				}
			}
		}

		public void OpenMappingForm()
		{
			if (mailboxListView.Items.Count > 0)
			{
				// With no selection, the first row is selected so Enter or a click always has a
				// row to map.
				if (mailboxListView.SelectedItem == null)
				{
					mailboxListView.Items[0].Selected = true;
					mailboxListView.Select();
				}
				if (mailboxListView.SelectedItem != null)
				{
					string mailboxName = mailboxListView.SelectedItem.Text;
					// SubItems[1] is the Exchange target column, the second column added in
					// InitializeComponent.
					string exchangeMailboxName = mailboxListView.SelectedItem.SubItems[1].Text;
					// A picker opens only when there are candidate names and no picker is already
					// open.
					if (mailboxName != StringTable.GetText2() && GetSelectedMailboxNames().Count > 0 && folderPicker == null)
					{
						folderPicker = new FolderPickerForm();
						folderPicker.Owner = this;
						folderPicker.MailboxAddress = mailboxName;
						folderPicker.SelectedFolder = exchangeMailboxName;
						folderPicker.FolderNames = GetSelectedMailboxNames();
						folderPicker.ExchangeService = GetExchangeConnection();
						folderPicker.EwsClient = null;
						folderPicker.StartPosition = FormStartPosition.CenterParent;
						folderPicker.FormClosed += new FormClosedEventHandler(OnFolderPickerClosed);
						// FormClosed fires inside ShowDialog, so OnFolderPickerClosed reads the
						// picker before the using block disposes it. The local picker variable
						// keeps the reference even after the handler sets folderPicker to null.
						using (FolderPickerForm picker = folderPicker)
						{
							picker.ShowDialog();
						}
					}
				}
			}
		}

		private void OnCancelClick(object sender, EventArgs e)
		{
			// The button stops an export while its text is the value set by OnStartClick. Stopping
			// only sets the flag, and the worker finishes its current item first. Otherwise the
			// button closes the form.
			if (cancelButton.Text == StringTable.GetText53())
			{
				stopRequested = true;
				return;
			}
			Close();
		}

		private void OnListKeyPress(object sender, KeyPressEventArgs e)
		{
			// Convert.ToChar(Keys.Return) is character 13, so pressing Enter on the list opens the
			// mapping picker.
			if (e.KeyChar == Convert.ToChar(Keys.Return))
			{
				OpenMappingForm();
			}
		}

		private void OnListClick(object sender, EventArgs e)
		{
			OpenMappingForm();
		}

		private void OnFromLabelClick(object sender, EventArgs e)
		{
		}

		private void OnStatusLabelClick(object sender, EventArgs e)
		{
		}

		private void OnLoadingLabelClick(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the image list created with it, so disposing it frees those images.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires Start, Cancel, tree AfterCheck, list click
		/// and key press, and the form's Load. The eleven blank 16x16 bitmaps are appended after
		/// the resource image stream, so indices 0 to 10 used by GetFolderImageIndex always exist.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxExportForm));
			startButton = new System.Windows.Forms.Button();
			folderTreeView = new System.Windows.Forms.TreeView();
			folderImageList = new System.Windows.Forms.ImageList(components);
			progressGroupBox = new System.Windows.Forms.GroupBox();
			folderLabel = new System.Windows.Forms.Label();
			loadingPanel = new System.Windows.Forms.Panel();
			loadingCircle = new MRG.Controls.UI.LoadingCircle();
			loadingLabel = new System.Windows.Forms.Label();
			cancelButton = new System.Windows.Forms.Button();
			statusLabel = new System.Windows.Forms.Label();
			mailboxListView = new BrightIdeasSoftware.FastObjectListView();
			mailboxColumn = new BrightIdeasSoftware.OLVColumn();
			exchangeMailboxColumn = new BrightIdeasSoftware.OLVColumn();
			statusColumn = new BrightIdeasSoftware.OLVColumn();
			headerPictureBox = new System.Windows.Forms.PictureBox();
			dateFilterGroupBox = new System.Windows.Forms.GroupBox();
			dateFilterCheckBox = new System.Windows.Forms.CheckBox();
			toLabel = new System.Windows.Forms.Label();
			fromLabel = new System.Windows.Forms.Label();
			toDatePicker = new System.Windows.Forms.DateTimePicker();
			fromDatePicker = new System.Windows.Forms.DateTimePicker();
			mailboxGroupBox = new System.Windows.Forms.GroupBox();
			progressBar = new System.Windows.Forms.ProgressBar();
			progressGroupBox.SuspendLayout();
			loadingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)mailboxListView).BeginInit();
			((System.ComponentModel.ISupportInitialize)headerPictureBox).BeginInit();
			dateFilterGroupBox.SuspendLayout();
			mailboxGroupBox.SuspendLayout();
			SuspendLayout();
			startButton.BackColor = System.Drawing.Color.DeepSkyBlue;
			startButton.FlatAppearance.BorderSize = 0;
			startButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			startButton.ForeColor = System.Drawing.Color.White;
			startButton.Location = new System.Drawing.Point(5, 94);
			startButton.Name = StringTable.GetText1094();
			startButton.Size = new System.Drawing.Size(110, 37);
			startButton.TabIndex = 0;
			startButton.Text = StringTable.GetText1095();
			startButton.UseVisualStyleBackColor = false;
			startButton.Click += new System.EventHandler(OnStartClick);
			folderTreeView.CheckBoxes = true;
			folderTreeView.FullRowSelect = true;
			folderTreeView.HideSelection = false;
			folderTreeView.ImageIndex = 10;
			folderTreeView.ImageList = folderImageList;
			folderTreeView.Location = new System.Drawing.Point(6, 49);
			folderTreeView.Name = StringTable.GetText227();
			folderTreeView.SelectedImageIndex = 10;
			folderTreeView.Size = new System.Drawing.Size(229, 541);
			folderTreeView.TabIndex = 21;
			folderTreeView.AfterCheck += new TreeViewEventHandler(OnTreeAfterCheck);
			folderImageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.GetText228());
			for (int i = 0; i < 11; i++) folderImageList.Images.Add(new System.Drawing.Bitmap(16, 16));
			folderImageList.TransparentColor = System.Drawing.Color.Transparent;
			folderImageList.Images.SetKeyName(0, StringTable.GetText229());
			folderImageList.Images.SetKeyName(1, StringTable.GetText230());
			folderImageList.Images.SetKeyName(2, StringTable.GetText231());
			folderImageList.Images.SetKeyName(3, StringTable.GetText232());
			folderImageList.Images.SetKeyName(4, StringTable.GetText233());
			folderImageList.Images.SetKeyName(5, StringTable.GetText234());
			folderImageList.Images.SetKeyName(6, StringTable.GetText235());
			folderImageList.Images.SetKeyName(7, StringTable.GetText236());
			folderImageList.Images.SetKeyName(8, StringTable.GetText237());
			folderImageList.Images.SetKeyName(9, StringTable.GetText238());
			folderImageList.Images.SetKeyName(10, StringTable.GetText239());
			progressGroupBox.Controls.Add(progressBar);
			progressGroupBox.Controls.Add(folderLabel);
			progressGroupBox.Controls.Add(loadingPanel);
			progressGroupBox.Controls.Add(cancelButton);
			progressGroupBox.Controls.Add(statusLabel);
			progressGroupBox.Controls.Add(startButton);
			progressGroupBox.Location = new System.Drawing.Point(241, 449);
			progressGroupBox.Name = StringTable.GetText240();
			progressGroupBox.Size = new System.Drawing.Size(488, 148);
			progressGroupBox.TabIndex = 5;
			progressGroupBox.TabStop = false;
			progressGroupBox.Text = StringTable.GetText241();
			folderLabel.AutoSize = true;
			folderLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			folderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			folderLabel.Location = new System.Drawing.Point(9, 32);
			folderLabel.Name = StringTable.GetText242();
			folderLabel.Size = new System.Drawing.Size(43, 13);
			folderLabel.TabIndex = 25;
			folderLabel.Text = StringTable.GetText243();
			loadingPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			loadingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			loadingPanel.Controls.Add(loadingCircle);
			loadingPanel.Controls.Add(loadingLabel);
			loadingPanel.Location = new System.Drawing.Point(228, 94);
			loadingPanel.Name = StringTable.GetText244();
			loadingPanel.Size = new System.Drawing.Size(250, 37);
			loadingPanel.TabIndex = 23;
			loadingPanel.Visible = false;
			loadingCircle.Active = false;
			loadingCircle.BackColor = System.Drawing.Color.Transparent;
			loadingCircle.Color = System.Drawing.Color.DarkGray;
			loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
			loadingCircle.InnerCircleRadius = 5;
			loadingCircle.Location = new System.Drawing.Point(0, 5);
			loadingCircle.Name = StringTable.GetText245();
			loadingCircle.NumberSpoke = 12;
			loadingCircle.OuterCircleRadius = 11;
			loadingCircle.RotationSpeed = 80;
			loadingCircle.Size = new System.Drawing.Size(37, 24);
			loadingCircle.SpokeThickness = 2;
			loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
			loadingCircle.TabIndex = 15;
			loadingCircle.Text = StringTable.GetText245();
			loadingLabel.AutoSize = true;
			loadingLabel.Location = new System.Drawing.Point(48, 11);
			loadingLabel.Name = StringTable.GetText246();
			loadingLabel.Size = new System.Drawing.Size(157, 13);
			loadingLabel.TabIndex = 0;
			loadingLabel.Text = StringTable.GetText247();
			loadingLabel.Click += new System.EventHandler(OnLoadingLabelClick);
			cancelButton.BackColor = System.Drawing.SystemColors.GrayText;
			cancelButton.FlatAppearance.BorderSize = 0;
			cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cancelButton.ForeColor = System.Drawing.Color.White;
			cancelButton.Location = new System.Drawing.Point(121, 94);
			cancelButton.Name = StringTable.GetText13();
			cancelButton.Size = new System.Drawing.Size(101, 37);
			cancelButton.TabIndex = 2;
			cancelButton.Text = StringTable.GetText37();
			cancelButton.UseVisualStyleBackColor = false;
			cancelButton.Click += new System.EventHandler(OnCancelClick);
			statusLabel.AutoSize = true;
			statusLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 11f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			statusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			statusLabel.Location = new System.Drawing.Point(9, 58);
			statusLabel.Name = StringTable.GetText248();
			statusLabel.Size = new System.Drawing.Size(52, 13);
			statusLabel.TabIndex = 1;
			statusLabel.Text = StringTable.GetText116();
			statusLabel.Click += new System.EventHandler(OnStatusLabelClick);
			mailboxListView.AllColumns.Add(mailboxColumn);
			mailboxListView.AllColumns.Add(exchangeMailboxColumn);
			mailboxListView.AllColumns.Add(statusColumn);
			mailboxListView.AllowColumnReorder = true;
			mailboxListView.AllowDrop = true;
			mailboxListView.CellEditUseWholeCell = false;
			mailboxListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				mailboxColumn,
				exchangeMailboxColumn,
				statusColumn
			});
			mailboxListView.Cursor = System.Windows.Forms.Cursors.Default;
			mailboxListView.FullRowSelect = true;
			mailboxListView.GridLines = true;
			mailboxListView.HeaderUsesThemes = true;
			mailboxListView.HeaderWordWrap = true;
			mailboxListView.HideSelection = false;
			mailboxListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
			mailboxListView.HighlightForegroundColor = System.Drawing.Color.Empty;
			mailboxListView.IncludeColumnHeadersInCopy = true;
			mailboxListView.Location = new System.Drawing.Point(6, 32);
			mailboxListView.Name = StringTable.GetText249();
			mailboxListView.RowHeight = 20;
			mailboxListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
			mailboxListView.ShowGroups = false;
			mailboxListView.ShowImagesOnSubItems = true;
			mailboxListView.Size = new System.Drawing.Size(475, 195);
			mailboxListView.TabIndex = 22;
			mailboxListView.UseCompatibleStateImageBehavior = false;
			mailboxListView.UseSubItemCheckBoxes = true;
			mailboxListView.View = System.Windows.Forms.View.Details;
			mailboxListView.VirtualMode = true;
			mailboxListView.Click += new System.EventHandler(OnListClick);
			mailboxListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnListKeyPress);
			mailboxColumn.AspectName = StringTable.GetText250();
			mailboxColumn.Text = StringTable.GetText732();
			mailboxColumn.Width = 215;
			exchangeMailboxColumn.AspectName = StringTable.GetText252();
			exchangeMailboxColumn.Text = StringTable.GetText1096();
			exchangeMailboxColumn.Width = 189;
			statusColumn.AspectName = StringTable.GetText254();
			statusColumn.Text = StringTable.GetText254();
			statusColumn.Width = 64;
			headerPictureBox.Image = (System.Drawing.Image)resources.GetObject(StringTable.GetText113());
			headerPictureBox.Location = new System.Drawing.Point(2, 0);
			headerPictureBox.Name = StringTable.GetText35();
			headerPictureBox.Size = new System.Drawing.Size(723, 43);
			headerPictureBox.TabIndex = 6;
			headerPictureBox.TabStop = false;
			dateFilterGroupBox.Controls.Add(dateFilterCheckBox);
			dateFilterGroupBox.Controls.Add(toLabel);
			dateFilterGroupBox.Controls.Add(fromLabel);
			dateFilterGroupBox.Controls.Add(toDatePicker);
			dateFilterGroupBox.Controls.Add(fromDatePicker);
			dateFilterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			dateFilterGroupBox.Location = new System.Drawing.Point(241, 318);
			dateFilterGroupBox.Name = StringTable.GetText1097();
			dateFilterGroupBox.Size = new System.Drawing.Size(488, 120);
			dateFilterGroupBox.TabIndex = 31;
			dateFilterGroupBox.TabStop = false;
			dateFilterCheckBox.AutoSize = true;
			dateFilterCheckBox.Location = new System.Drawing.Point(7, 0);
			dateFilterCheckBox.Name = StringTable.GetText48();
			dateFilterCheckBox.Size = new System.Drawing.Size(108, 17);
			dateFilterCheckBox.TabIndex = 4;
			dateFilterCheckBox.Text = StringTable.GetText220();
			dateFilterCheckBox.UseVisualStyleBackColor = true;
			toLabel.AutoSize = true;
			toLabel.Location = new System.Drawing.Point(22, 78);
			toLabel.Name = StringTable.GetText119();
			toLabel.Size = new System.Drawing.Size(52, 13);
			toLabel.TabIndex = 3;
			toLabel.Text = StringTable.GetText221();
			fromLabel.AutoSize = true;
			fromLabel.Location = new System.Drawing.Point(22, 43);
			fromLabel.Name = StringTable.GetText33();
			fromLabel.Size = new System.Drawing.Size(55, 13);
			fromLabel.TabIndex = 2;
			fromLabel.Text = StringTable.GetText222();
			fromLabel.Click += new System.EventHandler(OnFromLabelClick);
			toDatePicker.Location = new System.Drawing.Point(97, 72);
			toDatePicker.Name = StringTable.GetText223();
			toDatePicker.Size = new System.Drawing.Size(276, 20);
			toDatePicker.TabIndex = 1;
			fromDatePicker.Location = new System.Drawing.Point(97, 37);
			fromDatePicker.Name = StringTable.GetText224();
			fromDatePicker.Size = new System.Drawing.Size(276, 20);
			fromDatePicker.TabIndex = 0;
			mailboxGroupBox.Controls.Add(mailboxListView);
			mailboxGroupBox.Location = new System.Drawing.Point(239, 63);
			mailboxGroupBox.Name = StringTable.GetText1098();
			mailboxGroupBox.Size = new System.Drawing.Size(491, 239);
			mailboxGroupBox.TabIndex = 32;
			mailboxGroupBox.TabStop = false;
			mailboxGroupBox.Text = StringTable.GetText1099();
			progressBar.Location = new System.Drawing.Point(6, 79);
			progressBar.Name = StringTable.GetText117();
			progressBar.Size = new System.Drawing.Size(472, 8);
			progressBar.TabIndex = 26;
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			ClientSize = new System.Drawing.Size(738, 612);
			Controls.Add(mailboxGroupBox);
			Controls.Add(dateFilterGroupBox);
			Controls.Add(folderTreeView);
			Controls.Add(headerPictureBox);
			Controls.Add(progressGroupBox);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = (System.Drawing.Icon)resources.GetObject(StringTable.GetText23());
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.GetText1100();
			Text = StringTable.GetText1101();
			Load += new System.EventHandler(OnFormLoad);
			progressGroupBox.ResumeLayout(false);
			progressGroupBox.PerformLayout();
			loadingPanel.ResumeLayout(false);
			loadingPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)mailboxListView).EndInit();
			((System.ComponentModel.ISupportInitialize)headerPictureBox).EndInit();
			dateFilterGroupBox.ResumeLayout(false);
			dateFilterGroupBox.PerformLayout();
			mailboxGroupBox.ResumeLayout(false);
			ResumeLayout(false);
		}

		/// <summary>
		/// Marshalled from OnExportWork when the export ends. The cancel text goes back to the
		/// value that makes OnCancelClick close the form.
		/// </summary>
		private void ResetControls()
		{
			folderLabel.Text = StringTable.GetText2();
			startButton.Enabled = true;
			progressBar.Value = 0;
			cancelButton.Text = StringTable.GetText37();
			statusLabel.Text = StringTable.GetText201();
		}

		/// <summary>
		/// Run on the UI thread through Invoke from the worker so the tree can be used again.
		/// </summary>
		private void EnableFolderTree()
		{
			folderTreeView.Enabled = true;
			folderTreeView.Refresh();
		}

		/// <summary>
		/// Invoke target used by the worker to close the form after a stop.
		/// </summary>
		private void CloseForm()
		{
			Close();
		}

		private void OnFolderPickerClosed(object sender, FormClosedEventArgs e)
		{
			// The chosen target is applied only when the picker reports confirmation. Clearing
			// folderPicker then lets OpenMappingForm open another picker.
			if (folderPicker != null && folderPicker.IsConfirmed)
			{
				string mailboxName = folderPicker.MailboxAddress;
				string exchangeMailboxName = folderPicker.SelectedFolder;
				UpdateMailboxTarget(mailboxName, exchangeMailboxName);
			}
			folderPicker = null;
			Enabled = true;
		}
	}
}
