using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using MRG.Controls.UI;
using BrightIdeasSoftware;
using dramezo;

using Aspose.Email.Mapi;
using Aspose.Email.Calendar;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
namespace App.Records
{
    public class ExportForm : Form
    {
        /// <summary>
        /// Format key chosen in the format list. RunExport compares it with StringTable texts to
        /// pick its output branch, and the mbox branch also appends it to each mbox file name.
        /// </summary>
        private string selectedFormat;
		/// <summary>
		/// Output root set by OnBrowseClick to a new time-stamped subfolder. OnConvertClick will
		/// not start while it is null or equal to StringTable.GetText2().
		/// </summary>
		private string outputFolder;
		private Document document;
		private Thread workerThread;
		private ThreadStart workerThreadStart;
		private PersonalStorage sourceStore;
		/// <summary>
		/// PST being written. OpenPersonalStorage replaces it and CloseStore disposes it, including
		/// at each split rollover.
		/// </summary>
		private PersonalStorage pstStore;
		/// <summary>
		/// Folder inside pstStore that receives the current source folder's items. It belongs to
		/// one PST file, so it is rebuilt after every open or rollover.
		/// </summary>
		private FolderInfo currentPstFolder;
		/// <summary>
		/// Standard folders created by OpenPersonalStorage. A contact, calendar or task whose type
		/// does not match currentPstFolder's container class goes to the matching one of these.
		/// </summary>
		private FolderInfo calendarFolder;
		private FolderInfo contactsFolder;
		private FolderInfo journalFolder;
		private FolderInfo notesFolder;
		private FolderInfo tasksFolder;
		private string statusMessage;
		/// <summary>
		/// Counter added to the PST name when splitting. RunExport resets it to 0 for each mailbox
		/// and BuildOutputFileName increments it after each use, so the parts are numbered 0, 1, 2
		/// and so on.
		/// </summary>
		private int splitIndex;
		/// <summary>
		/// Name of the current PST file and of its store, set by BuildOutputFileName and read by
		/// OpenPersonalStorage.
		/// </summary>
		private string storeDisplayName;
		private string sourceFile;
		/// <summary>
		/// Full path of the PST that is open now, recorded by BuildOutputFileName so the split
		/// check can measure its size.
		/// </summary>
		private string currentPstPath;
		private int exportedCount;
		private int totalCount;
		private string logFilePath;
		private StreamWriter logWriter;
		private MailImport.MailConverter mailConverter;
		private TreeView folderTree;
		private string rootName;
		private TreeNode currentNode;
		/// <summary>
		/// Set by OnCancelClick while an export runs. RunExport clears it at the start and checks
		/// it before each mailbox, before each folder and after each item.
		/// </summary>
		private bool cancelRequested;
		private List<Mailbox> mailboxes;
		private List<MailboxFolder> allFolders;
		/// <summary>
		/// Checked folders of the mailbox being exported, as returned by GetSelectedFolders.
		/// </summary>
		public List<MailboxFolder> CurrentFolders;
		private EdbMailboxExporter messageReader;
		private string currentMailboxName;
		/// <summary>
		/// Text removed from tree node paths when GetSelectedFolders builds a folder's path.
		/// </summary>
		private string folderPrefix;
		private List<MailboxFolder> checkedFolders;
		private bool isDragging;
		private System.Drawing.Point lastLocation;
		private ActivationState uiStrings;
		/// <summary>
		/// Cursor offset inside the form when a drag starts, so the form moves with the point that
		/// was grabbed.
		/// </summary>
		private System.Drawing.Point dragOffset;
		/// <summary>
		/// Flat list of tree nodes that IsNodeChecked searches. BuildFolderTree fills it first and
		/// OnFormLoad then adds the caller's tree, so for equal paths the form's own nodes are
		/// found first.
		/// </summary>
		private List<TreeNode> allNodes;
		/// <summary>
		/// The format rows shown in formatListView, built in OnFormLoad.
		/// </summary>
		private List<ExportDataOption> exportOptions;
		private string exportPath;
	    private System.ComponentModel.IContainer components;
		private TextBox outputPathTextBox;
		private GroupBox outputGroupBox;
		private LinkLabel helpLinkLabel;
		private Button browseButton;
		private Button convertButton;
		private Button cancelButton;
		private ProgressBar progressBar;
		private FolderBrowserDialog folderBrowserDialog;
		private LinkLabel statusLinkLabel;
		private TreeView folderTreeView;
		private ImageList folderImageList;
		private LinkLabel formatLinkLabel;
		private CheckBox splitCheckBox;
		private Label sizeUnitLabel;
		private GroupBox splitGroupBox;
		private Label splitSizeLabel;
		private ComboBox splitSizeComboBox;
		private CheckBox singleMboxCheckBox;
		private GroupBox progressGroupBox;
		private Panel loadingPanel;
		private LoadingCircle loadingCircle;
		private Label loadingLabel;
		private GroupBox dateFilterGroupBox;
		private CheckBox dateFilterCheckBox;
		private Label toDateLabel;
		private Label fromDateLabel;
		private DateTimePicker toDatePicker;
		private DateTimePicker fromDatePicker;
		private FastObjectListView formatListView;
		private OLVColumn formatColumn;
		private OLVColumn descriptionColumn;
		private Label currentFolderLabel;
		private GroupBox mailboxGroupBox;

		// Properties
		public void SetFolderTree(TreeView value){
			folderTree = value;
		}
		public TreeView GetFolderTree(){
			return folderTree;
		}
		/// <summary>
		/// Compared with StringTable texts in two places: OnConvertClick shows a notice when it
		/// differs from GetText1351, and RunExport stops each folder after 30 items when it equals
		/// GetText194.
		/// </summary>
		public void SetRootName(string value){
			rootName = value;
		}
		public string GetRootName(){
			return rootName;
		}
		/// <summary>
		/// Mailboxes to export, iterated by BuildFolderTree and RunExport. When this is null,
		/// RunExport disables the controls and exports nothing.
		/// </summary>
		public void SetMailboxes(List<Mailbox> value){
			mailboxes = value;
		}
		public List<Mailbox> GetMailboxes(){
			return mailboxes;
		}
		/// <summary>
		/// Folder list scanned by GetSelectedFolders, which replaces it with each mailbox's
		/// FolderList when that list is present.
		/// </summary>
		public void SetAllFolders(List<MailboxFolder> value){
			allFolders = value;
		}
		public List<MailboxFolder> GetAllFolders(){
			return allFolders;
		}
		/// <summary>
		/// Reader that RunExport uses to list headers, fill in item content and convert items to
		/// Mapi objects. It must be set before Convert is pressed.
		/// </summary>
		public void SetMessageReader(EdbMailboxExporter value){
			messageReader = value;
		}
		public EdbMailboxExporter GetMessageReader(){
			return messageReader;
		}
		/// <summary>
		/// Sanitized name of the mailbox being exported. It names the mailbox's output files and
		/// folders, and it is the text split off the front of folder paths.
		/// </summary>
		public void SetCurrentMailboxName(string value){
			currentMailboxName = value;
		}
		public string GetCurrentMailboxName(){
			return currentMailboxName;
		}
		public void SetFolderPrefix(string value){
			folderPrefix = value;
		}
		public string GetFolderPrefix(){
			return folderPrefix;
		}
		/// <summary>
		/// Per-mailbox folder list that BuildFolderTree fills from xFolderList and IsFolderChecked
		/// searches.
		/// </summary>
		public void SetCheckedFolders(List<MailboxFolder> value){
			checkedFolders = value;
		}
		public List<MailboxFolder> GetCheckedFolders(){
			return checkedFolders;
		}
		/// <summary>
		/// Source of the product title shown in message boxes.
		/// </summary>
		public void SetUiStrings(ActivationState value){
			uiStrings = value;
		}
		public ActivationState GetUiStrings(){
			return uiStrings;
		}
		/// <summary>
		/// Directory passed to MailExporter. DeleteDirectory removes it before each folder in the
		/// per-item and mbox branches.
		/// </summary>
		public void SetExportPath(string value){
			exportPath = value;
		}
		public string GetExportPath(){
			return exportPath;
		}
		/// <summary>
		/// Sets the default format and status text before InitializeComponent builds the controls.
		/// OnFormLoad sets selectedFormat again after the list view has changed it.
		/// </summary>
		public ExportForm(){
			selectedFormat = StringTable.GetText1038();
			statusMessage = StringTable.GetText2();
            dragOffset = new System.Drawing.Point(0, 0);
			allNodes = new List<TreeNode>();
			exportOptions = new List<ExportDataOption>();
			InitializeComponent();
		}

