/*
 * Copies mail from a set of mailboxes, read through an exporter object, into folders on an IMAP
 * server, and shows progress in a WinForms dialog. On load the form builds a checkbox tree from
 * each mailbox's folder list and records every node in treeNodes, linking each MailboxFolder to
 * its node. Start checks the connection fields, runs ConnectMailbox on a BackgroundWorker and
 * polls on the UI thread until isConnected or lastError changes. Convert then runs SyncMailboxes
 * on a second worker. For each checked folder it creates the matching server folder, converts each
 * message header and appends the result as an EML file written under exportPath. The workers share
 * imapSession, serverFolders, inboxFolderName, targetFolder and cancelRequested with the UI
 * thread, and they reach controls through Invoke.
 */
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using MRG.Controls.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using dramezo;

namespace App.Records
{
	public class MailboxSyncForm : Form
	{
		/// <summary>
		/// Tree supplied from outside through SetFolderTree; Load adds its nodes to treeNodes after
		/// those of folderTreeView, so it must be set before the form loads.
		/// </summary>
		private TreeView folderTree;

		private string activeMailbox;

		private string rootFolder;

		private string folderPrefix;

		/// <summary>
		/// Mailboxes shown in the list view and the tree; Load iterates this list without a null
		/// check, so it must be set before the form is shown.
		/// </summary>
		private List<Mailbox> mailboxes;

		/// <summary>
		/// Folder list of the mailbox being synced, replaced from FolderList in GetCheckedFolders;
		/// when FolderList is null the previous list stays, and the mailbox_id test filters it.
		/// </summary>
		private List<MailboxFolder> allFolders;

		/// <summary>
		/// Folders of the current mailbox whose tree node was checked when GetCheckedFolders ran.
		/// </summary>
		public List<MailboxFolder> CheckedFolders;

		/// <summary>
		/// Folder list of the mailbox PopulateTreeView is adding; taken from xFolderList, not
		/// FolderList.
		/// </summary>
		private List<MailboxFolder> selectedFolders;

		private EdbMailboxExporter exporter;

		private List<string> recentAccounts;

		/// <summary>
		/// Set by CancelButton_Click while a run is active and cleared by ConvertButton_Click; the
		/// sync worker reads it between mailboxes, folders and messages.
		/// </summary>
		private bool cancelRequested;

		/// <summary>
		/// Written by ConnectMailbox on its worker and polled by StartButton_Click;
		/// ConvertButton_Click refuses to start a sync while it is false.
		/// </summary>
		private bool isConnected;

		private List<ExportItem> filters;

		private ActivationState branding;

		private string exportFolder;

		/// <summary>
		/// Flat list of tree nodes that IsNodeChecked searches by FullPath; the first node with a
		/// matching path decides.
		/// </summary>
		private List<TreeNode> treeNodes;

		/// <summary>
		/// Scratch folder for EML files; each sync empties and recreates it, and AppendToServer
		/// deletes each file once the server accepts it.
		/// </summary>
		private string exportPath;

		/// <summary>
		/// IMAP client built by ConnectMailbox and used for every folder and append call.
		/// </summary>
		private ImapClient imapSession;

		private string exchangeMailbox;

		private string serverHost;

		private string targetMailbox;

		/// <summary>
		/// Folder list read at connect time; GetOrCreateServerFolder searches it for the fallback
		/// inbox.
		/// </summary>
		private ImapFolderInfoCollection serverFolders;

		/// <summary>
		/// Name of the fallback folder; it starts as the GetText141 entry and is replaced by the
		/// server folder whose lower-cased name equals the GetText208 entry.
		/// </summary>
		private string inboxFolderName;

		/// <summary>
		/// Folder currently receiving messages; UploadMessage does nothing while it is null.
		/// </summary>
		private ImapFolderInfo targetFolder;

		/// <summary>
		/// Node that ShowFolderProgress selects in the tree for the folder being synced.
		/// </summary>
		private TreeNode currentNode;

		private bool isSyncing;

		private string loginEmail;

		private string accountName;

		private BackgroundWorker connectWorker;

		/// <summary>
		/// Connection error text; StartButton_Click empties it before connecting and stops polling
		/// as soon as it is non-empty.
		/// </summary>
		private string lastError;

		private IContainer components;

		private GroupBox filterGroupBox;

		private Button convertButton;

		private TreeView folderTreeView;

		private GroupBox statusGroupBox;

		private Label statusLabel;

		private ProgressBar progressBar;

		private ImageList imageList1;

		private Button cancelButton;

		private Panel waitPanel;

		private LoadingCircle loadingCircle;

		private Label waitLabel;

		private PictureBox bannerPictureBox;

		private BrightIdeasSoftware.FastObjectListView mailboxListView;

		private BrightIdeasSoftware.OLVColumn mailboxColumn;

		private BrightIdeasSoftware.OLVColumn exchangeMailboxColumn;

		private BrightIdeasSoftware.OLVColumn statusColumn;

		private Label OutputLabel;

		private Label folderLabel;

		private Panel connectionPanel;

		private Label ExchangeServerLbl;

		private Label OL2019Lbl;

		private Label ExchUsernameLbl;

		private Label connectionStatusLabel;

		private Label portLabel;

		private TextBox portTextBox;

		private TextBox hostTextBox;

		private Label encryptionLabel;

		private ComboBox encryptionComboBox;

		private Label userNameLabel;

		private Label serverNameLabel;

		private Label passwordLabel;

		private TextBox passwordTextBox;

		private TextBox userNameTextBox;

		private Button startButton;

		private GroupBox ImapGroupBox;

		private CheckBox dateFilterCheckBox;

		private Label endDateLabel;

		private Label startDateLabel;

		private DateTimePicker endDatePicker;

		private DateTimePicker startDatePicker;

		private Label dateRangeLabel;

		public void SetFolderTree(TreeView value)
		{
			folderTree = value;
		}

		public TreeView GetFolderTree()
		{
			return folderTree;
		}

		public void SetActiveMailbox(string value)
		{
			activeMailbox = value;
		}

		public string GetActiveMailbox()
		{
			return activeMailbox;
		}

		public void SetRootFolder(string value)
		{
			rootFolder = value;
		}

		public string GetRootFolder()
		{
			return rootFolder;
		}

		public void SetFolderPrefix(string value)
		{
			folderPrefix = value;
		}

		public string GetFolderPrefix()
		{
			return folderPrefix;
		}

		public void SetMailboxes(List<Mailbox> value)
		{
			mailboxes = value;
		}

		public List<Mailbox> GetMailboxes()
		{
			return mailboxes;
		}

		public void SetAllFolders(List<MailboxFolder> value)
		{
			allFolders = value;
		}

		public List<MailboxFolder> GetAllFolders()
		{
			return allFolders;
		}

		public void SetSelectedFolders(List<MailboxFolder> value)
		{
			selectedFolders = value;
		}

		public List<MailboxFolder> GetSelectedFolders()
		{
			return selectedFolders;
		}

		public void SetExporter(EdbMailboxExporter value)
		{
			exporter = value;
		}

		public EdbMailboxExporter GetExporter()
		{
			return exporter;
		}

		public void SetRecentAccounts(List<string> value)
		{
			recentAccounts = value;
		}

		public List<string> GetRecentAccounts()
		{
			return recentAccounts;
		}

		public void SetIsConnected(bool value)
		{
			isConnected = value;
		}

		public bool GetIsConnected()
		{
			return isConnected;
		}

		public void SetFilters(List<ExportItem> value)
		{
			filters = value;
		}

		public List<ExportItem> GetFilters()
		{
			return filters;
		}

		public void SetBranding(ActivationState value)
		{
			branding = value;
		}

		public ActivationState GetBranding()
		{
			return branding;
		}

		public void SetExportFolder(string value)
		{
			exportFolder = value;
		}

		public string GetExportFolder()
		{
			return exportFolder;
		}

		public void SetExportPath(string value)
		{
			exportPath = value;
		}

		public string GetExportPath()
		{
			return exportPath;
		}

		public void SetImapSession(ImapClient value)
		{
			imapSession = value;
		}

		public ImapClient GetImapSession()
		{
			return imapSession;
		}

		public void SetExchangeMailbox(string value)
		{
			exchangeMailbox = value;
		}

		public string GetExchangeMailbox()
		{
			return exchangeMailbox;
		}

		public void SetServerHost(string value)
		{
			serverHost = value;
		}

		public string GetServerHost()
		{
			return serverHost;
		}

		public void SetLoginEmail(string value)
		{
			loginEmail = value;
		}

		public string GetLoginEmail()
		{
			return loginEmail;
		}

		public void SetAccountName(string value)
		{
			accountName = value;
		}

		public string GetAccountName()
		{
			return accountName;
		}