		/// <summary>
		/// Starts a drag by remembering where inside the form the mouse button was pressed.
		/// </summary>
		private void OnFormMouseDown(object sender, MouseEventArgs e){
			isDragging = true;
			dragOffset = new System.Drawing.Point(e.X, e.Y);
		}
		private void OnFormMouseUp(object sender, MouseEventArgs e){
			isDragging = false;
		}
		/// <summary>
		/// While dragging, places the form so the grabbed point stays under the cursor. For
		/// example, pressed at (10, 5) with the cursor now at screen (300, 200) gives Location
		/// (290, 195).
		/// </summary>
		private void OnFormMouseMove(object sender, MouseEventArgs e){
			if(isDragging){
				var screenPoint = PointToScreen(e.Location);
                Location = new System.Drawing.Point (screenPoint.X - dragOffset.X, screenPoint.Y - dragOffset.Y);
			}
		}
		/// <summary>
		/// Reports whether a COM type exists for the ProgID StringTable.GetText1422(). If it does
		/// not, it opens a CurrentUser registry key and, only when maxVersion ends non-zero,
		/// retries with a ProgID built from GetText1424() and the version text with one substring
		/// replaced. Every exception is swallowed, so the result is false unless a type was found
		/// before the failure.
		/// </summary>
		private bool IsOutlookInstalled(){
	        Type outlookType = null;
			try{
				outlookType = Type.GetTypeFromProgID(StringTable.GetText1422(), false);
				if (outlookType == null){
					RegistryKey key = null;
					try{
						key = Registry.CurrentUser.OpenSubKey(StringTable.GetText1423(), false);
						if (key != null){
							double maxVersion = 0.0;
							double version = 0.0;
							string[] names = key.GetSubKeyNames();
							for (int i = 0; i < names.Length; i++){
								if (version > maxVersion){
									maxVersion = version;
								}
							}
							key.Close();
							if (maxVersion != 0.0){
								outlookType = Type.GetTypeFromProgID(StringTable.GetText1424() + maxVersion.ToString().Replace(StringTable.GetText295(), StringTable.GetText618()), false);
							}
						}
					}
					catch (Exception){
						if (key != null){
							key.Close();
						}
					}
				}
			}
			catch (Exception){}
			return outlookType != null;
		}
		/// <summary>
		/// Colours currentNode dark green, selects it, writes the folder status, and sets the
		/// progress maximum to total + 1. ShowMessageProgress can then set Value up to total
		/// without passing the limit; for example, 40 messages gives Maximum 41. Runs directly or
		/// through Invoke, depending on the calling thread.
		/// </summary>
		private void ShowFolderProgress(string folderName, int total){
			if (progressBar.InvokeRequired){
                progressBar.Invoke(new MethodInvoker(() =>
                {
                    currentNode.ForeColor = System.Drawing.Color.DarkGreen;
                    folderTreeView.SelectedNode = currentNode;
                    progressBar.Maximum = total + 1;
                    statusLinkLabel.Text = StringTable.GetText186() + folderName + StringTable.GetText187();
                }));
			}else {
                currentNode.ForeColor = System.Drawing.Color.DarkGreen;
                this.folderTreeView.SelectedNode = this.currentNode;
				this.statusLinkLabel.Text = StringTable.GetText186() + folderName + StringTable.GetText187();
				this.progressBar.Maximum = total + 1;
			}
		}
		/// <summary>
		/// Called after each item. From a worker thread it sets progressBar.Value to current and,
		/// when subject is non-null, writes a status line built from StringTable pieces, current,
		/// total and subject. On the UI thread only the label is updated.
		/// </summary>
		private void ShowMessageProgress(int current, int total, string subject){
			if (convertButton.InvokeRequired){
                convertButton.Invoke(new MethodInvoker(() =>
                {
                    progressBar.Value = current;
                    if (subject != null)
                    {
                        statusLinkLabel.Text = StringTable.GetText188() + current.ToString() + StringTable.GetText184() + total.ToString() + StringTable.GetText189() + subject + StringTable.GetText187();
                    }
                }));
			}else {
                if (subject != null)
                {
                    statusLinkLabel.Text = StringTable.GetText188() + current.ToString() + StringTable.GetText184() + total.ToString() + StringTable.GetText189() + subject + StringTable.GetText187();
                }
			}
		}
		/// <summary>
		/// Returns the mailbox's checked folders. It first replaces allFolders with
		/// mailbox.FolderList when that list is non-null, then keeps folders whose mailbox_id
		/// matches and whose tree node exists and is checked. The scan runs through Invoke when
		/// called from the worker, because it reads node state. Any exception returns the list
		/// built so far.
		/// </summary>
		private List<MailboxFolder> GetSelectedFolders(Mailbox mailbox){
			List<MailboxFolder> selected = new List<MailboxFolder>();
			if (mailbox.FolderList != null){
				SetAllFolders(mailbox.FolderList);
			}
			try{
				if (progressBar.InvokeRequired){
                    progressBar.Invoke(new MethodInvoker(() =>
                    {
                        if (GetAllFolders() != null)
                        {
                            foreach (MailboxFolder folder in GetAllFolders())
                            {
                                if (folder.mailbox_id == mailbox.mailbox_id)
                                {
                                    if (folder.folder_node != null && folder.folder_node.Checked)
                                    {
                                        // A folder without a path gets one from its node's
                                        // FullPath: GetFolderPrefix() is replaced by GetText2()
                                        // and GetText190 by GetText185. The result is stored on
                                        // the folder and reused on later runs.
                                        if (string.IsNullOrEmpty(folder.folderPath))
                                        {
                                            string nodePath = folder.folder_node.FullPath;
                                            nodePath = nodePath.Replace(GetFolderPrefix(), StringTable.GetText2());
                                            nodePath = nodePath.Replace(StringTable.GetText190(), StringTable.GetText185());
                                            folder.folderPath = nodePath;
                                        }
                                        selected.Add(folder);
                                    }
                                }
                            }
                        }
                    }));
				}else if (GetAllFolders() != null){
					foreach (MailboxFolder folder in GetAllFolders()){
						if (folder.mailbox_id == mailbox.mailbox_id){
							if (folder.folder_node != null && folder.folder_node.Checked){
								if (string.IsNullOrEmpty(folder.folderPath)){
									string nodePath = folder.folder_node.FullPath;
									nodePath = nodePath.Replace(GetFolderPrefix(), StringTable.GetText2());
									nodePath = nodePath.Replace(StringTable.GetText190(), StringTable.GetText185());
									folder.folderPath = nodePath;
								}
								selected.Add(folder);
							}
						}
					}
				}
			}catch(Exception){}
			return selected;
		}
		/// <summary>
		/// Appends each segment of relativePath to basePath, splitting on both '\' and '/'. It
		/// skips empty segments, segments made only of spaces and dots (such as "." and ".."), and
		/// rooted segments such as "C:". For example, CombinePath(@"C:\out", @"\Inbox\..\Sub")
		/// gives C:\out\Inbox\Sub. A null or empty relativePath returns basePath unchanged.
		/// </summary>
		private string CombinePath(string basePath, string relativePath){
			if (!string.IsNullOrEmpty(relativePath)){
				string[] parts = relativePath.Split(new char[]{'\\', '/'});
				for (int i = 0; i < parts.Length; i++){
					string part = parts[i];
					if (!string.IsNullOrEmpty(part) && part.TrimEnd(' ', '.').Length > 0 && !System.IO.Path.IsPathRooted(part)){
						basePath = System.IO.Path.Combine(basePath, part);
					}
				}
			}
			return basePath;
		}
		/// <summary>
		/// Handles the convert button and requires outputFolder to be chosen first. While the
		/// button shows its initial text GetText1349, it relabels cancelButton to GetText53, which
		/// OnCancelClick reads as "export running", and starts RunExport on a BackgroundWorker so
		/// the dialog stays responsive. With any other button text the click closes the form.
		/// </summary>
		private void OnConvertClick(object sender, EventArgs e){
			try{
                exportedCount = 0;
				if (outputFolder == StringTable.GetText2() || outputFolder == null){
					MessageBox.Show(StringTable.GetText1425(), GetUiStrings().GetProductTitle());
				}else{
					if (convertButton.Text == StringTable.GetText1349()){
						// This check only shows a notice; the export below starts either way.
						if (GetRootName() != StringTable.GetText1351()){
							MessageBox.Show(StringTable.GetText1426(), GetUiStrings().GetProductTitle());
						}
                        try
                        {
                            cancelButton.Text = StringTable.GetText53();
                            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                            worker.DoWork += RunExport;
                            worker.RunWorkerAsync();
                        }
                        catch {
                        }
					}else{
						Close();
					}
				}
			}catch(Exception ex){
				MessageBox.Show(ex.Message, GetUiStrings().GetProductTitle());
			}
		}
		/// <summary>
		/// Both bounds are excluded, so a value equal to start or end returns false.
		/// </summary>
		private bool IsBetween(DateTime value, DateTime start, DateTime end){
			return start < value && value < end;
		}
		/// <summary>
		/// Returns the Checked state of the first node in allNodes whose FullPath equals fullPath,
		/// or false when no node matches. An exception from a node is ignored and the scan goes on.
		/// </summary>
		private bool IsNodeChecked(string fullPath){
			bool isChecked = false;
			foreach (TreeNode node in allNodes){
				try{
					if (node.FullPath == fullPath){
						if (node.Checked){
							isChecked = true;
						}else{
							isChecked = false;
						}
						break;
					}
				}
				catch (Exception){}
			}
			return isChecked;
		}
		/// <summary>
		/// Sets Checked on every descendant, depth first. A leaf returns false and nothing returns
		/// true, so the early exit never fires: the whole subtree is visited and the result is
		/// always false.
		/// </summary>
		private bool SetChildNodesChecked(TreeNode node, bool isChecked){
			if (node.Nodes.Count == 0){
				return false;
			}
			foreach(TreeNode child in node.Nodes){
				child.Checked = isChecked;
				if (SetChildNodesChecked(child, isChecked)){
					return true;
				}
			}
			return false;
		}
        /// <summary>
        /// When a node is checked or unchecked, gives all its descendants the same state between
        /// BeginUpdate and EndUpdate, so the tree redraws once. Setting mailboxNode.Checked in
        /// BuildFolderTree runs this handler, which is how a whole mailbox becomes checked.
        /// </summary>
        private void OnFolderTreeAfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e){
            folderTreeView.Invoke(new MethodInvoker (() => {
                folderTreeView.BeginUpdate();
            }));
			if (e.Node.Checked){
				SetChildNodesChecked(e.Node, true);
			}else{
				SetChildNodesChecked(e.Node, false);
			}
            folderTreeView.Invoke(new MethodInvoker(() => {
                folderTreeView.EndUpdate();
            }));
        }
		/// <summary>
		/// True when checkedFolders holds a folder whose node has the same FullPath as node and is
		/// checked. False when the list is null or nothing matches.
		/// </summary>
		private bool IsFolderChecked(TreeNode node){
			bool isChecked = false;
			if (GetCheckedFolders() != null){
				foreach(MailboxFolder folder in GetCheckedFolders()){
					if (node.FullPath == folder.folder_node.FullPath && folder.folder_node.Checked){
						isChecked = true;
						break;
					}
				}
			}
			return isChecked;
		}