		/// <summary>
		/// Defaults are set before InitializeComponent, so inboxFolderName has a value even if the
		/// connect step finds no matching folder.
		/// </summary>
		public MailboxSyncForm()
		{
			treeNodes = new List<TreeNode>();
			targetMailbox = StringTable.GetText2();
			inboxFolderName = StringTable.GetText141();
			lastError = StringTable.GetText2();
			InitializeComponent();
		}

		/// <summary>
		/// Runs after the caller has supplied the mailboxes and the external tree: builds the
		/// folder tree, fills missing Exchange_Mailbox values and lists the mailboxes.
		/// </summary>
		private void MailboxSyncForm_Load(object sender, EventArgs e)
		{
			// Index 0 is the GetText202 entry, which ConnectMailbox maps to the same option as an
			// unknown choice.
			encryptionComboBox.SelectedIndex = 0;
			// The GetText142 entry is the item type for which PopulateTreeView applies no class
			// filter, so every folder appears.
			PopulateTreeView(StringTable.GetText142());
			folderTreeView.ExpandAll();
			try
			{
				foreach (Mailbox mailbox in GetMailboxes())
				{
					mailbox.Status = StringTable.GetText143();
					// Only empty Exchange_Mailbox values are filled, from exchangeMailbox;
					// StartButton_Click repeats this after a successful connect using the login
					// name.
					if (string.IsNullOrEmpty(mailbox.Exchange_Mailbox))
					{
						try
						{
							mailbox.Status = StringTable.GetText143();
							mailbox.Exchange_Mailbox = GetExchangeMailbox();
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
			mailboxListView.AddObjects(GetMailboxes());
			// GetFolderTree() must be non-null here or Load throws; its nodes are appended after
			// those already added by PopulateTreeView.
			foreach (TreeNode node in GetFolderTree().Nodes)
			{
				treeNodes.Add(node);
				CollectNodes(treeNodes, node);
			}
		}

		/// <summary>
		/// Appends all descendants of parent depth-first in pre-order, without parent itself: for A
		/// with children B (child C) and D, the list gains B, C, D.
		/// </summary>
		public void CollectNodes(List<TreeNode> nodes, TreeNode parent)
		{
			foreach (TreeNode node in parent.Nodes)
			{
				nodes.Add(node);
				CollectNodes(nodes, node);
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Picks an imageList1 index from the first matching branch, so the order matters. Name
		/// tests are exact, case-sensitive string comparisons, and class tests are substring tests.
		/// A folder named like the GetText141 entry gets 5 whatever its class. A folder whose name
		/// matches nothing but whose class contains the GetText153 entry gets 2 before the later
		/// class tests run. ProductName is the form's product name. FolderClass must be non-null
		/// once the name tests before the first Contains fail. Anything unmatched gets 10.
		/// </summary>
		private int GetFolderImageIndex(string ChildTreeNodeFolderName, string FolderClass)
		{
			int result = 0;
			if (ChildTreeNodeFolderName == ProductName)
			{
				result = 0;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText144() || ChildTreeNodeFolderName == StringTable.GetText145())
			{
				result = 3;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText146() || ChildTreeNodeFolderName == StringTable.GetText147())
			{
				result = 10;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText148())
			{
				result = 9;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText149())
			{
				result = 7;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText141())
			{
				result = 5;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText150())
			{
				result = 10;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText151())
			{
				result = 4;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText152() || FolderClass.Contains(StringTable.GetText153()) || FolderClass.Contains(StringTable.GetText154()))
			{
				result = 2;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText155() || FolderClass.Contains(StringTable.GetText156()) || FolderClass.Contains(StringTable.GetText157()))
			{
				result = 1;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText158() || FolderClass.Contains(StringTable.GetText159()) || FolderClass.Contains(StringTable.GetText160()))
			{
				result = 8;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText161() || FolderClass.Contains(StringTable.GetText162()) || FolderClass.Contains(StringTable.GetText163()))
			{
				result = 6;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText142())
			{
				result = 10;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText164() || ChildTreeNodeFolderName == StringTable.GetText165() || ChildTreeNodeFolderName == StringTable.GetText166() || FolderClass.Contains(StringTable.GetText167()) || FolderClass.Contains(StringTable.GetText168()))
			{
				result = 9;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText169())
			{
				result = 10;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText170())
			{
				result = 10;
			}
			else if (ChildTreeNodeFolderName == StringTable.GetText171())
			{
				result = 10;
			}
			else
			{
				result = 10;
			}
			return result;
		}

		/// <summary>
		/// Rebuilds folderTreeView with one root per mailbox that has folders, and one node per
		/// path segment beneath it. itemType chooses a substring that the lower-cased folder_class
		/// must contain. An unknown itemType still adds the checked root but no folders. Each
		/// segment's key is the accumulated path, so equal names under different parents stay
		/// separate. With key prefix K from the GetText2 entry, the parts Inbox and Sub give keys
		/// K+"Inbox\" and K+"Inbox\Sub\".
		/// </summary>
		private void PopulateTreeView(string itemType)
		{
			char separator = '\\';
			folderTreeView.Nodes.Clear();
			foreach (Mailbox mailbox in GetMailboxes())
			{
				int imageIndex = 10;
				SetSelectedFolders(mailbox.xFolderList);
				string mailboxName = mailbox.mailbox_name;
				// Mailboxes with a null or empty folder list get no root node at all.
				if (GetSelectedFolders() == null || GetSelectedFolders().Count <= 0)
				{
					continue;
				}
				TreeNode mailboxNode = folderTreeView.Nodes.Add(mailboxName, mailboxName, imageIndex, imageIndex);
				bool knownType = true;
				string classFilter = null;
				if (itemType == StringTable.GetText142())
				{
					classFilter = null;
				}
				else if (itemType == StringTable.GetText172())
				{
					classFilter = StringTable.GetText172();
				}
				else if (itemType == StringTable.GetText173())
				{
					classFilter = StringTable.GetText174();
				}
				else if (itemType == StringTable.GetText175())
				{
					classFilter = StringTable.GetText176();
				}
				else if (itemType == StringTable.GetText177())
				{
					classFilter = StringTable.GetText177();
				}
				else if (itemType == StringTable.GetText178())
				{
					classFilter = StringTable.GetText178();
				}
				else
				{
					knownType = false;
				}
				if (knownType)
				{
					foreach (MailboxFolder item in GetSelectedFolders())
					{
						string folderPath = item.folderPath;
						// Keeps the text after the first occurrence of the mailbox name: for
						// mailbox Box, the path Box\Inbox\Sub becomes \Inbox\Sub.
						if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(mailboxName))
						{
							folderPath = folderPath.Split(new string[1]
							{
								mailboxName
							}, 2, StringSplitOptions.None)[1];
						}
						if (string.IsNullOrEmpty(folderPath) || (classFilter != null && !item.folder_class.ToLower().Contains(classFilter)))
						{
							continue;
						}
						string key = StringTable.GetText2();
						TreeNode parentNode = null;
						foreach (string part in folderPath.Split(separator))
						{
							if (part == StringTable.GetText2())
							{
								continue;
							}
							key = key + part + separator;
							imageIndex = GetFolderImageIndex(part, item.folder_class);
							// Find searches the whole subtree of this mailbox by key, so a segment
							// created by an earlier folder is reused as the parent.
							TreeNode[] found = mailboxNode.Nodes.Find(key, searchAllChildren: true);
							if (found.Length == 0)
							{
								TreeNodeCollection siblings = (parentNode == null) ? mailboxNode.Nodes : parentNode.Nodes;
								parentNode = siblings.Add(key, part, imageIndex, imageIndex);
								treeNodes.Add(parentNode);
								// folder_node is set only on nodes created here and ends on the
								// deepest new one; if a folder's full path already exists, its
								// folder_node stays unset and GetCheckedFolders skips it.
								item.folder_node = parentNode;
							}
							else
							{
								parentNode = found[0];
							}
							parentNode.Expand();
						}
					}
				}
				// Checking the root raises AfterCheck, which checks every folder below it, so all
				// folders start selected.
				mailboxNode.Checked = true;
			}
		}

		private void ExitButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Starts a sync only when connected. The cancel button's text is switched to the GetText53
		/// entry, and CancelButton_Click treats that text as a run in progress. No completion
		/// handler is attached; the worker restores the controls itself when it finishes.
		/// </summary>
		private void ConvertButton_Click(object sender, EventArgs e)
		{
			if (GetIsConnected())
			{
				cancelButton.Text = StringTable.GetText53();
				cancelRequested = false;
				try
				{
					BackgroundWorker backgroundWorker = new BackgroundWorker();
					backgroundWorker.DoWork += SyncMailboxes;
					backgroundWorker.RunWorkerAsync();
				}
				catch (Exception)
				{
				}
				return;
			}
			MessageBox.Show(StringTable.GetText179(), GetBranding().apn());
		}

		/// <summary>
		/// Returns the Checked state of the first node in treeNodes whose FullPath equals path, and
		/// false when none matches. PopulateTreeView runs before the external tree is collected, so
		/// nodes of folderTreeView win over equal paths from folderTree.
		/// </summary>
		private bool IsNodeChecked(string path)
		{
			bool result = false;
			foreach (TreeNode item in treeNodes)
			{
				if (item.FullPath == path)
				{
					if (item.Checked)
					{
						result = true;
						break;
					}
					result = false;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Sets state on every descendant depth-first. The leaf case returns false and no caller
		/// turns that into true, so the result is always false and the loop never stops early.
		/// </summary>
		private bool SetCheckedNodes(TreeNode treeNode, bool state)
		{
			if (treeNode.Nodes.Count == 0)
			{
				return false;
			}
			foreach (TreeNode node in treeNode.Nodes)
			{
				node.Checked = state;
				if (SetCheckedNodes(node, state))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Every error stops here, so SyncMailboxes counts a message as handled whether or not the
		/// append succeeded.
		/// </summary>
		private void UploadMessage(string messageclasstype, MapiMessage msg)
		{
			try
			{
				if (targetFolder != null)
				{
					try
					{
						if (messageclasstype == StringTable.GetText180() || messageclasstype == StringTable.GetText181())
						{
							AppendToServer(msg);
						}
						else
						{
							AppendToServer(msg);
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
		/// Appends each non-empty backslash-separated segment with Path.Combine: "out" and "\A\\B"
		/// give out\A\B.
		/// </summary>
		private string CombinePath(string tmpDir, string relfolderpath)
		{
			if (!string.IsNullOrEmpty(relfolderpath))
			{
				string[] array = relfolderpath.Split('\\');
				foreach (string text in array)
				{
					if (!string.IsNullOrEmpty(text))
					{
						tmpDir = Path.Combine(tmpDir, text);
					}
				}
			}
			return tmpDir;
		}

		/// <summary>
		/// Saves the message as EML under exportPath with a random name plus the GetText182 suffix.
		/// It then appends the file to the session's current folder by name, which SyncMailboxes
		/// has set with SelectFolder. The file is deleted only after a successful append. Errors
		/// from the append are shown in a message box that the calling worker waits on; errors from
		/// the save are dropped.
		/// </summary>
		private void AppendToServer(MapiMessage outMessage)
		{
			try
			{
				string text = CombinePath(GetExportPath(), CreateUniqueFileName() + StringTable.GetText182());
				outMessage.Save(text, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlFormat));
				try
				{
					GetImapSession().AppendMessage(GetImapSession().CurrentFolder.Name, text);
					File.Delete(text);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Folds the 16 GUID bytes into one 32-bit number by XOR of its four words, formatted with
		/// the GetText183 format: words 1, 2, 4 and 8 give 15.
		/// </summary>
		public string CreateUniqueFileName()
		{
			byte[] array = Guid.NewGuid().ToByteArray();
			uint num = BitConverter.ToUInt32(array, 0) ^ BitConverter.ToUInt32(array, 4) ^ BitConverter.ToUInt32(array, 8) ^ BitConverter.ToUInt32(array, 12);
			return num.ToString(StringTable.GetText183());
		}

		/// <summary>
		/// Splits on the platform directory separator and creates each missing level, joining
		/// levels with the GetText184 entry. An error at one level is ignored, so deeper levels are
		/// still tried.
		/// </summary>
		private void CreateServerFolders(string folderName)
		{
			string[] array = folderName.Split(Path.DirectorySeparatorChar);
			string text = StringTable.GetText2();
			string[] array2 = array;
			foreach (string text2 in array2)
			{
				if (!string.IsNullOrEmpty(text2))
				{
					text += text2;
					try
					{
						if (!GetImapSession().ExistFolder(text))
						{
							GetImapSession().CreateFolder(text);
						}
					}
					catch
					{
					}
					text += StringTable.GetText184();
				}
			}
		}

		/// <summary>
		/// Creates each level of folderName on the server, splitting on the GetText185 and
		/// GetText184 entries and joining with GetText184, so parts Box and Inbox create Box, then
		/// Box followed by that entry and Inbox. It then drops the last character of the
		/// accumulated path and returns that folder's info, creating it if needed. A null or empty
		/// name returns null without calling the server. Any exception is written to the console
		/// and gives null.
		/// </summary>
		private ImapFolderInfo CreateServerFolder(string folderName, string folderpath)
		{
			try
			{
				ImapFolderInfo imapFolderInfo = null;
				string text = StringTable.GetText2();
				if (!string.IsNullOrEmpty(folderName))
				{
					try
					{
						string[] array = folderName.Split(new string[2]
						{
							StringTable.GetText185(),
							StringTable.GetText184()
						}, StringSplitOptions.RemoveEmptyEntries);
						foreach (string text2 in array)
						{
							try
							{
								if (!string.IsNullOrEmpty(text2))
								{
									text += text2;
									if (!GetImapSession().ExistFolder(text))
									{
										GetImapSession().CreateFolder(text);
									}
									text += StringTable.GetText184();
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
					folderName = text.Substring(0, text.Length - 1);
					if (GetImapSession().ExistFolder(folderName))
					{
						imapFolderInfo = GetImapSession().GetFolderInfo(folderName);
					}
					else
					{
						GetImapSession().CreateFolder(folderName);
						imapFolderInfo = GetImapSession().GetFolderInfo(folderName);
					}
				}
				return imapFolderInfo;
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		private ImapFolderInfo GetOrCreateServerFolder(string folderName, string folderpath)
		{
			ImapFolderInfo imapFolderInfo = null;
			try
			{
				imapFolderInfo = CreateServerFolder(folderName, folderpath);
				// When the folder cannot be made or found, messages fall back to the server folder
				// named as the server's inbox that the connect step found. If there is none, null is
				// returned and the caller skips the folder.
				if (imapFolderInfo == null && serverFolders != null)
				{
					foreach (ImapFolderInfo item in serverFolders)
					{
						if (item.Name == inboxFolderName)
						{
							imapFolderInfo = item;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception takes the same inbox fallback as a null result.
				Console.WriteLine(ex.Message);
				if (serverFolders != null)
				{
					foreach (ImapFolderInfo item2 in serverFolders)
					{
						if (item2.Name == inboxFolderName)
						{
							imapFolderInfo = item2;
							break;
						}
					}
				}
			}
			return imapFolderInfo;
		}

		private bool IsWithinRange(DateTime date, DateTime startDate, DateTime endDate)
		{
			// The pickers' times of day are ignored: the range runs from the start of the start
			// day to the end of the end day.
			return startDate.Date <= date && date < endDate.Date.AddDays(1);
		}

		/// <summary>
		/// Deletes the files, then the subfolders when asked, then the folder itself, and ignores
		/// each failure. It returns false only when the folder is missing or an unexpected error
		/// escapes. It returns true even when something could not be removed, in which case
		/// Directory.Delete fails quietly because the folder is not empty.
		/// </summary>
		public static bool DeleteDirectory(string target_dir, bool isDeleteSubFolder)
		{
			try
			{
				if (!Directory.Exists(target_dir))
				{
					return false;
				}
				try
				{
					string[] files = Directory.GetFiles(target_dir);
					foreach (string path in files)
					{
						try
						{
							File.Delete(path);
						}
						catch
						{
						}
					}
				}
				catch
				{
				}
				if (isDeleteSubFolder)
				{
					try
					{
						string[] directories = Directory.GetDirectories(target_dir);
						foreach (string text in directories)
						{
							try
							{
								DeleteDirectory(text, isDeleteSubFolder);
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
				try
				{
					Directory.Delete(target_dir);
				}
				catch
				{
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Maximum is count+1, so the per-message counter, which runs from 0 to count, never goes
		/// past it: 40 headers give a maximum of 41.
		/// </summary>
		private void ShowFolderProgress(string folderPath, int count)
		{
			if (progressBar.InvokeRequired)
			{
				progressBar.Invoke(new MethodInvoker(delegate
				{
					folderTreeView.SelectedNode = currentNode;
					progressBar.Maximum = count + 1;
					statusLabel.Text = StringTable.GetText186() + folderPath + StringTable.GetText187();
					progressBar.Value = 0;
				}));
				return;
			}
			folderTreeView.SelectedNode = currentNode;
			statusLabel.Text = StringTable.GetText186() + folderPath + StringTable.GetText187();
			progressBar.Maximum = count + 1;
			progressBar.Value = 0;
		}

		/// <summary>
		/// When called from the sync worker, the Invoke branch runs, and that is the branch that
		/// also moves the bar; index never exceeds the folder's header count.
		/// </summary>
		private void ShowMessageProgress(int index, int foldercount, string MessageSubject)
		{
			if (convertButton.InvokeRequired)
			{
				convertButton.Invoke(new MethodInvoker(delegate
				{
					progressBar.Value = index;
					if (MessageSubject != null)
					{
						statusLabel.Text = StringTable.GetText188() + index + StringTable.GetText184() + foldercount + StringTable.GetText189() + MessageSubject + StringTable.GetText187();
					}
				}));
				return;
			}
			if (MessageSubject != null)
			{
				statusLabel.Text = StringTable.GetText188() + index + StringTable.GetText184() + foldercount + StringTable.GetText189() + MessageSubject + StringTable.GetText187();
			}
		}

		/// <summary>
		/// Returns this mailbox's folders whose tree node is checked. On the worker thread the tree
		/// is read through a synchronous Invoke, so the list is complete when it returns. A missing
		/// folderPath is built from the node's FullPath: every occurrence of the folder prefix is
		/// removed, and each GetText190 entry is replaced with the GetText185 entry. Errors are
		/// swallowed and give a partial or empty list.
		/// </summary>
		private List<MailboxFolder> GetCheckedFolders(Mailbox _mailbox)
		{
			List<MailboxFolder> folders = new List<MailboxFolder>();
			if (_mailbox.FolderList != null)
			{
				SetAllFolders(_mailbox.FolderList);
			}
			try
			{
				if (progressBar.InvokeRequired)
				{
					progressBar.Invoke(new MethodInvoker(delegate
					{
						if (GetAllFolders() != null)
						{
							foreach (MailboxFolder folder in GetAllFolders())
							{
								if (folder.mailbox_id == _mailbox.mailbox_id && folder.folder_node != null && folder.folder_node.Checked)
								{
									if (string.IsNullOrEmpty(folder.folderPath))
									{
										string fullPath = folder.folder_node.FullPath;
										fullPath = fullPath.Replace(GetFolderPrefix(), StringTable.GetText2());
										fullPath = fullPath.Replace(StringTable.GetText190(), StringTable.GetText185());
										folder.folderPath = fullPath;
									}
									folders.Add(folder);
								}
							}
						}
					}));
				}
				else if (GetAllFolders() != null)
				{
					foreach (MailboxFolder item in GetAllFolders())
					{
						if (item.mailbox_id == _mailbox.mailbox_id && item.folder_node != null && item.folder_node.Checked)
						{
							if (string.IsNullOrEmpty(item.folderPath))
							{
								string text = item.folder_node.FullPath;
								text = text.Replace(GetFolderPrefix(), StringTable.GetText2());
								text = text.Replace(StringTable.GetText190(), StringTable.GetText185());
								item.folderPath = text;
							}
							folders.Add(item);
						}
					}
				}
			}
			catch
			{
			}
			return folders;
		}

		private bool IsValidEmail(string email)
		{
			try
			{
				return new System.Net.Mail.MailAddress(email).Address == email;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Worker body for a sync. For each mailbox it takes the checked folders, maps each one to
		/// a server folder nested under the mailbox name and converts every header. It appends
		/// ordinary messages and updates the mailbox's status row. A null mailbox list does
		/// nothing. An exception that escapes the folder loop ends the whole run and re-enables the
		/// controls.
		/// </summary>
		public void SyncMailboxes(object sender, DoWorkEventArgs e)
		{
			isSyncing = true;
			// The exporter is given the status label so it can report paths while the worker runs.
			GetExporter().SetProgress(null);
			GetExporter().SetPathLabel(statusLabel);
			if (GetMailboxes() != null)
			{
				try
				{
					// DoWork runs on a pool thread, so the Invoke branch is taken there; the else
					// branch mirrors DisableControls.
					if (convertButton.InvokeRequired)
					{
						convertButton.Invoke(new MethodInvoker(DisableControls));
					}
					else
					{
						convertButton.Enabled = false;
						waitPanel.Visible = true;
						loadingCircle.Active = true;
						folderTreeView.Enabled = false;
					}
					try
					{
						// The scratch folder is emptied and recreated before any message is saved;
						// if this fails, each later save fails and AppendToServer drops it.
						DeleteDirectory(GetExportPath(), isDeleteSubFolder: true);
						Directory.CreateDirectory(GetExportPath());
					}
					catch
					{
					}
					{
						using (List<Mailbox>.Enumerator enumerator = GetMailboxes().GetEnumerator())
						{
							while (enumerator.MoveNext())
							{
								Mailbox cur = enumerator.Current;
								if (convertButton.InvokeRequired)
								{
									convertButton.Invoke(new MethodInvoker(delegate
									{
										cur.Status = StringTable.GetText191();
									}));
								}
								else
								{
									cur.Status = StringTable.GetText191();
								}
								// After a cancel, the remaining mailboxes skip all folder work but
								// still receive the cancelled status below.
								if (!cancelRequested)
								{
									SetFolderPrefix(cur.mailbox_name);
									CheckedFolders = GetCheckedFolders(cur);
									SetRootFolder(cur.mailbox_name);
									targetMailbox = cur.Exchange_Mailbox;
									if (CheckedFolders != null)
									{
										foreach (MailboxFolder item in CheckedFolders)
										{
											if (item.folder_node == null)
											{
												continue;
											}
											currentNode = item.folder_node;
											// The node's checked state is read again by path, so
											// unchecking a folder during the run skips it if it
											// has not started yet.
											if (!IsNodeChecked(item.folder_node.FullPath) || cancelRequested)
											{
												continue;
											}
											string relativePath = item.folderPath;
											// Strips the mailbox name, and 1081 adds it back as a
											// leading level: for mailbox Box, the path Box\Inbox
											// becomes \Inbox and then Box\Inbox, so each mailbox
											// gets its own top folder on the server.
											if (!string.IsNullOrEmpty(relativePath) && relativePath.Contains(GetFolderPrefix()))
											{
												relativePath = relativePath.Split(new string[1]
												{
													GetFolderPrefix()
												}, 2, StringSplitOptions.None)[1];
											}
											int count = 0;
											string newFolder = relativePath;
											if (!relativePath.StartsWith(GetFolderPrefix(), StringComparison.Ordinal))
											{
												newFolder = CombinePath(GetFolderPrefix(), relativePath);
											}
											// Headers are fetched before the skip checks below, so
											// a cancelled or empty folder still costs one fetch.
											List<MailBoxMessageHeader> mailBoxMessageHeader = GetExporter().GetMessageHeaders(item, cur);
											try
											{
												// A null header list throws here and leaves count at
												// 0.
												count = mailBoxMessageHeader.Count;
											}
											catch
											{
											}
											ShowFolderProgress(relativePath, count);
											if (statusLabel.InvokeRequired)
											{
												statusLabel.Invoke(new MethodInvoker(delegate
												{
													folderLabel.Text = StringTable.GetText192() + newFolder;
													statusLabel.Text = StringTable.GetText193();
												}));
											}
											else
											{
												folderLabel.Text = StringTable.GetText192() + newFolder;
												statusLabel.Text = StringTable.GetText193();
											}
											if (mailBoxMessageHeader == null || string.IsNullOrEmpty(newFolder) || cancelRequested)
											{
												continue;
											}
											try
											{
												// Folders with no headers never create a server
												// folder.
												if (count > 0)
												{
													targetFolder = GetOrCreateServerFolder(newFolder, StringTable.GetText2());
													try
													{
														// Selecting the folder sets CurrentFolder, which
														// AppendToServer uses as the target; a null
														// targetFolder throws here, is ignored, and the
														// check below skips the folder.
														GetImapSession().SelectFolder(targetFolder.Name);
														GetImapSession().SubscribeFolder(GetImapSession().CurrentFolder.Name);
													}
													catch (Exception)
													{
													}
													if (targetFolder != null)
													{
														int num = 0;
														foreach (MailBoxMessageHeader item2 in mailBoxMessageHeader)
														{
															// When the active-mailbox value equals this table
															// entry, the loop stops once the count reaches 30, so
															// at most 30 counted items are handled per folder.
															if ((GetActiveMailbox() == StringTable.GetText194() && num > 29) || cancelRequested)
															{
																break;
															}
															try
															{
																MapiMessage mapiMessage = null;
																// The exporter's server version decides how the
																// header is filled before conversion.
																if (GetExporter().GetServerVersion() == StringTable.GetText195() || GetExporter().GetServerVersion() == StringTable.GetText196())
																{
																	GetExporter().BuildMessageInfo(item2);
																}
																else if (GetExporter().GetServerVersion() == StringTable.GetText197())
																{
																	GetExporter().PopulateMessage(item2, item, cur);
																}
																else
																{
																	GetExporter().BuildMessageInfo(item2, item);
																}
																// Contact, calendar and task items are only
																// converted and counted when conversion gives a
																// result; only the last branch appends anything to
																// the server.
																if (item2.message_type.ToLower().Contains(StringTable.GetText172()))
																{
																	if (GetExporter().ConvertContact(item2) != null)
																	{
																		num++;
																	}
																}
																else if (item2.message_type.ToLower().Contains(StringTable.GetText198()))
																{
																	if (GetExporter().ToMapiCalendar(item2) != null)
																	{
																		num++;
																	}
																}
																else if (item2.message_type.ToLower().Contains(StringTable.GetText199()))
																{
																	if (GetExporter().ToMapiTask(item2) != null)
																	{
																		num++;
																	}
																}
																else
																{
																	mapiMessage = GetExporter().ConvertMessage(item2);
																	bool flag = false;
																	// The date filter applies to ordinary messages only;
																	// a null converted message throws, so the item is
																	// skipped without being counted.
																	if (dateFilterCheckBox.Checked)
																	{
																		flag = !IsWithinRange(mapiMessage.DeliveryTime, startDatePicker.Value, endDatePicker.Value);
																	}
																	if (!flag)
																	{
																		UploadMessage(mapiMessage.MessageClass, mapiMessage);
																		num++;
																	}
																}
																if (item2 != null && item2.message_subject != null)
																{
																	ShowMessageProgress(num, count, item2.message_subject);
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
								}
								// Each mailbox ends with the GetText53 status after a cancel and
								// the GetText171 status otherwise, and its row is redrawn.
								if (convertButton.InvokeRequired)
								{
									convertButton.Invoke(new MethodInvoker(delegate
									{
										if (cancelRequested)
										{
											cur.Status = StringTable.GetText53();
										}
										else
										{
											cur.Status = StringTable.GetText171();
										}
										mailboxListView.RefreshObject(cur);
									}));
								}
								else
								{
									if (cancelRequested)
									{
										cur.Status = StringTable.GetText53();
									}
									else
									{
										cur.Status = StringTable.GetText171();
									}
									mailboxListView.RefreshObject(cur);
								}
							}
						}
						// The controls are re-enabled when the run ends, also for an empty mailbox list.
						if (convertButton.InvokeRequired)
						{
							convertButton.Invoke(new MethodInvoker(EnableControls));
						}
						else
						{
							convertButton.Enabled = true;
							folderTreeView.Enabled = true;
							progressBar.Value = 0;
							cancelButton.Text = StringTable.GetText171();
							waitPanel.Visible = false;
							loadingCircle.Active = false;
							folderLabel.Text = StringTable.GetText200();
							statusLabel.Text = StringTable.GetText201();
						}
					}
				}
				catch
				{
					// Invoke is called without checking InvokeRequired; this is correct only
					// because this method runs on a worker thread.
					convertButton.Invoke(new MethodInvoker(EnableControls));
				}
			}
			isSyncing = false;
		}

		/// <summary>
		/// Propagates a check or uncheck to every descendant; setting Checked in code also raises
		/// this event again for those nodes.
		/// </summary>
		private void FolderTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Checked)
			{
				SetCheckedNodes(e.Node, state: true);
			}
			else
			{
				SetCheckedNodes(e.Node, state: false);
			}
		}

		/// <summary>
		/// The button doubles as cancel and close: with the GetText53 text it only sets the flag
		/// the worker polls, otherwise it closes the form.
		/// </summary>
		private void CancelButton_Click(object sender, EventArgs e)
		{
			if (cancelButton.Text == StringTable.GetText53())
			{
				cancelRequested = true;
			}
			else
			{
				Close();
			}
		}

		private void FolderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
		}

		private void FolderTreeView_Click(object sender, EventArgs e)
		{
		}

		private void AbortButton_Click(object sender, EventArgs e)
		{
			lastError = StringTable.GetText53();
			Close();
		}

		/// <summary>
		/// Worker body for connecting. The client is built inside Invoke because it reads text
		/// boxes owned by the UI thread. int.Parse on a non-numeric port throws, and the outer
		/// catch reports that error. The first combo entry and any unknown choice both map to the
		/// raw option value 256. isConnected is set last, after inboxFolderName is chosen. Each
		/// Invoke completes only because StartButton_Click keeps pumping messages with DoEvents
		/// while it waits.
		/// </summary>
		private void ConnectMailbox(object sender, DoWorkEventArgs e)
		{
			SetIsConnected(false);
			string securityName = StringTable.GetText202();
			try
			{
				if (startButton.InvokeRequired)
				{
					startButton.Invoke(new MethodInvoker(delegate
					{
						securityName = encryptionComboBox.Text;
						SetImapSession(new ImapClient());
						((CredentialsByHostClient)GetImapSession()).Host = hostTextBox.Text;
						((CredentialsByHostClient)GetImapSession()).Username = userNameTextBox.Text;
						((CredentialsByHostClient)GetImapSession()).Password = passwordTextBox.Text;
						((CredentialsByHostClient)GetImapSession()).Port = int.Parse(portTextBox.Text);
					}));
				}
				else
				{
					securityName = encryptionComboBox.Text;
					SetImapSession(new ImapClient());
					((CredentialsByHostClient)GetImapSession()).Host = hostTextBox.Text;
					((CredentialsByHostClient)GetImapSession()).Username = userNameTextBox.Text;
					((CredentialsByHostClient)GetImapSession()).Password = passwordTextBox.Text;
					((CredentialsByHostClient)GetImapSession()).Port = int.Parse(portTextBox.Text);
				}
				if (securityName == StringTable.GetText202())
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = (SecurityOptions)256;
				}
				else if (securityName == StringTable.GetText203())
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = SecurityOptions.None;
				}
				else if (securityName == StringTable.GetText204())
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = SecurityOptions.Auto;
				}
				else if (securityName == StringTable.GetText205())
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = SecurityOptions.SSLExplicit;
				}
				else if (securityName == StringTable.GetText206())
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = SecurityOptions.SSLImplicit;
				}
				else
				{
					((CredentialsByHostClient)GetImapSession()).SecurityOptions = (SecurityOptions)256;
				}
				try
				{
					if (startButton.InvokeRequired)
					{
						startButton.Invoke(new MethodInvoker(delegate
						{
							connectionStatusLabel.Text = StringTable.GetText207();
						}));
					}
					else
					{
						connectionStatusLabel.Text = StringTable.GetText207();
					}
					serverFolders = GetImapSession().ListFolders();
					if (serverFolders.Count > 0)
					{
						// The name test lower-cases only the server name, and the last matching
						// folder wins.
						foreach (ImapFolderInfo item in serverFolders)
						{
							if (item.Name.ToLower() == StringTable.GetText208())
							{
								inboxFolderName = item.Name;
							}
						}
					}
					if (startButton.InvokeRequired)
					{
						startButton.Invoke(new MethodInvoker(delegate
						{
							connectionStatusLabel.Text = StringTable.GetText209();
						}));
					}
					else
					{
						connectionStatusLabel.Text = StringTable.GetText209();
					}
					SetIsConnected(true);
				}
				catch (Exception ex)
				{
					if (startButton.InvokeRequired)
					{
						startButton.Invoke(new MethodInvoker(delegate
						{
							lastError = ex.Message;
							connectionStatusLabel.Text = StringTable.GetText210() + ex.Message;
						}));
					}
					else
					{
						lastError = ex.Message;
						connectionStatusLabel.Text = StringTable.GetText210() + ex.Message;
					}
					SetIsConnected(false);
				}
			}
			catch (Exception ex2)
			{
				if (startButton.InvokeRequired)
				{
					startButton.Invoke(new MethodInvoker(delegate
					{
						lastError = ex2.Message;
						connectionStatusLabel.Text = StringTable.GetText210() + ex2.Message;
					}));
				}
				else
				{
					lastError = ex2.Message;
					connectionStatusLabel.Text = StringTable.GetText210() + ex2.Message;
				}
				SetIsConnected(false);
			}
		}

		/// <summary>
		/// Validates the fields in order and shows only the first problem; the port is checked for
		/// presence only, and parsing errors surface from the worker.
		/// </summary>
		private void StartButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(hostTextBox.Text))
			{
				MessageBox.Show(StringTable.GetText211());
				hostTextBox.Focus();
				return;
			}
			if (string.IsNullOrEmpty(userNameTextBox.Text))
			{
				MessageBox.Show(StringTable.GetText212());
				userNameTextBox.Focus();
				return;
			}
			if (string.IsNullOrEmpty(passwordTextBox.Text))
			{
				MessageBox.Show(StringTable.GetText213());
				passwordTextBox.Focus();
				return;
			}
			if (!IsValidEmail(userNameTextBox.Text))
			{
				MessageBox.Show(StringTable.GetText214());
				userNameTextBox.Focus();
				return;
			}
			if (string.IsNullOrEmpty(encryptionComboBox.Text))
			{
				MessageBox.Show(StringTable.GetText215());
				encryptionComboBox.Focus();
				return;
			}
			if (string.IsNullOrEmpty(portTextBox.Text))
			{
				MessageBox.Show(StringTable.GetText216());
				portTextBox.Focus();
				return;
			}
			SetLoginEmail(userNameTextBox.Text);
			lastError = string.Empty;
			connectWorker = new BackgroundWorker();
			connectWorker.WorkerReportsProgress = true;
			connectWorker.WorkerSupportsCancellation = true;
			connectWorker.DoWork += ConnectMailbox;
			// A new worker is created on each click, so this check always passes.
			if (!connectWorker.IsBusy)
			{
				connectWorker.RunWorkerAsync();
			}
			// Blocks this handler while still pumping messages, checking every 100 ms; it ends on
			// success or when the worker stores an error message.
			while (!GetIsConnected())
			{
				Application.DoEvents();
				Thread.Sleep(100);
				if (!string.IsNullOrEmpty(lastError))
				{
					break;
				}
			}
			if (GetIsConnected())
			{
				connectionPanel.Enabled = false;
				// The recent-account list is replaced, not extended, so it holds only the current
				// login.
				SetRecentAccounts(new List<string>());
				GetRecentAccounts().Add(userNameTextBox.Text);
				try
				{
					// The login name becomes the Exchange mailbox for every mailbox whose
					// Exchange_Mailbox is still empty.
					SetExchangeMailbox(userNameTextBox.Text);
					foreach (Mailbox mailbox in GetMailboxes())
					{
						mailbox.Status = StringTable.GetText143();
						if (string.IsNullOrEmpty(mailbox.Exchange_Mailbox))
						{
							try
							{
								mailbox.Status = StringTable.GetText143();
								mailbox.Exchange_Mailbox = GetExchangeMailbox();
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
				mailboxListView.RefreshObjects(GetMailboxes());
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out all controls and wires the Load, Start, Convert, Cancel and tree
		/// events. After the image stream loads, eleven blank 16 by 16 bitmaps are appended, so
		/// indexes 0 to 10 returned by GetFolderImageIndex always exist. The date filter controls
		/// sit in filterGroupBox, which starts hidden, so the filter stays off unless the checkbox
		/// is set elsewhere. The five encryption entries match the names ConnectMailbox tests.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MailboxSyncForm));
			filterGroupBox = new System.Windows.Forms.GroupBox();
			ImapGroupBox = new System.Windows.Forms.GroupBox();
			dateFilterCheckBox = new System.Windows.Forms.CheckBox();
			endDateLabel = new System.Windows.Forms.Label();
			startDateLabel = new System.Windows.Forms.Label();
			endDatePicker = new System.Windows.Forms.DateTimePicker();
			startDatePicker = new System.Windows.Forms.DateTimePicker();
			convertButton = new System.Windows.Forms.Button();
			folderTreeView = new System.Windows.Forms.TreeView();
			imageList1 = new System.Windows.Forms.ImageList(components);
			statusGroupBox = new System.Windows.Forms.GroupBox();
			folderLabel = new System.Windows.Forms.Label();
			waitPanel = new System.Windows.Forms.Panel();
			loadingCircle = new MRG.Controls.UI.LoadingCircle();
			waitLabel = new System.Windows.Forms.Label();
			cancelButton = new System.Windows.Forms.Button();
			progressBar = new System.Windows.Forms.ProgressBar();
			statusLabel = new System.Windows.Forms.Label();
			bannerPictureBox = new System.Windows.Forms.PictureBox();
			mailboxListView = new BrightIdeasSoftware.FastObjectListView();
			mailboxColumn = new BrightIdeasSoftware.OLVColumn();
			exchangeMailboxColumn = new BrightIdeasSoftware.OLVColumn();
			statusColumn = new BrightIdeasSoftware.OLVColumn();
			OutputLabel = new System.Windows.Forms.Label();
			connectionPanel = new System.Windows.Forms.Panel();
			startButton = new System.Windows.Forms.Button();
			ExchangeServerLbl = new System.Windows.Forms.Label();
			OL2019Lbl = new System.Windows.Forms.Label();
			ExchUsernameLbl = new System.Windows.Forms.Label();
			connectionStatusLabel = new System.Windows.Forms.Label();
			portLabel = new System.Windows.Forms.Label();
			portTextBox = new System.Windows.Forms.TextBox();
			hostTextBox = new System.Windows.Forms.TextBox();
			encryptionLabel = new System.Windows.Forms.Label();
			encryptionComboBox = new System.Windows.Forms.ComboBox();
			userNameLabel = new System.Windows.Forms.Label();
			serverNameLabel = new System.Windows.Forms.Label();
			passwordLabel = new System.Windows.Forms.Label();
			passwordTextBox = new System.Windows.Forms.TextBox();
			userNameTextBox = new System.Windows.Forms.TextBox();
			dateRangeLabel = new System.Windows.Forms.Label();
			filterGroupBox.SuspendLayout();
			ImapGroupBox.SuspendLayout();
			statusGroupBox.SuspendLayout();
			waitPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)bannerPictureBox).BeginInit();
			((System.ComponentModel.ISupportInitialize)mailboxListView).BeginInit();
			connectionPanel.SuspendLayout();
			SuspendLayout();
			filterGroupBox.Controls.Add(ImapGroupBox);
			filterGroupBox.Location = new System.Drawing.Point(470, 382);
			filterGroupBox.Name = StringTable.GetText217();
			filterGroupBox.Size = new System.Drawing.Size(147, 37);
			filterGroupBox.TabIndex = 1;
			filterGroupBox.TabStop = false;
			filterGroupBox.Text = StringTable.GetText218();
			filterGroupBox.Visible = false;
			ImapGroupBox.Controls.Add(dateFilterCheckBox);
			ImapGroupBox.Controls.Add(endDateLabel);
			ImapGroupBox.Controls.Add(startDateLabel);
			ImapGroupBox.Controls.Add(endDatePicker);
			ImapGroupBox.Controls.Add(startDatePicker);
			ImapGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			ImapGroupBox.Location = new System.Drawing.Point(6, 20);
			ImapGroupBox.Name = StringTable.GetText219();
			ImapGroupBox.Size = new System.Drawing.Size(473, 57);
			ImapGroupBox.TabIndex = 30;
			ImapGroupBox.TabStop = false;
			dateFilterCheckBox.AutoSize = true;
			dateFilterCheckBox.Location = new System.Drawing.Point(7, 0);
			dateFilterCheckBox.Name = StringTable.GetText48();
			dateFilterCheckBox.Size = new System.Drawing.Size(108, 17);
			dateFilterCheckBox.TabIndex = 4;
			dateFilterCheckBox.Text = StringTable.GetText220();
			dateFilterCheckBox.UseVisualStyleBackColor = true;
			endDateLabel.AutoSize = true;
			endDateLabel.Location = new System.Drawing.Point(248, 33);
			endDateLabel.Name = StringTable.GetText119();
			endDateLabel.Size = new System.Drawing.Size(52, 13);
			endDateLabel.TabIndex = 3;
			endDateLabel.Text = StringTable.GetText221();
			startDateLabel.AutoSize = true;
			startDateLabel.Location = new System.Drawing.Point(10, 34);
			startDateLabel.Name = StringTable.GetText121();
			startDateLabel.Size = new System.Drawing.Size(55, 13);
			startDateLabel.TabIndex = 2;
			startDateLabel.Text = StringTable.GetText222();
			endDatePicker.Location = new System.Drawing.Point(306, 27);
			endDatePicker.Name = StringTable.GetText223();
			endDatePicker.Size = new System.Drawing.Size(161, 20);
			endDatePicker.TabIndex = 1;
			startDatePicker.Location = new System.Drawing.Point(80, 28);
			startDatePicker.Name = StringTable.GetText224();
			startDatePicker.Size = new System.Drawing.Size(162, 20);
			startDatePicker.TabIndex = 0;
			convertButton.BackColor = System.Drawing.Color.DimGray;
			convertButton.FlatAppearance.BorderSize = 0;
			convertButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			convertButton.Font = new System.Drawing.Font(StringTable.GetText0(), 9.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			convertButton.ForeColor = System.Drawing.Color.White;
			convertButton.Location = new System.Drawing.Point(10, 68);
			convertButton.Name = StringTable.GetText225();
			convertButton.Size = new System.Drawing.Size(164, 28);
			convertButton.TabIndex = 2;
			convertButton.Text = StringTable.GetText226();
			convertButton.UseVisualStyleBackColor = false;
			convertButton.Click += new System.EventHandler(ConvertButton_Click);
			folderTreeView.CheckBoxes = true;
			folderTreeView.FullRowSelect = true;
			folderTreeView.HideSelection = false;
			folderTreeView.ImageIndex = 0;
			folderTreeView.ImageList = imageList1;
			folderTreeView.Location = new System.Drawing.Point(4, 71);
			folderTreeView.Name = StringTable.GetText227();
			folderTreeView.SelectedImageIndex = 0;
			folderTreeView.Size = new System.Drawing.Size(221, 598);
			folderTreeView.TabIndex = 21;
			folderTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(FolderTreeView_AfterCheck);
			folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(FolderTreeView_AfterSelect);
			folderTreeView.Click += new System.EventHandler(FolderTreeView_Click);
			imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.GetText228());
			for (int i = 0; i < 11; i++) imageList1.Images.Add(new System.Drawing.Bitmap(16, 16));
			imageList1.TransparentColor = System.Drawing.Color.Transparent;
			imageList1.Images.SetKeyName(0, StringTable.GetText229());
			imageList1.Images.SetKeyName(1, StringTable.GetText230());
			imageList1.Images.SetKeyName(2, StringTable.GetText231());
			imageList1.Images.SetKeyName(3, StringTable.GetText232());
			imageList1.Images.SetKeyName(4, StringTable.GetText233());
			imageList1.Images.SetKeyName(5, StringTable.GetText234());
			imageList1.Images.SetKeyName(6, StringTable.GetText235());
			imageList1.Images.SetKeyName(7, StringTable.GetText236());
			imageList1.Images.SetKeyName(8, StringTable.GetText237());
			imageList1.Images.SetKeyName(9, StringTable.GetText238());
			imageList1.Images.SetKeyName(10, StringTable.GetText239());
			statusGroupBox.Controls.Add(folderLabel);
			statusGroupBox.Controls.Add(waitPanel);
			statusGroupBox.Controls.Add(cancelButton);
			statusGroupBox.Controls.Add(convertButton);
			statusGroupBox.Controls.Add(progressBar);
			statusGroupBox.Controls.Add(statusLabel);
			statusGroupBox.Location = new System.Drawing.Point(228, 564);
			statusGroupBox.Name = StringTable.GetText240();
			statusGroupBox.Size = new System.Drawing.Size(490, 105);
			statusGroupBox.TabIndex = 5;
			statusGroupBox.TabStop = false;
			statusGroupBox.Text = StringTable.GetText241();
			folderLabel.AutoSize = true;
			folderLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			folderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			folderLabel.Location = new System.Drawing.Point(14, 20);
			folderLabel.Name = StringTable.GetText242();
			folderLabel.Size = new System.Drawing.Size(43, 13);
			folderLabel.TabIndex = 24;
			folderLabel.Text = StringTable.GetText243();
			waitPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			waitPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			waitPanel.Controls.Add(loadingCircle);
			waitPanel.Controls.Add(waitLabel);
			waitPanel.Location = new System.Drawing.Point(265, 69);
			waitPanel.Name = StringTable.GetText244();
			waitPanel.Size = new System.Drawing.Size(217, 28);
			waitPanel.TabIndex = 23;
			waitPanel.Visible = false;
			loadingCircle.Active = false;
			loadingCircle.BackColor = System.Drawing.Color.Transparent;
			loadingCircle.Color = System.Drawing.Color.DarkGray;
			loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
			loadingCircle.InnerCircleRadius = 5;
			loadingCircle.Location = new System.Drawing.Point(4, 3);
			loadingCircle.Name = StringTable.GetText245();
			loadingCircle.NumberSpoke = 12;
			loadingCircle.OuterCircleRadius = 11;
			loadingCircle.RotationSpeed = 80;
			loadingCircle.Size = new System.Drawing.Size(23, 19);
			loadingCircle.SpokeThickness = 2;
			loadingCircle.StylePreset = MRG.Controls.UI.LoadingCircle.StylePresets.MacOSX;
			loadingCircle.TabIndex = 15;
			loadingCircle.Text = StringTable.GetText245();
			waitLabel.AutoSize = true;
			waitLabel.Location = new System.Drawing.Point(33, 7);
			waitLabel.Name = StringTable.GetText246();
			waitLabel.Size = new System.Drawing.Size(157, 13);
			waitLabel.TabIndex = 0;
			waitLabel.Text = StringTable.GetText247();
			cancelButton.BackColor = System.Drawing.Color.DimGray;
			cancelButton.FlatAppearance.BorderSize = 0;
			cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			cancelButton.Font = new System.Drawing.Font(StringTable.GetText0(), 9.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			cancelButton.ForeColor = System.Drawing.Color.White;
			cancelButton.Location = new System.Drawing.Point(175, 68);
			cancelButton.Name = StringTable.GetText13();
			cancelButton.Size = new System.Drawing.Size(84, 28);
			cancelButton.TabIndex = 2;
			cancelButton.Text = StringTable.GetText37();
			cancelButton.UseVisualStyleBackColor = false;
			cancelButton.Click += new System.EventHandler(CancelButton_Click);
			progressBar.Location = new System.Drawing.Point(12, 59);
			progressBar.Name = StringTable.GetText117();
			progressBar.Size = new System.Drawing.Size(471, 4);
			progressBar.TabIndex = 0;
			statusLabel.AutoSize = true;
			statusLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			statusLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			statusLabel.Location = new System.Drawing.Point(15, 38);
			statusLabel.Name = StringTable.GetText248();
			statusLabel.Size = new System.Drawing.Size(52, 13);
			statusLabel.TabIndex = 1;
			statusLabel.Text = StringTable.GetText116();
			bannerPictureBox.BackColor = System.Drawing.SystemColors.ControlText;
			bannerPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
			bannerPictureBox.Image = (System.Drawing.Image)resources.GetObject(StringTable.GetText113());
			bannerPictureBox.Location = new System.Drawing.Point(0, 0);
			bannerPictureBox.Name = StringTable.GetText35();
			bannerPictureBox.Size = new System.Drawing.Size(725, 65);
			bannerPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			bannerPictureBox.TabIndex = 6;
			bannerPictureBox.TabStop = false;
			mailboxListView.AllColumns.Add(mailboxColumn);
			mailboxListView.AllColumns.Add(exchangeMailboxColumn);
			mailboxListView.AllColumns.Add(statusColumn);
			mailboxListView.AllowColumnReorder = true;
			mailboxListView.AllowDrop = true;
			mailboxListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			mailboxListView.CellEditUseWholeCell = false;
			mailboxListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[3]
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
			mailboxListView.Location = new System.Drawing.Point(236, 420);
			mailboxListView.Name = StringTable.GetText249();
			mailboxListView.RowHeight = 20;
			mailboxListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
			mailboxListView.ShowGroups = false;
			mailboxListView.ShowImagesOnSubItems = true;
			mailboxListView.Size = new System.Drawing.Size(482, 129);
			mailboxListView.TabIndex = 7;
			mailboxListView.UseCompatibleStateImageBehavior = false;
			mailboxListView.UseSubItemCheckBoxes = true;
			mailboxListView.View = System.Windows.Forms.View.Details;
			mailboxListView.VirtualMode = true;
			mailboxColumn.AspectName = StringTable.GetText250();
			mailboxColumn.Text = StringTable.GetText251();
			mailboxColumn.Width = 215;
			exchangeMailboxColumn.AspectName = StringTable.GetText252();
			exchangeMailboxColumn.Text = StringTable.GetText253();
			exchangeMailboxColumn.Width = 189;
			statusColumn.AspectName = StringTable.GetText254();
			statusColumn.Text = StringTable.GetText254();
			statusColumn.Width = 64;
			OutputLabel.AutoSize = true;
			OutputLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			OutputLabel.Location = new System.Drawing.Point(235, 389);
			OutputLabel.Name = StringTable.GetText19();
			OutputLabel.Size = new System.Drawing.Size(93, 17);
			OutputLabel.TabIndex = 8;
			OutputLabel.Text = StringTable.GetText255();
			connectionPanel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			connectionPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			connectionPanel.Controls.Add(startButton);
			connectionPanel.Controls.Add(ExchangeServerLbl);
			connectionPanel.Controls.Add(OL2019Lbl);
			connectionPanel.Controls.Add(ExchUsernameLbl);
			connectionPanel.Controls.Add(connectionStatusLabel);
			connectionPanel.Controls.Add(portLabel);
			connectionPanel.Controls.Add(portTextBox);
			connectionPanel.Controls.Add(hostTextBox);
			connectionPanel.Controls.Add(encryptionLabel);
			connectionPanel.Controls.Add(encryptionComboBox);
			connectionPanel.Controls.Add(userNameLabel);
			connectionPanel.Controls.Add(serverNameLabel);
			connectionPanel.Controls.Add(passwordLabel);
			connectionPanel.Controls.Add(passwordTextBox);
			connectionPanel.Controls.Add(userNameTextBox);
			connectionPanel.Location = new System.Drawing.Point(233, 93);
			connectionPanel.Name = StringTable.GetText21();
			connectionPanel.Size = new System.Drawing.Size(485, 288);
			connectionPanel.TabIndex = 22;
			startButton.BackColor = System.Drawing.Color.FromArgb(135, 135, 135);
			startButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
			startButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			startButton.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			startButton.ForeColor = System.Drawing.Color.White;
			startButton.Location = new System.Drawing.Point(123, 247);
			startButton.Name = StringTable.GetText256();
			startButton.Size = new System.Drawing.Size(203, 32);
			startButton.TabIndex = 69;
			startButton.Text = StringTable.GetText257();
			startButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			startButton.UseVisualStyleBackColor = false;
			startButton.Click += new System.EventHandler(StartButton_Click);
			ExchangeServerLbl.AutoSize = true;
			ExchangeServerLbl.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			ExchangeServerLbl.ForeColor = System.Drawing.Color.Crimson;
			ExchangeServerLbl.Location = new System.Drawing.Point(12, 225);
			ExchangeServerLbl.Name = StringTable.GetText30();
			ExchangeServerLbl.Size = new System.Drawing.Size(305, 13);
			ExchangeServerLbl.TabIndex = 68;
			ExchangeServerLbl.Text = StringTable.GetText258();
			OL2019Lbl.AutoSize = true;
			OL2019Lbl.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			OL2019Lbl.ForeColor = System.Drawing.Color.Crimson;
			OL2019Lbl.Location = new System.Drawing.Point(11, 207);
			OL2019Lbl.Name = StringTable.GetText107();
			OL2019Lbl.Size = new System.Drawing.Size(352, 13);
			OL2019Lbl.TabIndex = 66;
			OL2019Lbl.Text = StringTable.GetText259();
			ExchUsernameLbl.AutoSize = true;
			ExchUsernameLbl.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			ExchUsernameLbl.ForeColor = System.Drawing.Color.Crimson;
			ExchUsernameLbl.Location = new System.Drawing.Point(11, 188);
			ExchUsernameLbl.Name = StringTable.GetText15();
			ExchUsernameLbl.Size = new System.Drawing.Size(183, 13);
			ExchUsernameLbl.TabIndex = 65;
			ExchUsernameLbl.Text = StringTable.GetText260();
			connectionStatusLabel.AutoSize = true;
			connectionStatusLabel.BackColor = System.Drawing.Color.Transparent;
			connectionStatusLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
			connectionStatusLabel.Location = new System.Drawing.Point(125, 170);
			connectionStatusLabel.Name = StringTable.GetText261();
			connectionStatusLabel.Size = new System.Drawing.Size(52, 13);
			connectionStatusLabel.TabIndex = 64;
			connectionStatusLabel.Text = StringTable.GetText116();
			portLabel.AutoSize = true;
			portLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			portLabel.Location = new System.Drawing.Point(10, 141);
			portLabel.Name = StringTable.GetText129();
			portLabel.Size = new System.Drawing.Size(46, 17);
			portLabel.TabIndex = 62;
			portLabel.Text = StringTable.GetText262();
			portTextBox.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			portTextBox.Location = new System.Drawing.Point(123, 141);
			portTextBox.Name = StringTable.GetText263();
			portTextBox.Size = new System.Drawing.Size(351, 23);
			portTextBox.TabIndex = 61;
			portTextBox.Text = StringTable.GetText264();
			hostTextBox.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			hostTextBox.Location = new System.Drawing.Point(123, 15);
			hostTextBox.Name = StringTable.GetText265();
			hostTextBox.Size = new System.Drawing.Size(351, 23);
			hostTextBox.TabIndex = 58;
			hostTextBox.Text = StringTable.GetText266();
			encryptionLabel.AutoSize = true;
			encryptionLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			encryptionLabel.Location = new System.Drawing.Point(6, 105);
			encryptionLabel.Name = StringTable.GetText267();
			encryptionLabel.Size = new System.Drawing.Size(113, 17);
			encryptionLabel.TabIndex = 60;
			encryptionLabel.Text = StringTable.GetText268();
			encryptionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			encryptionComboBox.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			encryptionComboBox.FormattingEnabled = true;
			encryptionComboBox.Items.AddRange(new object[5]
			{
				StringTable.GetText202(),
				StringTable.GetText203(),
				StringTable.GetText204(),
				StringTable.GetText205(),
				StringTable.GetText206()
			});
			encryptionComboBox.Location = new System.Drawing.Point(123, 102);
			encryptionComboBox.Name = StringTable.GetText269();
			encryptionComboBox.Size = new System.Drawing.Size(351, 25);
			encryptionComboBox.TabIndex = 59;
			userNameLabel.AutoSize = true;
			userNameLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			userNameLabel.Location = new System.Drawing.Point(6, 47);
			userNameLabel.Name = StringTable.GetText33();
			userNameLabel.Size = new System.Drawing.Size(102, 17);
			userNameLabel.TabIndex = 53;
			userNameLabel.Text = StringTable.GetText270();
			serverNameLabel.AutoSize = true;
			serverNameLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			serverNameLabel.Location = new System.Drawing.Point(3, 15);
			serverNameLabel.Name = StringTable.GetText127();
			serverNameLabel.Size = new System.Drawing.Size(92, 17);
			serverNameLabel.TabIndex = 57;
			serverNameLabel.Text = StringTable.GetText271();
			passwordLabel.AutoSize = true;
			passwordLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			passwordLabel.Location = new System.Drawing.Point(6, 79);
			passwordLabel.Name = StringTable.GetText272();
			passwordLabel.Size = new System.Drawing.Size(110, 17);
			passwordLabel.TabIndex = 54;
			passwordLabel.Text = StringTable.GetText273();
			passwordTextBox.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			passwordTextBox.Location = new System.Drawing.Point(123, 73);
			passwordTextBox.Name = StringTable.GetText274();
			passwordTextBox.Size = new System.Drawing.Size(351, 23);
			passwordTextBox.TabIndex = 56;
			passwordTextBox.UseSystemPasswordChar = true;
			userNameTextBox.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			userNameTextBox.Location = new System.Drawing.Point(123, 44);
			userNameTextBox.Name = StringTable.GetText275();
			userNameTextBox.Size = new System.Drawing.Size(351, 23);
			userNameTextBox.TabIndex = 55;
			dateRangeLabel.AutoSize = true;
			dateRangeLabel.Location = new System.Drawing.Point(233, 74);
			dateRangeLabel.Name = StringTable.GetText276();
			dateRangeLabel.Size = new System.Drawing.Size(152, 13);
			dateRangeLabel.TabIndex = 23;
			dateRangeLabel.Text = StringTable.GetText277();
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			BackColor = System.Drawing.Color.White;
			base.ClientSize = new System.Drawing.Size(725, 674);
			base.Controls.Add(dateRangeLabel);
			base.Controls.Add(connectionPanel);
			base.Controls.Add(folderTreeView);
			base.Controls.Add(OutputLabel);
			base.Controls.Add(mailboxListView);
			base.Controls.Add(bannerPictureBox);
			base.Controls.Add(statusGroupBox);
			base.Controls.Add(filterGroupBox);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.Icon = (System.Drawing.Icon)resources.GetObject(StringTable.GetText23());
			MaximizeBox = false;
			MinimizeBox = false;
			base.Name = StringTable.GetText278();
			Text = StringTable.GetText279();
			base.Load += new System.EventHandler(MailboxSyncForm_Load);
			filterGroupBox.ResumeLayout(false);
			ImapGroupBox.ResumeLayout(false);
			ImapGroupBox.PerformLayout();
			statusGroupBox.ResumeLayout(false);
			statusGroupBox.PerformLayout();
			waitPanel.ResumeLayout(false);
			waitPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)bannerPictureBox).EndInit();
			((System.ComponentModel.ISupportInitialize)mailboxListView).EndInit();
			connectionPanel.ResumeLayout(false);
			connectionPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Locks the tree and the convert button and shows the wait panel for the length of a sync;
		/// EnableControls undoes each step.
		/// </summary>
		private void DisableControls()
		{
			convertButton.Enabled = false;
			waitPanel.Visible = true;
			loadingCircle.Active = true;
			folderTreeView.Enabled = false;
		}

		/// <summary>
		/// Sets the cancel text to the GetText171 entry; CancelButton_Click closes the form
		/// whenever the text differs from the GetText53 entry.
		/// </summary>
		private void EnableControls()
		{
			convertButton.Enabled = true;
			folderTreeView.Enabled = true;
			progressBar.Value = 0;
			cancelButton.Text = StringTable.GetText171();
			waitPanel.Visible = false;
			loadingCircle.Active = false;
			folderLabel.Text = StringTable.GetText200();
			statusLabel.Text = StringTable.GetText201();
		}
	}
}