        /// <summary>
        /// Best-effort delete. Files and, when recursive is set, subfolders are removed one by one,
        /// with each failure ignored, and then the folder itself. Returns false only when dir does
        /// not exist or an outer exception escapes; otherwise it returns true even if something
        /// could not be deleted.
        /// </summary>
        public static bool DeleteDirectory(string dir, bool recursive)
        {
            try
            {
                if (!Directory.Exists(dir))
                {
                    return false;
                }
                try
                {
                    foreach (string file in Directory.GetFiles(dir))
                    {
                        try
                        {
                            File.Delete(file);
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }
                if (recursive)
                {
                    try
                    {
                        foreach (string subDirectory in Directory.GetDirectories(dir))
                        {
                            try
                            {
                                DeleteDirectory(subDirectory, recursive);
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
                    Directory.Delete(dir);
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
		/// Splits on every character in Path.GetInvalidFileNameChars() and joins the pieces with
		/// StringTable.GetText731(), which replaces each invalid character with that text. A name
		/// with no invalid characters comes back unchanged.
		/// </summary>
		public string SanitizeFileName(string name){
      	    return string.Join(StringTable.GetText731(), name.Split(System.IO.Path.GetInvalidFileNameChars()));
		}
		/// <summary>
		/// Returns the file length in bytes, or 0 when the file cannot be read, so a failed lookup
		/// never triggers a split.
		/// </summary>
		private long GetFileSize(string path){
			long size = 0;
			try{
				System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
				size = fileInfo.Length;
			}
			catch (Exception){}
			return size;
		}
		/// <summary>
		/// BackgroundWorker body. It disables the input groups on the UI thread and reads the
		/// chosen split size there. Then, for each mailbox, it gathers the checked folders and
		/// exports them in the branch chosen by selectedFormat. Each folder and each item has its
		/// own catch, so a failed item is skipped and the export goes on. At the end it restores
		/// the controls and opens outputFolder in the shell.
		/// </summary>
		public void RunExport(object sender, DoWorkEventArgs e){
			// Fallback used if the combo text is never read; it maps to 1 GiB below.
			string splitSizeText = StringTable.GetText1427();
			GetMessageReader().SetProgress(null);
			// Gives the reader the status label before any reading starts.
			GetMessageReader().SetPathLabel(statusLinkLabel);
			
			if (convertButton.InvokeRequired){
                MethodInvoker disableControls = new MethodInvoker(delegate
                {
                    convertButton.Enabled = false;
                    mailboxGroupBox.Enabled = false;
                    outputGroupBox.Enabled = false;
                    splitGroupBox.Enabled = false;
                    splitSizeText = splitSizeComboBox.Text;
                    loadingPanel.Visible = true;
                    loadingCircle.Active = true;
                });
                convertButton.Invoke(disableControls);
			}else{
				convertButton.Enabled = false;
				outputGroupBox.Enabled = false;
				splitGroupBox.Enabled = false;
				mailboxGroupBox.Enabled = false;
				splitSizeText = splitSizeComboBox.Text;
				loadingPanel.Visible = true;
				loadingCircle.Active = true;
			}
			
			if (GetMailboxes() != null){
				try{
					cancelRequested = false;
					// Turns the combo text into a byte limit. Each value is a multiple of 1024 ×
					// 1024: 104857600 is 100 MiB, 209715200 is 200 MiB, 524288000 is 500 MiB, then
					// 1 GiB (1073741824) up to 10 GiB, and finally 15 GiB (16106127360). Text that
					// matches no entry keeps the 200 MiB default. The texts must match the items
					// InitializeComponent adds to splitSizeComboBox, which are in the same order.
					long maxPstSize = 209715200L;
					if (splitSizeText == StringTable.GetText1428()){
						maxPstSize = 104857600L;
					}else if (splitSizeText == StringTable.GetText1429()){
						maxPstSize = 209715200L;
					}else if (splitSizeText == StringTable.GetText1430()){
						maxPstSize = 524288000L;
					}else if (splitSizeText == StringTable.GetText1427()){
						maxPstSize = 1073741824L;
					}else if (splitSizeText == StringTable.GetText1431()){
						maxPstSize = 2147483648L;
					}else if (splitSizeText == StringTable.GetText1432()){
						maxPstSize = 3221225472L;
					}else if (splitSizeText == StringTable.GetText1433()){
						maxPstSize = 4294967296L;
					}else if (splitSizeText == StringTable.GetText1434()){
						maxPstSize = 5368709120L;
					}else if (splitSizeText == StringTable.GetText1435()){
						maxPstSize = 6442450944L;
					}else if (splitSizeText == StringTable.GetText1436()){
						maxPstSize = 7516192768L;
					}else if (splitSizeText == StringTable.GetText1437()){
						maxPstSize = 8589934592L;
					}else if (splitSizeText == StringTable.GetText1438()){
						maxPstSize = 9663676416L;
					}else if (splitSizeText == StringTable.GetText1439()){
						maxPstSize = 10737418240L;
					}else if (splitSizeText == StringTable.GetText1440()){
						maxPstSize = 16106127360L;
					}
					
					// Each mailbox is handled on its own: its name is sanitized for file use, its
					// checked folders are gathered, and the split counter restarts at 0.
					foreach (Mailbox mailbox in GetMailboxes()){
						if (cancelRequested){
							break;
						}
						SetCurrentMailboxName (SanitizeFileName(mailbox.mailbox_name));
						CurrentFolders = GetSelectedFolders(mailbox);
						splitIndex = 0;
						// PST branch: one store per mailbox, or per split part. No file is created
						// for a mailbox with no checked folders.
						if (StringTable.GetText1038() == selectedFormat){
							if (CurrentFolders.Count > 0){
								// BuildOutputFileName runs first, as the argument, and sets
								// storeDisplayName and currentPstPath, which OpenPersonalStorage
								// and the size check depend on.
								OpenPersonalStorage(BuildOutputFileName(outputFolder), GetCurrentMailboxName());
								foreach(MailboxFolder folder in CurrentFolders){
									if (folder.folder_node != null){
										currentNode = folder.folder_node;
										// Skips folders whose node is unchecked; IsNodeChecked
										// reads the first node in allNodes with this FullPath.
										if (IsNodeChecked(folder.folder_node.FullPath) && cancelRequested != true){
											try{
												string folderPath = folder.folderPath;
												// Keeps only the text after the first occurrence of
												// the mailbox name. For example, with mailbox "MB",
												// "MB\Inbox\Sub" becomes "\Inbox\Sub", and
												// CombinePath below turns that into "MB\Inbox\Sub"
												// for display and PST placement.
												if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(GetCurrentMailboxName())){
													folderPath = folderPath.Split(new[]{GetCurrentMailboxName()}, 2, StringSplitOptions.None)[1];
												}
												int messageCount = 0;
												string displayPath = folderPath;
												if (!folderPath.StartsWith(GetCurrentMailboxName(), StringComparison.Ordinal)){
													displayPath = CombinePath(GetCurrentMailboxName(), folderPath);
												}
                                                if (statusLinkLabel.InvokeRequired)
                                                {
                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
                                                    {
                                                        currentFolderLabel.Text = StringTable.GetText192() + displayPath;
                                                        statusLinkLabel.Text = StringTable.GetText193();
                                                    }));
                                                }
                                                else {
                                                    currentFolderLabel.Text = StringTable.GetText192() + displayPath;
                                                    statusLinkLabel.Text = StringTable.GetText193();
                                                }

												List<MailBoxMessageHeader> headers = GetMessageReader().GetMessageHeaders(folder, mailbox);
												try{
													// If headers is null, messageCount stays 0 and the
													// Count test below throws into the folder's catch.
													messageCount = headers.Count;
												}catch {
												}
												ShowFolderProgress(folderPath, messageCount);
												// Finds or creates the matching PST folder chain.
												// GetOrCreatePstFolder removes the mailbox name, so
												// the folders sit under the store root.
												currentPstFolder = GetOrCreatePstFolder(displayPath, folder.folder_class, mailbox.mailbox_name);
												if (headers.Count > 0){
													int processed = 0;
													int sinceSizeCheck = 0;
													foreach(MailBoxMessageHeader header in headers){
														// The size check runs only when splitting is on, and
														// only every 31 items. sinceSizeCheck starts at 0
														// and the check runs once it exceeds 30, which is
														// before the 32nd item and then every 31 items
														// after. When the file has reached maxPstSize, the
														// store is closed, a new file with the next
														// splitIndex is opened, and the same folder chain is
														// rebuilt in it, so one folder can span several
														// parts.
														if (splitCheckBox.Checked && maxPstSize!=0L && maxPstSize > 0L && sinceSizeCheck > 30){
															try{
																if (GetFileSize(currentPstPath)>=maxPstSize){
                                                                    this.CloseStore ();
																	OpenPersonalStorage(BuildOutputFileName(outputFolder), GetCurrentMailboxName());
																	currentPstFolder = GetOrCreatePstFolder(displayPath, folder.folder_class, mailbox.mailbox_name);
																}
															}catch {
															}
															sinceSizeCheck = 0;
														}
														MapiMessage message = null;							
														try{
															// Fills in the header's content in one of three
															// ways, chosen by the reader's server-version text.
															// Two versions use BuildMessageInfo(header), a third
															// uses PopulateMessage, and any other uses
															// BuildMessageInfo(header, folder).
															if (GetMessageReader().GetServerVersion() == StringTable.GetText195() || GetMessageReader().GetServerVersion() == StringTable.GetText196()){
																GetMessageReader().BuildMessageInfo (header);
															}else if (GetMessageReader().GetServerVersion() == StringTable.GetText197()){
																GetMessageReader().PopulateMessage (header, folder, mailbox);
															}else{
																GetMessageReader().BuildMessageInfo (header, folder);
															}
															// The item type comes from substring tests on the
															// lowercased message_type: GetText172, GetText198
															// and GetText199 select contact, calendar and task
															// conversion, and anything else is converted as a
															// message. Each non-message item goes into
															// currentPstFolder only when its container class
															// matches, and otherwise into the predefined folder
															// created by OpenPersonalStorage.
															if (header.message_type.ToLower().Contains(StringTable.GetText172())){
																MapiContact contact = GetMessageReader().ConvertContact (header);
																if (contact != null){
																	if (currentPstFolder.ContainerClass == StringTable.GetText153()){
																		currentPstFolder.AddMapiMessageItem (contact);
																	}else{
																		contactsFolder.AddMapiMessageItem (contact);
																	}
																}
															}else if (header.message_type.ToLower().Contains(StringTable.GetText198())){
																MapiCalendar calendar = GetMessageReader().ToMapiCalendar (header);
																if (calendar != null){
																	if (currentPstFolder.ContainerClass == StringTable.GetText156()){
																		currentPstFolder.AddMapiMessageItem (calendar);
																	}else{
																		calendarFolder.AddMapiMessageItem (calendar);
																	}
																}
															}else if (header.message_type.ToLower().Contains(StringTable.GetText199())){
																MapiTask task = GetMessageReader().ToMapiTask (header);
																if (task != null){
																	if (currentPstFolder.ContainerClass == StringTable.GetText167()){
																		currentPstFolder.AddMapiMessageItem (task);
																	}else{
																		tasksFolder.AddMapiMessageItem (task);
																	}
																}
															}else{
																message = GetMessageReader().ConvertMessage (header);
																// Only messages go through the date filter. With the
																// box checked, a message is kept only when its
																// DeliveryTime lies strictly between the two picker
																// values.
																if (message != null && (!dateFilterCheckBox.Checked || IsBetween(message.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))){
																	currentPstFolder.AddMessage (message);
																}
															}
														}catch(Exception){}
														processed++;
														sinceSizeCheck++;
														if (header.message_subject != null){
															ShowMessageProgress (processed, messageCount, header.message_subject);															
														}
														// Drops the content held on the header before moving
														// on, so already-processed items do not stay in
														// memory.
														header.messageInfo = null;
														// Stops this folder on cancel, or after the 30th
														// item when the root name equals GetText194.
														// processed is incremented before this test, so
														// exactly 30 items are handled.
														if (cancelRequested || (GetRootName() == StringTable.GetText194() && processed > 29)){
															break;
														}
													}
												}
												headers = null;
											}catch{
											}
										}
									}
								}
							}
                            // Closes the mailbox's last PST, including when cancel cut the folder
                            // loop short.
                            this.CloseStore();
						}else if (StringTable.GetText1366()==selectedFormat || StringTable.GetText1367()==selectedFormat || StringTable.GetText1441()==selectedFormat || StringTable.GetText1368()==selectedFormat || StringTable.GetText1348()==selectedFormat || StringTable.GetText1369()==selectedFormat || StringTable.GetText1370()==selectedFormat || StringTable.GetText1371()==selectedFormat){
							MailExporter exporter = new MailExporter();
							exporter.SetOutputDirectory (GetExportPath());
							if (CurrentFolders.Count > 0){
								foreach(MailboxFolder folder in CurrentFolders){
									try{
										if (cancelRequested){
											break;
										}
										// Unlike the PST branch, this reads the Checked state from
										// the folder's own node rather than through IsNodeChecked.
										if (folder.folder_node.Checked){
											currentNode = folder.folder_node;
											try{
												string folderPath = folder.folderPath;
												if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(GetCurrentMailboxName())){
													folderPath = folderPath.Split(new string[]{GetCurrentMailboxName()}, 2, System.StringSplitOptions.None)[1];
												}
												int messageCount = 0;
												if (!folderPath.StartsWith(GetCurrentMailboxName(), StringComparison.Ordinal)){
													// Here folderPath itself becomes mailbox-relative;
													// it is later joined onto outputFolder to give the
													// item directory.
													folderPath = CombinePath(GetCurrentMailboxName(), folderPath);
												}
                                                if (statusLinkLabel.InvokeRequired)
                                                {
                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
                                                    {
                                                        currentFolderLabel.Text = StringTable.GetText192() + folderPath;
                                                        statusLinkLabel.Text = StringTable.GetText193();
                                                    }));
                                                }
                                                else {
                                                    currentFolderLabel.Text = StringTable.GetText192() + folderPath;
                                                    statusLinkLabel.Text = StringTable.GetText193();
                                                }
												List<MailBoxMessageHeader> headers = GetMessageReader().GetMessageHeaders (folder, mailbox);
                                                try
                                                {
                                                    messageCount = headers.Count;
                                                }
                                                catch
                                                {
                                                }
                                                if (statusLinkLabel.InvokeRequired)
                                                {
                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
                                                    {
                                                        // Maximum is set to count + 10 here, and
                                                        // ShowFolderProgress then sets it to count + 1.
                                                        progressBar.Maximum = headers.Count + 10;
                                                        progressBar.Value = 0;
                                                    }));
                                                }
                                                else {
                                                    progressBar.Maximum = headers.Count + 10;
                                                    progressBar.Value = 0;
                                                }
                                                ShowFolderProgress(folderPath, messageCount);
												// From here on folderPath is the directory on disk:
												// outputFolder joined with the mailbox-relative
												// path.
												folderPath = CombinePath (outputFolder, folderPath);
												// Removes the whole export-path tree before each
												// folder is written.
												DeleteDirectory(GetExportPath(), true);
												if (!System.IO.Directory.Exists(folderPath)){
													System.IO.Directory.CreateDirectory(folderPath);
												}
												if (System.IO.Directory.Exists(folderPath) && headers.Count > 0){
													int index = 0;
													foreach (MailBoxMessageHeader header in headers){
														MapiMessage message = null;
														try{
															if (GetMessageReader().GetServerVersion() == StringTable.GetText195() || GetMessageReader().GetServerVersion() == StringTable.GetText196()){
																GetMessageReader().BuildMessageInfo(header);
															}else if (GetMessageReader().GetServerVersion() == StringTable.GetText197()){
																GetMessageReader().PopulateMessage(header, folder, mailbox);
															}else{
																GetMessageReader().BuildMessageInfo(header, folder);
															}
															// Contacts are saved as MSG for format GetText1366
															// and as vCard for every other format in this
															// branch.
															if(header.message_type.ToLower().Contains(StringTable.GetText172())){
																MapiContact contact = GetMessageReader().ConvertContact (header);
																if (contact != null){
																	if (selectedFormat == StringTable.GetText1366()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1372());
																		contact.Save(fileName, Aspose.Email.Mapi.ContactSaveFormat.Msg);
																	}else if (selectedFormat == StringTable.GetText1367()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1375());
																		contact.Save(fileName, Aspose.Email.Mapi.ContactSaveFormat.VCard);
																	}else{
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1375());
																		contact.Save(fileName, Aspose.Email.Mapi.ContactSaveFormat.VCard);
																	}
																}
															}else if(header.message_type.ToLower().Contains(StringTable.GetText198())){
																// Calendars are saved as MSG for format GetText1366
																// and as ICS otherwise.
																MapiCalendar calendar = GetMessageReader().ToMapiCalendar (header);
																if (calendar != null){
																	if (selectedFormat == StringTable.GetText1366()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1372());
																		calendar.Save(fileName, Aspose.Email.Calendar.AppointmentSaveFormat.Msg);
																	}else if (selectedFormat == StringTable.GetText1368()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1376());
																		calendar.Save(fileName, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
																	}else{
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1376());
																		calendar.Save(fileName, Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
																	}
																}
															}else if(header.message_type.ToLower().Contains(StringTable.GetText199())){
																// Tasks are written only for the MSG format. With
																// other formats they are skipped but still use up an
																// index.
																MapiTask task = GetMessageReader().ToMapiTask (header);
																if (task != null){
																	if (selectedFormat == StringTable.GetText1366()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1372());
																		task.Save(fileName, Aspose.Email.Mapi.TaskSaveFormat.Msg);
																	}
																}
															}else{
																// Messages are saved as MSG, EML, HTML, MHTML,
																// through MailExporter, or as EMLX, depending on
																// selectedFormat; a format that matches none falls
																// back to MSG.
																message = GetMessageReader().ConvertMessage (header);
																if (message != null && (!dateFilterCheckBox.Checked || IsBetween(message.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))){
																	if (selectedFormat == StringTable.GetText1366()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1372());
																		message.Save(fileName, Aspose.Email.SaveOptions.DefaultMsg);
																	}else if (selectedFormat == StringTable.GetText1348()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText182());
																		message.Save(fileName, Aspose.Email.SaveOptions.DefaultEml);
																	}else if (selectedFormat == StringTable.GetText1370()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1293());
																		message.Save(fileName, Aspose.Email.SaveOptions.DefaultHtml);
																	}else if (selectedFormat == StringTable.GetText1371()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1374());
																		message.Save(fileName, Aspose.Email.SaveOptions.DefaultMhtml);
																	}else if (selectedFormat == StringTable.GetText1441()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1442());
																		exporter.ExportMapiMessage(message, fileName);
																	}else if (selectedFormat == StringTable.GetText1369()){
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1373());
																		message.Save(fileName, Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
																	}else{
																		string fileName = CombinePath(folderPath, index.ToString() + StringTable.GetText1372());
																		message.Save(fileName, Aspose.Email.SaveOptions.DefaultMsg);
																	}
																}
															}
														}catch (Exception){
														}
														// The index advances for every header, including
														// failed, filtered and skipped ones, so file numbers
														// can have gaps. For example, if item 2 is filtered
														// out, the files are 0, 1 and 3.
														index++;
														if (header != null && header.message_subject != null){
															ShowMessageProgress (index, messageCount, header.message_subject);
														}
														header.messageInfo = null;
														if (cancelRequested || (GetRootName() == StringTable.GetText194() && index > 29)){
															break;
														}
													}
												}
											}catch{
											}
										}
									}catch{
									}
								}
							}
						}else if (StringTable.GetText1379()==selectedFormat){
							// Mbox branch. With singleMboxCheckBox checked, one writer at
							// outputFolder\mailbox\mailbox + GetText1380 receives every folder and
							// is disposed after the last one. Otherwise each folder with items
							// gets its own file, named folder_name + GetText618 + selectedFormat,
							// in its output directory, and that writer is disposed after the
							// folder.
							try{
	                            string mailboxFolder = CombinePath(outputFolder, GetCurrentMailboxName());
	                            if (!System.IO.Directory.Exists(mailboxFolder))
	                            {
	                                System.IO.Directory.CreateDirectory(mailboxFolder);
	                            }
	                            string mboxPath = mailboxFolder + StringTable.GetText185() + GetCurrentMailboxName() + StringTable.GetText1380();
								Aspose.Email.Storage.Mbox.MboxStorageWriter mboxStorageWriter = null;
								if (singleMboxCheckBox.Checked){
									mboxStorageWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(mboxPath, false);
								}
								if (CurrentFolders.Count > 0){
									foreach(MailboxFolder folder in CurrentFolders){
										try{
											if (cancelRequested){
												break;
											}
											if (folder.folder_node.Checked){
												currentNode = folder.folder_node;
												try{
													string folderPath = folder.folderPath;
													if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(GetCurrentMailboxName())){
														folderPath = folderPath.Split(new string[]{GetCurrentMailboxName()}, 2, System.StringSplitOptions.None)[1];
													}
													int messageCount = 0;
													if (!folderPath.StartsWith(GetCurrentMailboxName(), StringComparison.Ordinal)){
														folderPath = CombinePath(GetCurrentMailboxName(), folderPath);
													}
	                                                if (statusLinkLabel.InvokeRequired)
	                                                {
	                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>{
	                                                        currentFolderLabel.Text = StringTable.GetText192() + folderPath;
	                                                        statusLinkLabel.Text = StringTable.GetText193();
	                                                    }));
	                                                }
	                                                else {
	                                                    currentFolderLabel.Text = StringTable.GetText192() + folderPath;
	                                                    statusLinkLabel.Text = StringTable.GetText193();
	                                                }
													List<MailBoxMessageHeader> headers = GetMessageReader().GetMessageHeaders(folder, mailbox);
													try{
														messageCount = headers.Count;
													}catch{
													}
	                                                if (statusLinkLabel.InvokeRequired)
	                                                {
	                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
	                                                    {
	                                                        progressBar.Maximum = headers.Count + 10;
	                                                        progressBar.Value = 0;
	                                                    }));
	                                                }
	                                                else {
	                                                    progressBar.Maximum = headers.Count + 10;
	                                                    progressBar.Value = 0;
	                                                }
	                                                ShowFolderProgress(folderPath, messageCount);
													folderPath = CombinePath(outputFolder, folderPath);
													DeleteDirectory(GetExportPath(), true);
													if (!System.IO.Directory.Exists(folderPath)){
														System.IO.Directory.CreateDirectory(folderPath);
													}
													if (headers.Count > 0){
														mboxPath = CombinePath(folderPath, folder.folder_name + StringTable.GetText618() + selectedFormat);
														if (!singleMboxCheckBox.Checked){
															mboxStorageWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(mboxPath, false);
														}
														int index = 0;
														if (mboxStorageWriter != null){
															foreach(MailBoxMessageHeader header in headers){
																MapiMessage message = null;
																try{
																	if (GetMessageReader().GetServerVersion() == StringTable.GetText195() || GetMessageReader().GetServerVersion() == StringTable.GetText196()){
																		GetMessageReader().BuildMessageInfo(header);
																	}else if (GetMessageReader().GetServerVersion() == StringTable.GetText197()){
																		GetMessageReader().PopulateMessage(header, folder, mailbox);
																	}else{
																		GetMessageReader().BuildMessageInfo(header, folder);
																	}
																	// Only mail items go into mbox; contacts, calendars
																	// and tasks are read but not written.
																	if (!header.message_type.ToLower().Contains(StringTable.GetText172()) && !header.message_type.ToLower().Contains(StringTable.GetText198()) && !header.message_type.ToLower().Contains(StringTable.GetText199())){
																		message = GetMessageReader().ConvertMessage(header);
																		if (message != null && (!dateFilterCheckBox.Checked || IsBetween(message.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))){
																			// Each message is converted to a MailMessage because
																			// the mbox writer takes that type.
																			mboxStorageWriter.WriteMessage(message.ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions()));
																		}
																	}
																}catch (Exception){
																}
																index++;
																if (header != null && header.message_subject != null){
																	ShowMessageProgress(index, messageCount, header.message_subject);
																}
																header.messageInfo = null;
																if (cancelRequested || (GetRootName() == StringTable.GetText194() && index > 29)){
																	break;
																}
															}
														}
														if (!singleMboxCheckBox.Checked){
															mboxStorageWriter.Dispose();
														}
													}
												}catch{
												}
											}
										}catch{
										}
									}
								}
								if (singleMboxCheckBox.Checked){
									mboxStorageWriter.Dispose();
								}
								// continue ends this mailbox, and also does so after a failure, so
								// an error aborts only the current mailbox.
								continue;
							}catch{
								continue;
							}
						}else if (StringTable.GetText1443()==selectedFormat){
							// Packed branch. Messages are written as EML under a per-mailbox
							// folder in the system temp directory. The program at
							// Application.StartupPath + GetText1446 then runs twice: first it
							// packs that folder into one file, then it packs that file into a
							// second one and the first is deleted. Finally the temp folder is
							// removed.
							try{
                                string tempFolder = CombinePath(System.IO.Path.GetTempPath(), GetCurrentMailboxName());
                                try
                                {
                                    // The delete and CreateDirectory share one try, so if the
                                    // delete throws (for example, because the folder is missing),
                                    // CreateDirectory is skipped. The per-folder CreateDirectory
                                    // below creates any missing parent folders anyway.
                                    DeleteDirectoryTree(new System.IO.DirectoryInfo(tempFolder));
                                    System.IO.Directory.CreateDirectory(tempFolder);
                                }
                                catch
                                {
                                }
                                if (CurrentFolders.Count > 0)
							{
								foreach(MailboxFolder folder in CurrentFolders){
									try{
										if (cancelRequested){
											break;
										}
										if (folder.folder_node.Checked){
											currentNode = folder.folder_node;
											try{
												int messageCount = 0;
												string folderPath = folder.folderPath;
												if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(GetCurrentMailboxName())){
													folderPath = folderPath.Split(new string[]{GetCurrentMailboxName()}, 2, System.StringSplitOptions.None)[1];
												}
												string displayPath = folderPath;
												if (!folderPath.StartsWith(GetCurrentMailboxName(), StringComparison.Ordinal)){
													displayPath = CombinePath(GetCurrentMailboxName(), folderPath);
												}
												string messageFolder = CombinePath(tempFolder, folderPath);
												// Removes every occurrence of GetText190 from the
												// temp path, repeating until none is left.
												while (messageFolder.Contains(StringTable.GetText190())){
													messageFolder = messageFolder.Replace(StringTable.GetText190(), StringTable.GetText2());
												}
												if (!System.IO.Directory.Exists(messageFolder)){
													System.IO.Directory.CreateDirectory(messageFolder);
												}
                                                if (statusLinkLabel.InvokeRequired)
                                                {
                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
                                                    {
                                                        currentFolderLabel.Text = StringTable.GetText192() + displayPath;
                                                        statusLinkLabel.Text = StringTable.GetText193();
                                                    }));
                                                }else{
                                                    currentFolderLabel.Text = StringTable.GetText192() + displayPath;
                                                    statusLinkLabel.Text = StringTable.GetText193();
                                                }
                                                List<MailBoxMessageHeader> headers = GetMessageReader().GetMessageHeaders(folder, mailbox);
                                                try
                                                {
													messageCount = headers.Count;
												}
                                                catch
                                                {
                                                }
                                                if (statusLinkLabel.InvokeRequired)
                                                {
                                                    statusLinkLabel.Invoke(new MethodInvoker(() =>
                                                    {
                                                        progressBar.Maximum = headers.Count + 10;
                                                        progressBar.Value = 0;
                                                    }));
                                                }
                                                else
                                                {
                                                    progressBar.Maximum = headers.Count + 10;
                                                    progressBar.Value = 0;
                                                }
                                                ShowFolderProgress(folderPath, messageCount);
												if (headers.Count > 0){
													int index = 0;
													foreach(MailBoxMessageHeader header in headers){
														MapiMessage message = null;
														try{
															if (GetMessageReader().GetServerVersion() == StringTable.GetText195() || GetMessageReader().GetServerVersion() == StringTable.GetText196()){
																GetMessageReader().BuildMessageInfo(header);
															}else if (GetMessageReader().GetServerVersion() == StringTable.GetText197()){
																GetMessageReader().PopulateMessage(header, folder, mailbox);
															}else{
																GetMessageReader().BuildMessageInfo(header, folder);
															}
															if (!header.message_type.ToLower().Contains(StringTable.GetText172()) && !header.message_type.ToLower().Contains(StringTable.GetText199()) && !header.message_type.ToLower().Contains(StringTable.GetText198())){
																message = GetMessageReader().ConvertMessage(header);
																if (message != null && (!dateFilterCheckBox.Checked || IsBetween(message.DeliveryTime, fromDatePicker.Value, toDatePicker.Value))){
																	// File names start from the subject with a set of
																	// StringTable texts removed, and the item index is
																	// appended so equal subjects stay apart. An empty
																	// subject becomes GetText2().
																	string fileName = message.Subject;
																	if (string.IsNullOrEmpty(fileName)){
																		fileName = StringTable.GetText2();
																	}
																	fileName = fileName.Replace(StringTable.GetText633(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText292(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText294(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText633(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText338(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText185(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText184(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText624(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText720(), StringTable.GetText2());
																	fileName = fileName.Replace(StringTable.GetText721(), StringTable.GetText2());
																	fileName += index;
																	// When directory plus name exceeds 250 characters,
																	// the name is cut to at most 25 characters of its
																	// stem and the index is added again. For example,
																	// with index 7 and a 60-character name, the first 25
																	// characters plus "7" remain.
																	if (GetLength(messageFolder + StringTable.GetText185() + fileName) > 250){
																		fileName = fileName.Substring(0, Math.Min(25, fileName.Length - index.ToString().Length)) + index;
																	}
																	message.Save(messageFolder + StringTable.GetText185() + fileName + StringTable.GetText182(), Aspose.Email.SaveOptions.DefaultEml);
																}
															}
														}catch (Exception){
														}
														index++;
														if (header != null && header.message_subject != null){
															ShowMessageProgress(index, messageCount, header.message_subject);
														}
														header.messageInfo = null;
														if (cancelRequested || (GetRootName() == StringTable.GetText194() && index > 29)){
															break;
														}
													}
												}
											}catch{
											}
										}
									}catch{
									}
								}
							}
                            if (convertButton.InvokeRequired)
                            {
                                convertButton.Invoke(new MethodInvoker(() =>
                                {
                                    statusLinkLabel.Text = StringTable.GetText1444();
                                }));
                            }
                            else {
                                statusLinkLabel.Text = StringTable.GetText1444();
                            }
                            var sourcePath = tempFolder;
							var archivePath = CombinePath(outputFolder, GetCurrentMailboxName() + StringTable.GetText1445());
							var archiverPath = Application.StartupPath + StringTable.GetText1446();
							// WaitForExit blocks the worker so that packing finishes before the
							// second step reads its output. A failure to start the program is
							// ignored.
							try{
								System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
								processStartInfo.FileName = archiverPath;
								processStartInfo.Arguments = StringTable.GetText1447() + archivePath + StringTable.GetText1306() + sourcePath + StringTable.GetText1448();
								processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
								System.Diagnostics.Process.Start(processStartInfo).WaitForExit();
							}catch{
							}
                            if (convertButton.InvokeRequired)
                            {
                                convertButton.Invoke(new MethodInvoker(() =>
                                {
                                    statusLinkLabel.Text = StringTable.GetText1449();
                                }));
                            }
                            else {
                                statusLinkLabel.Text = StringTable.GetText1449();
                            }
                            try{
								// The second run takes the first run's output as its input, and
								// that file is deleted once the second run returns. If the first
								// run produced no file, this step is skipped.
								sourcePath = archivePath;
								if (System.IO.File.Exists(sourcePath)){
									archivePath = CombinePath(outputFolder, GetCurrentMailboxName() + StringTable.GetText1450());
									System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
									processStartInfo.FileName = archiverPath;
									processStartInfo.Arguments = StringTable.GetText1447() + archivePath + StringTable.GetText1306() + sourcePath + StringTable.GetText1448();
									processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
									System.Diagnostics.Process.Start(processStartInfo).WaitForExit();
									System.IO.File.Delete(sourcePath);
								}
							}catch{
							}
                            if (convertButton.InvokeRequired)
                            {
                                convertButton.Invoke(new MethodInvoker(() =>
                                {
                                    statusLinkLabel.Text = StringTable.GetText1451();
                                }));
                            }
                            else {
                                statusLinkLabel.Text = StringTable.GetText1451();
                            }
                            try{
								// Removes the temp tree; if that fails, the tree stays in place.
								DeleteDirectoryTree(new DirectoryInfo(tempFolder));
							}catch{
							}
							}catch{
							}
						}
					}
					// Restores the controls, the cancel label GetText37 and the status text, then
					// opens outputFolder through the shell with Process.Start.
					if (convertButton.InvokeRequired)
					{
						convertButton.Invoke(new MethodInvoker(() =>
						{
                            convertButton.Enabled = true;
                            mailboxGroupBox.Enabled = true;
                            outputGroupBox.Enabled = true;
                            splitGroupBox.Enabled = true;
                            currentFolderLabel.Text = StringTable.GetText143();
                            progressBar.Value = 0;
                            statusLinkLabel.Text = StringTable.GetText2();
                            cancelButton.Text = StringTable.GetText37();
                            loadingPanel.Visible = false;
                            loadingCircle.Active = false;
                            statusLinkLabel.Text = StringTable.GetText201();
                            if (System.IO.Directory.Exists(outputFolder))
                            {
                                Process.Start(outputFolder);
                            }
						}));
					}
					else
					{
                        convertButton.Enabled = true;
                        mailboxGroupBox.Enabled = true;
                        outputGroupBox.Enabled = true;
                        splitGroupBox.Enabled = true;
                        currentFolderLabel.Text = StringTable.GetText143();
                        progressBar.Value = 0;
                        statusLinkLabel.Text = StringTable.GetText2();
                        loadingPanel.Visible = false;
                        loadingCircle.Active = false;
                        cancelButton.Text = StringTable.GetText37();
                        statusLinkLabel.Text = StringTable.GetText201();
                        if (System.IO.Directory.Exists(outputFolder))
                        {
                            Process.Start(outputFolder);
                        }
					}
				}catch{
				}
			}
		}

        /// <summary>
        /// Deletes a directory tree. It resets the attributes of this directory, deletes its files,
        /// recurses into subfolders, then calls Delete(true). Unlike DeleteDirectory, it throws on
        /// the first failure, including a missing directory, so callers wrap it in try.
        /// </summary>
        public static void DeleteDirectoryTree(DirectoryInfo directory)
        {
            directory.Attributes = System.IO.FileAttributes.Normal;
            foreach (FileInfo fi in directory.GetFiles())
            {
                fi.Delete();
            }
            foreach (DirectoryInfo di in directory.GetDirectories())
            {
                DeleteDirectoryTree(di);
            }
            directory.Delete(true);
        }
		
		/// <summary>
		/// Length of text, or 0 for null (the NullReferenceException is swallowed).
		/// </summary>
		private int GetLength(string text){
			int length = 0;
			try{
				length = text.Length;
			}catch{
			}
			return length;
		}
		/// <summary>
		/// Removes a fixed list of StringTable texts from text, then every occurrence of
		/// GetText296.
		/// </summary>
		private string RemoveSpecialCharacters(string text){
			text = text.Replace(StringTable.GetText633(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText292(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText294(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText633(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText338(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText184(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText624(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText720(), StringTable.GetText2());
			text = text.Replace(StringTable.GetText721(), StringTable.GetText2());
			return text.Replace(StringTable.GetText296(), System.String.Empty);
		}
		/// <summary>
		/// Writes data to path, creating the file or overwriting an existing one. On any failure it
		/// writes the exception to the console and returns false.
		/// </summary>
		public bool WriteBytesToFile(string path, byte[] data){
			try{
				using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write)){
					stream.Write(data, 0, data.Length);
				}
				return true;
			}catch(Exception ex){
				Console.WriteLine(StringTable.GetText1382(), ex.ToString());
			}
			return false;
		}
		/// <summary>
		/// Walks the parts of path from the PST root. For each part it descends into an existing
		/// subfolder with the same display name (the last match wins, since the scan does not stop)
		/// or adds a new subfolder. The result is also stored in currentPstFolder; if an outer
		/// exception occurs, the previous currentPstFolder is returned.
		/// </summary>
		private FolderInfo GetOrCreateFolder(string path){
			try{
				string[] parts = path.Split(new char[]{Path.DirectorySeparatorChar});
				FolderInfo folder = pstStore.RootFolder;
				for (int i = 0; i < parts.Length; i++){
					string part = parts[i];
					if (pstStore != null){
						try{
							IEnumerable<FolderInfo> subFolders = folder.EnumerateFolders();
							bool found = false;
							foreach(FolderInfo subFolder in subFolders){
								if (subFolder.DisplayName == part){
									found = true;
									folder = subFolder;
								}
							}
							if (!found){
								folder = folder.AddSubFolder(part);
							}
						}catch{
						}
					}
				}
				currentPstFolder = folder;
			}catch{
			}
			return currentPstFolder;
		}
		/// <summary>
		/// Opens or creates the PST at pstPath. Both branches overwrite the displayName argument
		/// with storeDisplayName, so BuildOutputFileName must run first. When that name differs
		/// from GetText2(), the store is renamed and the standard folders are created, five of
		/// which are kept in fields.
		/// </summary>
		private void OpenPersonalStorage(string pstPath, string displayName){
			if (splitCheckBox.Checked){
				displayName = storeDisplayName;
			}else{
				displayName = storeDisplayName;
			}
			if (!System.IO.File.Exists(pstPath)){
				// A new file is created in Unicode PST format.
				pstStore = Aspose.Email.Storage.Pst.PersonalStorage.Create(pstPath, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
			}else{
				try{
					pstStore = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(pstPath, true);
				}catch{
					// An existing file that fails to open is deleted and replaced by an empty
					// store with the same name.
					System.IO.File.Delete(pstPath);
					pstStore = Aspose.Email.Storage.Pst.PersonalStorage.Create(pstPath, Aspose.Email.Storage.Pst.FileFormatVersion.Unicode);
				}
			}
			if (displayName != StringTable.GetText2()){
				pstStore.Store.ChangeDisplayName(displayName);
				try{
					calendarFolder = pstStore.CreatePredefinedFolder(StringTable.GetText155(), Aspose.Email.Storage.Pst.StandardIpmFolder.Appointments);
					contactsFolder = pstStore.CreatePredefinedFolder(StringTable.GetText152(), Aspose.Email.Storage.Pst.StandardIpmFolder.Contacts);
					journalFolder = pstStore.CreatePredefinedFolder(StringTable.GetText1092(), Aspose.Email.Storage.Pst.StandardIpmFolder.Journal);
					notesFolder = pstStore.CreatePredefinedFolder(StringTable.GetText158(), Aspose.Email.Storage.Pst.StandardIpmFolder.Notes);
					tasksFolder = pstStore.CreatePredefinedFolder(StringTable.GetText161(), Aspose.Email.Storage.Pst.StandardIpmFolder.Tasks);
					pstStore.CreatePredefinedFolder(StringTable.GetText141(), Aspose.Email.Storage.Pst.StandardIpmFolder.DeletedItems);
					pstStore.CreatePredefinedFolder(StringTable.GetText1383(), Aspose.Email.Storage.Pst.StandardIpmFolder.Drafts);
					pstStore.CreatePredefinedFolder(StringTable.GetText147(), Aspose.Email.Storage.Pst.StandardIpmFolder.Inbox);
					pstStore.CreatePredefinedFolder(StringTable.GetText151(), Aspose.Email.Storage.Pst.StandardIpmFolder.SentItems);
				}catch{
				}
			}
		}
        /// <summary>
        /// Disposes the current PST and releases its file. pstStore still refers to the disposed
        /// object until the next OpenPersonalStorage.
        /// </summary>
        public void CloseStore()
        {
            try
            {
                if (pstStore != null)
                {
                    pstStore.Dispose();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Finds or creates the folder chain for path inside pstStore. It first removes the mailbox
        /// name, then maps the container class to one of a few standard classes, then matches each
        /// non-empty part by display name or adds it. Errors stop the descent, and the deepest
        /// folder reached (at least the root) is returned.
        /// </summary>
        private FolderInfo GetOrCreatePstFolder(string path, string containerClass, string mailboxName){
			FolderInfo folder = pstStore.RootFolder;
			try{
				path = path.Replace(mailboxName, StringTable.GetText2());
				string[] parts = path.Split(new char[]{Path.DirectorySeparatorChar});
				// Classes are matched both exactly and by lowercase substring, so a class that
				// merely contains one of these texts is mapped as well.
				if (containerClass == StringTable.GetText1384() || containerClass.ToLower().Contains(StringTable.GetText173()) || containerClass.ToLower().Contains(StringTable.GetText174())){
					containerClass = StringTable.GetText156();
				}else if (containerClass == StringTable.GetText1385() || containerClass == StringTable.GetText178() || containerClass.ToLower().Contains(StringTable.GetText178()) || containerClass.ToLower().Contains(StringTable.GetText1089())){
					containerClass = StringTable.GetText1090();
				}else if (containerClass == StringTable.GetText166() || containerClass == StringTable.GetText177() || containerClass.ToLower().Contains(StringTable.GetText177())){
					containerClass = StringTable.GetText167();
				}else if (containerClass == StringTable.GetText158() || containerClass == StringTable.GetText1091() || containerClass.ToLower().Contains(StringTable.GetText176())){
					containerClass = StringTable.GetText159();
				}else if (containerClass == StringTable.GetText1386() || containerClass == StringTable.GetText172() || containerClass.ToLower().Contains(StringTable.GetText172()) || containerClass.ToLower().Contains(StringTable.GetText1452())){
					containerClass = StringTable.GetText153();
				}
				for(int i = 0; i < parts.Length; i++){
					string part = parts[i];
					if(!string.IsNullOrEmpty(part) && pstStore != null){
						try{
							IEnumerable<FolderInfo> subFolders = folder.EnumerateFolders();
							bool found = false;
							foreach(FolderInfo subFolder in subFolders){
								if (subFolder.DisplayName == part){
									found = true;
									folder = subFolder;
								}
							}
							if (!found){
								// A new part named GetText1453 always gets GetText180. When the
								// class is still empty, the part name chooses it; for example, a
								// part equal to GetText152 gets GetText153. Once set, the class
								// carries over to deeper new folders.
								if (part == StringTable.GetText1453()){
									containerClass = StringTable.GetText180();
								}else if (containerClass == StringTable.GetText2()){
									if (part == StringTable.GetText141()){
										containerClass = StringTable.GetText180();
									}else if (part == StringTable.GetText152()){
										containerClass = StringTable.GetText153();
									}else if (part.ToLower() == StringTable.GetText1452()){
										containerClass = StringTable.GetText153();
									}else if (part == StringTable.GetText155()){
										containerClass = StringTable.GetText156();
									}else if (part == StringTable.GetText161()){
										containerClass = StringTable.GetText1090();
									}else if (part == StringTable.GetText158()){
										containerClass = StringTable.GetText159();
									}else if (part == StringTable.GetText1092()){
										containerClass = StringTable.GetText167();
									}else{
										containerClass = StringTable.GetText180();
									}
								}
								folder = folder.AddSubFolder(part, containerClass);
							}
						}catch{
						}
					}
				}
			}catch{
			}
			return folder;	
		}
		/// <summary>
		/// Works like GetOrCreatePstFolder, except that class mapping uses exact matches only, the
		/// mailbox name is not removed, and empty parts are not skipped. Returns the full PST path
		/// of the final folder.
		/// </summary>
		public string GetPstFolderPath(string path, string containerClass){
			string[] parts = path.Split(System.IO.Path.DirectorySeparatorChar);
			if (containerClass == StringTable.GetText1384() || containerClass == StringTable.GetText173() || containerClass == StringTable.GetText174()){
				containerClass = StringTable.GetText156();
			}else if (containerClass == StringTable.GetText1385() || containerClass == StringTable.GetText178()){
				containerClass = StringTable.GetText1090();
			}else if (containerClass == StringTable.GetText166() || containerClass == StringTable.GetText177()){
				containerClass = StringTable.GetText167();
			}else if (containerClass == StringTable.GetText158() || containerClass == StringTable.GetText1091()){
				containerClass = StringTable.GetText159();
			}else if (containerClass == StringTable.GetText1386() || containerClass == StringTable.GetText172()){
				containerClass = StringTable.GetText153();
			}
			FolderInfo folder = pstStore.RootFolder;
			for (int i = 0; i < parts.Length; i++){
				string part = parts[i];
				if (pstStore != null){
					try{
						IEnumerable<FolderInfo> subFolders = folder.EnumerateFolders();
						bool found = false;
						foreach (FolderInfo subFolder in subFolders){
							if (subFolder.DisplayName == part){
								found = true;
								folder = subFolder;
							}
						}
						if (!found){
							if (containerClass == StringTable.GetText2()){
								if (part == StringTable.GetText141()){
									containerClass = StringTable.GetText180();
								}else if (part == StringTable.GetText152()){
									containerClass = StringTable.GetText153();
								}else if (part == StringTable.GetText1387()){
									containerClass = StringTable.GetText153();
								}else if (part == StringTable.GetText155()){
									containerClass = StringTable.GetText156();
								}else if (part == StringTable.GetText161()){
									containerClass = StringTable.GetText1090();
								}else if (part == StringTable.GetText158()){
									containerClass = StringTable.GetText159();
								}else if (part == StringTable.GetText1092()){
									containerClass = StringTable.GetText167();
								}else{
									containerClass = StringTable.GetText180();
								}
							}
							folder = folder.AddSubFolder(part, containerClass);
						}
					}catch{
					}
				}
			}
			return folder.RetrieveFullPath();
		}
		/// <summary>
		/// Reads the file as UTF-8 (a byte-order mark overrides that) one character at a time,
		/// dropping NUL characters.
		/// </summary>
		private static string ReadFileText(string path){
			System.IO.StreamReader reader;
			string result = StringTable.GetText2();
			char ch;
			reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8, true);
			do{
				ch = (char)reader.Read();
				if (System.Convert.ToInt32(ch)!=0){
					result = result + ch.ToString();
				}
			}while (!reader.EndOfStream);
			reader.Close();
			reader.Dispose();
			return result;
		}
		/// <summary>
		/// Applies a fixed, ordered sequence of replacements whose patterns and replacement texts
		/// all come from StringTable. Order matters, because each pattern sees the output of the
		/// earlier ones. The last loop replaces two patterns that each grow by one appended text
		/// per pass, and runs while its counter stays below the current result length.
		/// </summary>
		public static string StripMarkup(string html){
			string result = html.Replace(StringTable.GetText576(), StringTable.GetText296());
			result = result.Replace(StringTable.GetText583(), StringTable.GetText296());
			result = result.Replace(StringTable.GetText300(), string.Empty);
			result = Regex.Replace(result, StringTable.GetText849(), StringTable.GetText296());
			result = Regex.Replace(result, StringTable.GetText850(), StringTable.GetText851(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText852(), StringTable.GetText853(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText854(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText855(), StringTable.GetText856(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText857(), StringTable.GetText858(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText859(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText860(), StringTable.GetText861(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText862(), StringTable.GetText863(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText864(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText865(), StringTable.GetText300(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText866(), StringTable.GetText381(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText867(), StringTable.GetText381(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText868(), StringTable.GetText869(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText870(), StringTable.GetText869(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText871(), StringTable.GetText872(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText873(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText874(), StringTable.GetText296(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText875(), StringTable.GetText876(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText877(), StringTable.GetText292(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText878(), StringTable.GetText294(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText879(), StringTable.GetText880(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText881(), StringTable.GetText184(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText292(), StringTable.GetText292(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText294(), StringTable.GetText294(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText882(), StringTable.GetText883(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText884(), StringTable.GetText885(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText886(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText887(), StringTable.GetText872(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText888(), StringTable.GetText889(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText890(), StringTable.GetText891(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText892(), StringTable.GetText893(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText894(), StringTable.GetText872(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText895(), StringTable.GetText893(), RegexOptions.IgnoreCase);
			string firstPattern = StringTable.GetText896();
			string secondPattern = StringTable.GetText897();
			for (int i = 0; i < result.Length; i++){
				result = result.Replace(firstPattern, StringTable.GetText872());
				result = result.Replace(secondPattern, StringTable.GetText898());
				firstPattern += StringTable.GetText576();
				secondPattern += StringTable.GetText300();
			}
			return result;
		}
		/// <summary>
		/// Replaces every match of the compiled StringTable pattern GetText1388 with GetText296.
		/// </summary>
		public string NormalizeWhitespace(string text){
			return Regex.Replace(text, StringTable.GetText1388(), StringTable.GetText296(), RegexOptions.Compiled);
		}
		/// <summary>
		/// Decodes base64 text as UTF-8; invalid base64 throws FormatException.
		/// </summary>
		private string DecodeBase64(string encoded){
			byte[] bytes = Convert.FromBase64String(encoded);
			return Encoding.UTF8.GetString(bytes);
		}
		/// <summary>
		/// Returns GetText1389 for null, and otherwise the first element of an object array as
		/// text. A non-array value or an empty array throws.
		/// </summary>
		private static string GetFirstValue(object value){
			if (value == null){
				return StringTable.GetText1389();
			}
			return ((object[])value)[0].ToString();
		}
		/// <summary>
		/// Depth-first search that returns the first node, in tree order, whose FullPath equals
		/// fullPath, or null.
		/// </summary>
		public TreeNode FindTreeNode(TreeNodeCollection nodes, string fullPath){
			TreeNode found = null;
			foreach (TreeNode node in nodes){
				if (node.FullPath == fullPath){
					return node;
				}
				if (node.Nodes.Count > 0){
					found = FindTreeNode(node.Nodes, fullPath);
				}
				if (found != null){
					return found;
				}
			}
			return null;
		}
		/// <summary>
		/// Lets the user pick a parent folder, then creates a new subfolder named GetText1390 plus
		/// the current time, with some characters removed or replaced. outputFolder keeps a
		/// trailing GetText185 after the new folder name.
		/// </summary>
		private void OnBrowseClick(object sender, EventArgs e){
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                outputFolder = folderBrowserDialog.SelectedPath;
				string text = System.DateTime.Now.ToString();
				text = text.Replace(StringTable.GetText633(), StringTable.GetText2());
				text = text.Replace(StringTable.GetText295(), StringTable.GetText2());
				text = text.Replace(StringTable.GetText185(), StringTable.GetText2());
				text = text.Replace(StringTable.GetText184(), StringTable.GetText728());
				text = text.Replace(StringTable.GetText618(), StringTable.GetText728());	
				outputFolder = outputFolder + StringTable.GetText1390() + text	+ StringTable.GetText185();
				System.IO.Directory.CreateDirectory(outputFolder);
				outputPathTextBox.Text = outputFolder;
			}
		}	
		/// <summary>
		/// Builds the PST path for the next file and stores it in currentPstPath. With splitting
		/// on, two StringTable texts are removed from the name and GetText1357 + splitIndex +
		/// GetText1358 is appended, then splitIndex increments, so successive calls give parts 0,
		/// 1, 2. If the file already exists, a timestamp with some characters removed is inserted
		/// before the extension.
		/// </summary>
		public string BuildOutputFileName(string folder){
			if (splitCheckBox.Checked){
				storeDisplayName = GetCurrentMailboxName();
				storeDisplayName = storeDisplayName.Replace(StringTable.GetText1454(), StringTable.GetText2());
				storeDisplayName = storeDisplayName.Replace(StringTable.GetText1455(), StringTable.GetText2());
				storeDisplayName = storeDisplayName + StringTable.GetText1357() + splitIndex.ToString() + StringTable.GetText1358();
				splitIndex++;
			}else{
				storeDisplayName = GetCurrentMailboxName();
			}
			string pstPath = outputFolder + StringTable.GetText185() + storeDisplayName + StringTable.GetText1391();
			if (System.IO.File.Exists(pstPath)){
				string timestamp = System.DateTime.Now.ToString();
				timestamp = timestamp.Replace(StringTable.GetText633(), StringTable.GetText2());
				timestamp = timestamp.Replace(StringTable.GetText185(), StringTable.GetText2());
				timestamp = timestamp.Replace(StringTable.GetText184(), StringTable.GetText2());
				timestamp = timestamp.Replace(StringTable.GetText720(), StringTable.GetText2());
				pstPath	= outputFolder + StringTable.GetText185() + storeDisplayName + timestamp + StringTable.GetText1391();
			}
			currentPstPath = pstPath;
			return pstPath;
		}
		/// <summary>
		/// While an export runs (button text GetText53, set by OnConvertClick), this only sets
		/// cancelRequested, and the worker stops at its next check. Otherwise it closes the form.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e){
			if (StringTable.GetText53() == cancelButton.Text){
				cancelRequested = true;
				return;
			}
			Close();
		}
		private void OnFormClosing(object sender, FormClosingEventArgs e){
		}
		/// <summary>
		/// Maps a folder name or container class to an image index from 0 to 10 in folderImageList.
		/// The tests run in order and the first match wins. Within each test the name is checked
		/// before class substrings, so a class match in an earlier test beats a name match in a
		/// later one. Anything unmatched gets 10.
		/// </summary>
		private int GetFolderImageIndex(string folderName, string containerClass){
			int imageIndex = 0;
			if (folderName == ProductName){
				imageIndex = 0;
			}else if (folderName == StringTable.GetText144() || folderName == StringTable.GetText145()){
				imageIndex = 3;
			}else if (folderName == StringTable.GetText146() || folderName == StringTable.GetText147()){
				imageIndex = 10;
			}else if (folderName == StringTable.GetText148()){
				imageIndex = 9;
			}else if (folderName == StringTable.GetText149()){
				imageIndex = 7;
			}else if (folderName == StringTable.GetText141()){
				imageIndex = 5;
			}else if (folderName == StringTable.GetText150()){
				imageIndex = 10;
			}else if (folderName == StringTable.GetText151()){
				imageIndex = 4;
			}else if (folderName == StringTable.GetText152() || containerClass.Contains(StringTable.GetText153()) || containerClass.Contains(StringTable.GetText154())){
				imageIndex = 2;
			}else if (folderName == StringTable.GetText155() || containerClass.Contains(StringTable.GetText156()) || containerClass.Contains(StringTable.GetText157())){
				imageIndex = 1;
			}else if (folderName == StringTable.GetText158() || containerClass.Contains(StringTable.GetText159()) || containerClass.Contains(StringTable.GetText160())){
				imageIndex = 8;
			}else if (folderName == StringTable.GetText161() || containerClass.Contains(StringTable.GetText162()) || containerClass.Contains(StringTable.GetText163())){
				imageIndex = 6;
			}else if (folderName == StringTable.GetText142()){
				imageIndex = 10;
			}else if (folderName == StringTable.GetText164() || folderName == StringTable.GetText165() || folderName == StringTable.GetText166() || containerClass.Contains(StringTable.GetText167()) || containerClass.Contains(StringTable.GetText168())){
				imageIndex = 9;
			}else if (folderName == StringTable.GetText169()){
				imageIndex = 10;
			}else if (folderName == StringTable.GetText170()){
				imageIndex = 10;
			}else if (folderName == StringTable.GetText171()){
				imageIndex = 10;
			}else{
				imageIndex = 10;
			}
			return imageIndex;
		}
		/// <summary>
		/// Rebuilds folderTreeView from the mailboxes. A mailbox gets a root node only if its
		/// xFolderList is non-empty. Filter GetText142 keeps every folder; the other filters keep
		/// folders whose lowercase folder_class contains a given text.
		/// </summary>
		private void BuildFolderTree(string filter){
			char separator = '\\';
			folderTreeView.Nodes.Clear();
			foreach (Mailbox mailbox in GetMailboxes()){
				int imageIndex = 10;
				SetCheckedFolders (mailbox.xFolderList);
				string key = mailbox.mailbox_name;
				if (GetCheckedFolders() != null && GetCheckedFolders().Count > 0){
					TreeNode mailboxNode = folderTreeView.Nodes.Add(key, key, imageIndex, imageIndex);
					foreach (MailboxFolder folder in GetCheckedFolders()){
						if (StringTable.GetText142() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath)){
								// Nodes are keyed by the cumulative path; for example,
								// "\Inbox\Sub" gives keys "Inbox\" and then "Inbox\Sub\". Find
								// searches every depth below the mailbox node and reuses an
								// existing key. folder_node is set only when a node is created, so
								// a folder whose deepest node already existed keeps its previous
								// node.
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find (nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}else if (StringTable.GetText172() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath) && folder.folder_class.ToLower().Contains(StringTable.GetText172())){
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find (nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}else if (StringTable.GetText173() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath) && folder.folder_class.ToLower().Contains(StringTable.GetText174())){
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find(nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}else if (StringTable.GetText175() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath) && folder.folder_class.ToLower().Contains(StringTable.GetText176())){
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find (nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}else if (StringTable.GetText177() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath) && folder.folder_class.ToLower().Contains(StringTable.GetText177())){
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find (nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}else if (StringTable.GetText178() == filter){
							string nodeKey = StringTable.GetText2();
							TreeNode node = null;
							string folderPath = folder.folderPath;
							if (!string.IsNullOrEmpty(folderPath) && folderPath.Contains(key)){
								folderPath = folderPath.Split(new[]{key}, 2, StringSplitOptions.None)[1];
							}
							if (!string.IsNullOrEmpty(folderPath) && folder.folder_class.ToLower().Contains(StringTable.GetText178())){
								string[] parts = folderPath.Split(new char[]{separator});
								for (int i = 0; i < parts.Length; i++){
									string part = parts[i];
									if (part != StringTable.GetText2()){
										nodeKey = nodeKey + part + separator.ToString();
										imageIndex = GetFolderImageIndex(part, folder.folder_class);
										TreeNode[] matches = mailboxNode.Nodes.Find (nodeKey, true);
										if (matches.Length == 0){
											if (node == null){
												node = mailboxNode.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}else{
												node = node.Nodes.Add(nodeKey, part, imageIndex, imageIndex);
												allNodes.Add(node);
												folder.folder_node = node;
											}
										}else{
											node = matches[0];
										}
										node.Expand();
									}
								}
							}
						}
					}
					// Checking the mailbox node raises AfterCheck, whose handler checks every node
					// beneath it, so a newly built tree starts fully selected.
					mailboxNode.Checked = true;
				}
			}
		}
		private void OnCloseClick(object sender, EventArgs e){
			Close();
		}
		/// <summary>
		/// Builds the tree with the all-folders filter, then fills the format list with eleven
		/// options, the first preset as checked. Selecting row 0 runs OnFormatSelectionChanged, and
		/// selectedFormat is then set back to GetText1038. Finally every node of the caller's tree
		/// from GetFolderTree() is added to allNodes, so SetFolderTree must be called before the
		/// form loads.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1038();
			BuildFolderTree(StringTable.GetText142());
			folderTreeView.ExpandAll();
			singleMboxCheckBox.Enabled = false;
			// Preselects the first split size whose text starts with GetText1102. FindString
			// returns -1 when none does, which leaves nothing selected.
			splitSizeComboBox.SelectedIndex = splitSizeComboBox.FindString(StringTable.GetText1102());
			ExportDataOption exportDataOption = new ExportDataOption();
			exportDataOption.exportcheck = true;
			exportDataOption.ExportOption = StringTable.GetText1456();
			exportDataOption.ExportDesc = StringTable.GetText1457();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1458();
			exportDataOption.ExportDesc = StringTable.GetText1459();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1460();
			exportDataOption.ExportDesc = StringTable.GetText1461();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1462();
			exportDataOption.ExportDesc = StringTable.GetText1463();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1464();
			exportDataOption.ExportDesc = StringTable.GetText1465();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1466();
			exportDataOption.ExportDesc = StringTable.GetText1467();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1468();
			exportDataOption.ExportDesc = StringTable.GetText1469();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1470();
			exportDataOption.ExportDesc = StringTable.GetText1471();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1472();
			exportDataOption.ExportDesc = StringTable.GetText1473();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1474();
			exportDataOption.ExportDesc = StringTable.GetText1475();
			exportOptions.Add(exportDataOption);
			exportDataOption = new ExportDataOption();
			exportDataOption.ExportOption = StringTable.GetText1476();
			exportDataOption.ExportDesc = StringTable.GetText1477();
			exportOptions.Add(exportDataOption);
			formatListView.AddObjects(exportOptions);
			formatListView.SelectedIndex = 0;
			selectedFormat = StringTable.GetText1038();
			foreach (TreeNode node in this.GetFolderTree().Nodes){
				allNodes.Add(node);
				this.CollectNodes(allNodes, node);
			}
		}
		/// <summary>
		/// Adds every descendant of parent to nodes, depth first; parent itself is not added.
		/// </summary>
		public void CollectNodes(List<TreeNode> nodes, TreeNode parent){
			foreach (TreeNode child in parent.Nodes){
				nodes.Add(child);
				this.CollectNodes(nodes, child);
			}
		}
		/// <summary>
		/// Choosing PST enables the split options; the other format handlers below disable them.
		/// </summary>
		private void OnPstFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1038();
			splitGroupBox.Enabled = true;
		}
		private void OnEmlFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1348();
			splitGroupBox.Enabled = false;
		}
		private void OnEmlxFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1369();
			splitGroupBox.Enabled = false;
		}
		private void OnMsgFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1366();
			splitGroupBox.Enabled = false;
		}
		private void OnHtmlFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1370();
			splitGroupBox.Enabled = false;
		}
		private void OnFormatChanged(object sender, EventArgs e){
		}
		private void OnVcfFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1367();
			splitGroupBox.Enabled = false;
		}
		private void OnIcsFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1368();
			splitGroupBox.Enabled = false;
		}
		/// <summary>
		/// Rejects a negative or non-numeric size. Convert.ToInt32 throws on non-numeric text, and
		/// both cases show a message and reset the text to GetText640.
		/// </summary>
		private void OnSplitSizeTextChanged(object sender, EventArgs e){
			try{
				if (StringTable.GetText2() != splitSizeComboBox.Text && Convert.ToInt32(splitSizeComboBox.Text) < 0){
					MessageBox.Show(StringTable.GetText1478(), StringTable.GetText1479());
					splitSizeComboBox.Text = StringTable.GetText640();
					splitSizeComboBox.Focus();
				}
			}catch{
				MessageBox.Show(StringTable.GetText1480(), StringTable.GetText1479());
				splitSizeComboBox.Text = StringTable.GetText640();
				splitSizeComboBox.Focus();
			}
		}
		private void OnDateFilterChanged(object sender, EventArgs e){
		}
		private void OnSplitCheckedChanged(object sender, EventArgs e){
		}
		private void OnMessageFormatClick(object sender, EventArgs e){
			selectedFormat = StringTable.GetText1366();
			splitGroupBox.Enabled = false;
		}
		/// <summary>
		/// Makes the format list act like a radio group: checking one row selects it and unchecks
		/// all the others.
		/// </summary>
		private void OnFormatItemChecked(object sender, ItemCheckedEventArgs e){
			var item = e.Item as BrightIdeasSoftware.OLVListItem;
			if(item!=null && e.Item.Checked){
                this.formatListView.SelectedItem=item;
				ArrayList others = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.formatListView.Objects, true);
				others.Remove(item.RowObject);
				this.formatListView.UncheckObjects(others);
			}
		}
		/// <summary>
		/// Keeps the selection and the check mark in step, then sets selectedFormat to the row's
		/// ExportOption in lowercase. RunExport matches it against StringTable texts, so a row
		/// reaches an export branch only when its lowercased option equals one of them. Only PST
		/// enables the split group.
		/// </summary>
		private void OnFormatSelectionChanged(object sender, EventArgs e){
			var item = this.formatListView.SelectedItem;
			if(item!=null){
				item.Checked = true;
				ArrayList others = BrightIdeasSoftware.ObjectListView.EnumerableToArray(this.formatListView.Objects, true);
				others.Remove(item.RowObject);
				this.formatListView.UncheckObjects(others);
			}
			object selectedObject = this.formatListView.SelectedObject;
			if (selectedObject == null){
			    return;
			}
			var option = (ExportDataOption)selectedObject;
			selectedFormat = option.ExportOption.ToLower();
			if (selectedFormat == StringTable.GetText1038()){
				splitGroupBox.Enabled = true;
				return;
			}
			splitGroupBox.Enabled = false;
			return;
		}
        /// <summary>
        /// Disposes the components container, which owns folderImageList, together with the form.
        /// </summary>
        protected override void Dispose(bool disposing){
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates and lays out the controls and wires the handlers used at run time: browse,
        /// convert, cancel, format-list check and selection, tree AfterCheck, Load and FormClosing.
        /// The convert and cancel buttons start with texts GetText1349 and GetText37, which
        /// OnConvertClick compares and RunExport restores. The split combo gets fourteen sizes in
        /// the order RunExport maps to byte limits, and folderImageList gets key names for the
        /// indices 0 to 10 used by GetFolderImageIndex.
        /// </summary>
        private void InitializeComponent(){
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            outputPathTextBox = new System.Windows.Forms.TextBox();
            outputGroupBox = new System.Windows.Forms.GroupBox();
            browseButton = new System.Windows.Forms.Button();
            formatListView = new BrightIdeasSoftware.FastObjectListView();
            formatColumn = new BrightIdeasSoftware.OLVColumn();
            descriptionColumn = new BrightIdeasSoftware.OLVColumn();
            formatLinkLabel = new System.Windows.Forms.LinkLabel();
            helpLinkLabel = new System.Windows.Forms.LinkLabel();
            convertButton = new System.Windows.Forms.Button();
            cancelButton = new System.Windows.Forms.Button();
            progressBar = new System.Windows.Forms.ProgressBar();
            folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            statusLinkLabel = new System.Windows.Forms.LinkLabel();
            folderTreeView = new System.Windows.Forms.TreeView();
            folderImageList = new System.Windows.Forms.ImageList(components);
            splitCheckBox = new System.Windows.Forms.CheckBox();
            sizeUnitLabel = new System.Windows.Forms.Label();
            splitGroupBox = new System.Windows.Forms.GroupBox();
            singleMboxCheckBox = new System.Windows.Forms.CheckBox();
            splitSizeComboBox = new System.Windows.Forms.ComboBox();
            splitSizeLabel = new System.Windows.Forms.Label();
            progressGroupBox = new System.Windows.Forms.GroupBox();
            currentFolderLabel = new System.Windows.Forms.Label();
            loadingPanel = new System.Windows.Forms.Panel();
            loadingCircle = new MRG.Controls.UI.LoadingCircle();
            loadingLabel = new System.Windows.Forms.Label();
            dateFilterGroupBox = new System.Windows.Forms.GroupBox();
            dateFilterCheckBox = new System.Windows.Forms.CheckBox();
            toDateLabel = new System.Windows.Forms.Label();
            fromDateLabel = new System.Windows.Forms.Label();
            toDatePicker = new System.Windows.Forms.DateTimePicker();
            fromDatePicker = new System.Windows.Forms.DateTimePicker();
            mailboxGroupBox = new System.Windows.Forms.GroupBox();
            outputGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(formatListView)).BeginInit();
            splitGroupBox.SuspendLayout();
            progressGroupBox.SuspendLayout();
            loadingPanel.SuspendLayout();
            dateFilterGroupBox.SuspendLayout();
            mailboxGroupBox.SuspendLayout();
            SuspendLayout();
            outputPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            outputPathTextBox.Enabled = false;
            outputPathTextBox.Location = new System.Drawing.Point(7, 16);
            outputPathTextBox.Name = StringTable.GetText22();
            outputPathTextBox.Size = new System.Drawing.Size(354, 20);
            outputPathTextBox.TabIndex = 5;
            outputGroupBox.Controls.Add(browseButton);
            outputGroupBox.Controls.Add(formatListView);
            outputGroupBox.Controls.Add(outputPathTextBox);
            outputGroupBox.Controls.Add(formatLinkLabel);
            outputGroupBox.Location = new System.Drawing.Point(217, 28);
            outputGroupBox.Name = StringTable.GetText1098();
            outputGroupBox.Size = new System.Drawing.Size(444, 209);
            outputGroupBox.TabIndex = 12;
            outputGroupBox.TabStop = false;
            browseButton.BackColor = System.Drawing.Color.DimGray;
            browseButton.FlatAppearance.BorderSize = 0;
            browseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            browseButton.ForeColor = System.Drawing.Color.White;
            browseButton.Location = new System.Drawing.Point(367, 16);
            browseButton.Name = StringTable.GetText40();
            browseButton.Size = new System.Drawing.Size(72, 23);
            browseButton.TabIndex = 6;
            browseButton.Text = StringTable.GetText10();
            browseButton.UseVisualStyleBackColor = false;
            browseButton.Click += new System.EventHandler(this.OnBrowseClick);
            formatListView.AllColumns.Add(formatColumn);
            formatListView.AllColumns.Add(descriptionColumn);
            formatListView.AllowColumnReorder = true;
            formatListView.AllowDrop = true;
            formatListView.CellEditUseWholeCell = false;
            formatListView.CheckBoxes = true;
            formatListView.CheckedAspectName = StringTable.GetText1481();
            formatListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { formatColumn, descriptionColumn });
            formatListView.Cursor = System.Windows.Forms.Cursors.Default;
            formatListView.FullRowSelect = true;
            formatListView.GridLines = true;
            formatListView.HeaderUsesThemes = true;
            formatListView.HeaderWordWrap = true;
            formatListView.HideSelection = false;
            formatListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
            formatListView.HighlightForegroundColor = System.Drawing.Color.Empty;
            formatListView.IncludeColumnHeadersInCopy = true;
            formatListView.Location = new System.Drawing.Point(7, 71);
            formatListView.Name = StringTable.GetText249();
            formatListView.ShowGroups = false;
            formatListView.ShowImagesOnSubItems = true;
            formatListView.Size = new System.Drawing.Size(431, 128);
            formatListView.TabIndex = 31;
            formatListView.UseCompatibleStateImageBehavior = false;
            formatListView.UseSubItemCheckBoxes = true;
            formatListView.View = System.Windows.Forms.View.Details;
            formatListView.VirtualMode = true;
            formatListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnFormatItemChecked);
            formatListView.SelectedIndexChanged += new System.EventHandler(this.OnFormatSelectionChanged);
            formatColumn.AspectName = StringTable.GetText1482();
            formatColumn.Groupable = false;
            formatColumn.HeaderForeColor = System.Drawing.Color.FromArgb(192, 192, 255);
            formatColumn.Text = StringTable.GetText1483();
            formatColumn.Width = 100;
            descriptionColumn.AspectName = StringTable.GetText1484();
            descriptionColumn.FillsFreeSpace = true;
            descriptionColumn.Text = StringTable.GetText1485();
            descriptionColumn.Width = 160;
            formatLinkLabel.AutoSize = true;
            formatLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            formatLinkLabel.Location = new System.Drawing.Point(6, 52);
            formatLinkLabel.Name = StringTable.GetText124();
            formatLinkLabel.Size = new System.Drawing.Size(82, 13);
            formatLinkLabel.TabIndex = 23;
            formatLinkLabel.TabStop = true;
            formatLinkLabel.Text = StringTable.GetText1412();
            helpLinkLabel.AutoSize = true;
            helpLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            helpLinkLabel.Location = new System.Drawing.Point(219, 17);
            helpLinkLabel.Name = StringTable.GetText1406();
            helpLinkLabel.Size = new System.Drawing.Size(119, 13);
            helpLinkLabel.TabIndex = 13;
            helpLinkLabel.TabStop = true;
            helpLinkLabel.Text = StringTable.GetText1486();
            convertButton.BackColor = System.Drawing.Color.DodgerBlue;
            convertButton.FlatAppearance.BorderSize = 0;
            convertButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            convertButton.ForeColor = System.Drawing.Color.White;
            convertButton.Location = new System.Drawing.Point(6, 87);
            convertButton.Name = StringTable.GetText1487();
            convertButton.Size = new System.Drawing.Size(120, 30);
            convertButton.TabIndex = 14;
            convertButton.Text = StringTable.GetText1349();
            convertButton.UseVisualStyleBackColor = false;
            convertButton.Click += new System.EventHandler(this.OnConvertClick);
            cancelButton.BackColor = System.Drawing.Color.DodgerBlue;
            cancelButton.FlatAppearance.BorderSize = 0;
            cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            cancelButton.ForeColor = System.Drawing.Color.White;
            cancelButton.Location = new System.Drawing.Point(133, 87);
            cancelButton.Name = StringTable.GetText13();
            cancelButton.Size = new System.Drawing.Size(85, 30);
            cancelButton.TabIndex = 15;
            cancelButton.Text = StringTable.GetText37();
            cancelButton.UseVisualStyleBackColor = false;
            cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            progressBar.Location = new System.Drawing.Point(6, 71);
            progressBar.Name = StringTable.GetText117();
            progressBar.Size = new System.Drawing.Size(431, 10);
            progressBar.TabIndex = 17;
            statusLinkLabel.AutoSize = true;
            statusLinkLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            statusLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            statusLinkLabel.Location = new System.Drawing.Point(12, 40);
            statusLinkLabel.Name = StringTable.GetText248();
            statusLinkLabel.Size = new System.Drawing.Size(49, 13);
            statusLinkLabel.TabIndex = 19;
            statusLinkLabel.TabStop = true;
            statusLinkLabel.Text = StringTable.GetText1488();
            folderTreeView.CheckBoxes = true;
            folderTreeView.FullRowSelect = true;
            folderTreeView.HideSelection = false;
            folderTreeView.ImageIndex = 0;
            folderTreeView.ImageList = folderImageList;
            folderTreeView.Location = new System.Drawing.Point(5, 23);
            folderTreeView.Name = StringTable.GetText227();
            folderTreeView.SelectedImageIndex = 0;
            folderTreeView.Size = new System.Drawing.Size(196, 456);
            folderTreeView.TabIndex = 20;
            folderTreeView.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OnFolderTreeAfterCheck);
            folderImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject(StringTable.GetText228());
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
            splitCheckBox.AutoSize = true;
            splitCheckBox.Location = new System.Drawing.Point(6, 0);
            splitCheckBox.Name = StringTable.GetText1489();
            splitCheckBox.Size = new System.Drawing.Size(70, 17);
            splitCheckBox.TabIndex = 24;
            splitCheckBox.Text = StringTable.GetText1490();
            splitCheckBox.UseVisualStyleBackColor = true;
            sizeUnitLabel.AutoSize = true;
            sizeUnitLabel.Location = new System.Drawing.Point(197, 23);
            sizeUnitLabel.Name = StringTable.GetText30();
            sizeUnitLabel.Size = new System.Drawing.Size(22, 13);
            sizeUnitLabel.TabIndex = 26;
            sizeUnitLabel.Text = StringTable.GetText1491();
            splitGroupBox.Controls.Add(singleMboxCheckBox);
            splitGroupBox.Controls.Add(splitSizeComboBox);
            splitGroupBox.Controls.Add(splitSizeLabel);
            splitGroupBox.Controls.Add(splitCheckBox);
            splitGroupBox.Controls.Add(sizeUnitLabel);
            splitGroupBox.Location = new System.Drawing.Point(217, 243);
            splitGroupBox.Name = StringTable.GetText217();
            splitGroupBox.Size = new System.Drawing.Size(444, 50);
            splitGroupBox.TabIndex = 27;
            splitGroupBox.TabStop = false;
            singleMboxCheckBox.AutoSize = true;
            singleMboxCheckBox.Location = new System.Drawing.Point(241, 23);
            singleMboxCheckBox.Name = StringTable.GetText1492();
            singleMboxCheckBox.Size = new System.Drawing.Size(182, 17);
            singleMboxCheckBox.TabIndex = 4;
            singleMboxCheckBox.Text = StringTable.GetText1493();
            singleMboxCheckBox.UseVisualStyleBackColor = true;
            singleMboxCheckBox.Visible = false;
            splitSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            splitSizeComboBox.FormattingEnabled = true;
            splitSizeComboBox.Items.AddRange(new object[] { StringTable.GetText1428(), StringTable.GetText1429(), StringTable.GetText1430(), StringTable.GetText1427(), StringTable.GetText1431(), StringTable.GetText1432(), StringTable.GetText1433(), StringTable.GetText1434(), StringTable.GetText1435(), StringTable.GetText1436(), StringTable.GetText1437(), StringTable.GetText1438(), StringTable.GetText1439(), StringTable.GetText1440() });
            splitSizeComboBox.Location = new System.Drawing.Point(143, 20);
            splitSizeComboBox.Name = StringTable.GetText1494();
            splitSizeComboBox.Size = new System.Drawing.Size(48, 21);
            splitSizeComboBox.TabIndex = 28;
            splitSizeLabel.AutoSize = true;
            splitSizeLabel.Location = new System.Drawing.Point(51, 25);
            splitSizeLabel.Name = StringTable.GetText15();
            splitSizeLabel.Size = new System.Drawing.Size(76, 13);
            splitSizeLabel.TabIndex = 27;
            splitSizeLabel.Text = StringTable.GetText1495();
            progressGroupBox.Controls.Add(currentFolderLabel);
            progressGroupBox.Controls.Add(progressBar);
            progressGroupBox.Controls.Add(statusLinkLabel);
            progressGroupBox.Controls.Add(loadingPanel);
            progressGroupBox.Controls.Add(convertButton);
            progressGroupBox.Controls.Add(cancelButton);
            progressGroupBox.Location = new System.Drawing.Point(218, 357);
            progressGroupBox.Name = StringTable.GetText219();
            progressGroupBox.Size = new System.Drawing.Size(443, 133);
            progressGroupBox.TabIndex = 29;
            progressGroupBox.TabStop = false;
            progressGroupBox.Text = StringTable.GetText1496();
            currentFolderLabel.AutoSize = true;
            currentFolderLabel.Font = new System.Drawing.Font(StringTable.GetText0(), 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 0);
            currentFolderLabel.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            currentFolderLabel.Location = new System.Drawing.Point(12, 20);
            currentFolderLabel.Name = StringTable.GetText242();
            currentFolderLabel.Size = new System.Drawing.Size(43, 13);
            currentFolderLabel.TabIndex = 32;
            currentFolderLabel.Text = StringTable.GetText243();
            loadingPanel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            loadingPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            loadingPanel.Controls.Add(loadingCircle);
            loadingPanel.Controls.Add(loadingLabel);
            loadingPanel.Location = new System.Drawing.Point(224, 86);
            loadingPanel.Name = StringTable.GetText244();
            loadingPanel.Size = new System.Drawing.Size(214, 31);
            loadingPanel.TabIndex = 20;
            loadingPanel.Visible = false;
            loadingCircle.Active = false;
            loadingCircle.BackColor = System.Drawing.Color.Transparent;
            loadingCircle.Color = System.Drawing.Color.DarkGray;
            loadingCircle.ForeColor = System.Drawing.SystemColors.HotTrack;
            loadingCircle.InnerCircleRadius = 5;
            loadingCircle.Location = new System.Drawing.Point(0, 3);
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
            loadingLabel.Location = new System.Drawing.Point(40, 8);
            loadingLabel.Name = StringTable.GetText246();
            loadingLabel.Size = new System.Drawing.Size(157, 13);
            loadingLabel.TabIndex = 0;
            loadingLabel.Text = StringTable.GetText247();
            dateFilterGroupBox.Controls.Add(dateFilterCheckBox);
            dateFilterGroupBox.Controls.Add(toDateLabel);
            dateFilterGroupBox.Controls.Add(fromDateLabel);
            dateFilterGroupBox.Controls.Add(toDatePicker);
            dateFilterGroupBox.Controls.Add(fromDatePicker);
            dateFilterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            dateFilterGroupBox.Location = new System.Drawing.Point(217, 299);
            dateFilterGroupBox.Name = StringTable.GetText1097();
            dateFilterGroupBox.Size = new System.Drawing.Size(444, 56);
            dateFilterGroupBox.TabIndex = 30;
            dateFilterGroupBox.TabStop = false;
            dateFilterCheckBox.AutoSize = true;
            dateFilterCheckBox.Location = new System.Drawing.Point(7, 0);
            dateFilterCheckBox.Name = StringTable.GetText48();
            dateFilterCheckBox.Size = new System.Drawing.Size(108, 17);
            dateFilterCheckBox.TabIndex = 4;
            dateFilterCheckBox.Text = StringTable.GetText220();
            dateFilterCheckBox.UseVisualStyleBackColor = true;
            toDateLabel.AutoSize = true;
            toDateLabel.Location = new System.Drawing.Point(222, 30);
            toDateLabel.Name = StringTable.GetText119();
            toDateLabel.Size = new System.Drawing.Size(52, 13);
            toDateLabel.TabIndex = 3;
            toDateLabel.Text = StringTable.GetText221();
            fromDateLabel.AutoSize = true;
            fromDateLabel.Location = new System.Drawing.Point(6, 30);
            fromDateLabel.Name = StringTable.GetText33();
            fromDateLabel.Size = new System.Drawing.Size(55, 13);
            fromDateLabel.TabIndex = 2;
            fromDateLabel.Text = StringTable.GetText222();
            toDatePicker.Location = new System.Drawing.Point(288, 26);
            toDatePicker.Name = StringTable.GetText223();
            toDatePicker.Size = new System.Drawing.Size(135, 20);
            toDatePicker.TabIndex = 1;
            fromDatePicker.Location = new System.Drawing.Point(67, 26);
            fromDatePicker.Name = StringTable.GetText224();
            fromDatePicker.Size = new System.Drawing.Size(149, 20);
            fromDatePicker.TabIndex = 0;
            mailboxGroupBox.Controls.Add(folderTreeView);
            mailboxGroupBox.Location = new System.Drawing.Point(4, 5);
            mailboxGroupBox.Name = StringTable.GetText240();
            mailboxGroupBox.Size = new System.Drawing.Size(208, 485);
            mailboxGroupBox.TabIndex = 31;
            mailboxGroupBox.TabStop = false;
            mailboxGroupBox.Text = StringTable.GetText1497();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(670, 504);
            Controls.Add(mailboxGroupBox);
            Controls.Add(dateFilterGroupBox);
            Controls.Add(progressGroupBox);
            Controls.Add(splitGroupBox);
            Controls.Add(helpLinkLabel);
            Controls.Add(outputGroupBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject(StringTable.GetText23());
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.GetText1498();
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.GetText1499();
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            Load += new System.EventHandler(this.OnFormLoad);
            outputGroupBox.ResumeLayout(false);
            outputGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(formatListView)).EndInit();
            splitGroupBox.ResumeLayout(false);
            splitGroupBox.PerformLayout();
            progressGroupBox.ResumeLayout(false);
            progressGroupBox.PerformLayout();
            loadingPanel.ResumeLayout(false);
            loadingPanel.PerformLayout();
            dateFilterGroupBox.ResumeLayout(false);
            dateFilterGroupBox.PerformLayout();
            mailboxGroupBox.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
