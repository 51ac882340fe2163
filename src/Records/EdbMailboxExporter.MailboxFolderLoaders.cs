/*
 * Reads mailbox and folder rows from an ESE database through the Esent interop types and turns
 * them into Mailbox and MailboxFolder objects shown in a WinForms tree view. LoadMailboxes
 * rebuilds the Mailboxes list and gives each mailbox a root node. The folder loaders then walk
 * Mailboxes, so they add nothing to the tree while it is null. Each loader fills Folders, hands
 * every mailbox its FolderList, and walks the parent links through AddFolderNodes or
 * AddMailboxFolderNodes, which record the folders they show in the shared collectedFolders list
 * that becomes xFolderList. Tree changes go through Invoke when the caller is not on the tree
 * view's thread, and folder and mailbox names are stripped of marker text and passed through
 * SanitizeFileName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {

        /// <summary>
        /// Builds the folder list from the shared folder table on the first call only. Then, for
        /// each mailbox, it makes sure a root node exists under parentNode, adds the mailbox's
        /// folder nodes with AddFolderNodes and opens every level of that branch. The holder object
        /// carries parentNode so the delegate run through Invoke can reach it.
        /// </summary>
        public void BuildMailboxTree(System.Windows.Forms.TreeNode parentNode)
        {
            // holder wraps parentNode so that each per-mailbox state object created below can
            // reach the same node through loadState.holder when its method runs on the UI thread.
            ParentNodeHolder holder = new ParentNodeHolder();
            holder.node = parentNode;
            if (Folders == null)
            {
                Folders = new List<dramezo.MailboxFolder>();

                // Folders is set to a new list before the lookup. If FindTableInfo returns null,
                // Folders stays an empty list, not null, so later calls treat the load as done and
                // do not retry it.
                dramezo.Esedb_table_info tableInfo = FindTableInfo(StringTable.GetText723(), StringTable.GetText2());
                if (tableInfo != null)
                {
                    // Only the columns named in FOLDER_20032007_COLUMN, split on commas, are
                    // requested. A null column list also leaves Folders empty and cached.
                    List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.FOLDER_20032007_COLUMN.Split(','));
                    if (lstColInfo != null)
                    {
                        // Each Esedb_Data_Rows element becomes at most one folder. Elements whose
                        // Rows list is null are skipped and add nothing to Folders.
                        List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                        if (lstRows != null)
                        {
                            foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                            {
                                dramezo.MailboxFolder folder = new dramezo.MailboxFolder();

                                List<Hashtable> table = obrows.Rows;

                                if (table != null)
                                {

                                    // Values are read by column name from the row's hashtables
                                    // through ReadRowValue. folder_id is checked for null below,
                                    // but folder_name is used further down without a check.
                                    string folder_id = ReadRowValue(StringTable.GetText724(), table);
                                    string parent_folder_id = ReadRowValue(StringTable.GetText725(), table);
                                    string mailbox_id = ReadRowValue(StringTable.GetText726(), table);
                                    string folder_name = ReadRowValue(StringTable.GetText456(), table);
                                    string folder_class = ReadRowValue(StringTable.GetText727(), table);
                                    // The mailbox name is looked up from the row's mailbox_id, and
                                    // trailing NUL characters are cut just below, so a value like
                                    // "Sales" followed by two NULs is stored as "Sales".
                                    // Characters other than NUL at the end are kept.
                                    string mailbox_name = GetMailboxName(mailbox_id);
                                    string table_name = StringTable.GetText2();

                                    if (!string.IsNullOrEmpty(mailbox_name))
                                    {
                                        mailbox_name = mailbox_name.TrimEnd(new char[] { (char)0 });
                                    }


                                    // A null folder_id, or one shorter than 8 characters, skips
                                    // the name building, and table_name keeps its
                                    // StringTable.GetText2 starting value.
                                    if (folder_id != null)
                                    {
                                        string tablePrefix = StringTable.GetText2();
                                        string tableSuffix = StringTable.GetText2();
                                        if (folder_id.Length >= 8)
                                        {
                                            if (folder_id.Length >= 8)
                                            {
                                                // The first 8 characters of the folder id give the
                                                // leading part of the folder table name: trailing
                                                // zeros are cut, then the rest is read as
                                                // hexadecimal and written back in decimal, so a
                                                // prefix that trims to "1A" becomes "26". If the
                                                // whole prefix is zeros, it stays empty and is not
                                                // parsed.
                                                tablePrefix = folder_id.Substring(0, 8);
                                                tablePrefix = tablePrefix.TrimEnd(new char[1] { '0' });
                                                if (!string.IsNullOrEmpty(tablePrefix))
                                                {
                                                    // HexNumber parsing into int reads all 8 digits as a
                                                    // signed value, so a prefix of "FFFFFFFF" (which has
                                                    // no trailing zeros to cut) turns into "-1". A
                                                    // prefix with a character that is not hexadecimal
                                                    // makes int.Parse throw, and nothing in this method
                                                    // catches it.
                                                    tablePrefix = int.Parse(tablePrefix, System.Globalization.NumberStyles.HexNumber).ToString();
                                                }
                                            }
                                            if (folder_id.Length >= 16)
                                            {
                                                // The second 8 characters are used as they are, with
                                                // only leading zeros cut, so "000000C3" becomes
                                                // "C3". This part is not converted to decimal,
                                                // unlike the first one. Ids shorter than 16
                                                // characters leave this part empty.
                                                tableSuffix = folder_id.Substring(8, 8);
                                                tableSuffix = tableSuffix.TrimStart(new char[1] { '0' });
                                            }
                                            // Worked example: for an id starting
                                            // "1A000000000000C3", the first part gives "26" and
                                            // the second gives "C3", so the candidate name is
                                            // "26", then the StringTable.GetText728 value, then
                                            // "C3". For an id of 8 to 15 characters, the candidate
                                            // ends right after the separator.
                                            table_name = tablePrefix + StringTable.GetText728() + tableSuffix;
                                            // The table name built above is only a candidate. If
                                            // no table is found for it, table_name is set back to
                                            // empty, and later code cannot rely on a folder always
                                            // having a table.
                                            dramezo.Esedb_table_info folderTableInfo = FindTableInfo(table_name, folder_id);
                                            // FindTableInfo receives both the candidate name and
                                            // the raw folder_id. When it finds a table, that
                                            // table's own Table_Name is stored, which need not
                                            // equal the candidate string.
                                            if (folderTableInfo != null)
                                            {
                                                table_name = folderTableInfo.Table_Name;
                                            }
                                            else
                                            {
                                                table_name = StringTable.GetText2();
                                            }
                                        }
                                    }
                                    // These removals run in this order, before SanitizeFileName,
                                    // so every marker is gone before invalid characters are joined
                                    // on the separator. folder_name must not be null here: a row
                                    // without a name column would throw and stop the whole load.
                                    folder_name = folder_name.Replace(StringTable.GetText719(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText292(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText294(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText633(), StringTable.GetText2());
                                    // Each Replace removes every occurrence of its marker, not
                                    // only the first one, and a later Replace can match text that
                                    // only became adjacent after an earlier removal.
                                    folder_name = folder_name.Replace(StringTable.GetText184(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText624(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText720(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText721(), StringTable.GetText2());


                                    // The folder name is used as a file name and as a tree node
                                    // key, so invalid file name characters are replaced the same
                                    // way for every folder.
                                    folder_name = SanitizeFileName(folder_name);

                                    // The raw folder_id is kept as read, because the tree walk
                                    // passes it on to find a folder's children, and
                                    // parent_folder_id is the link that connects a folder back to
                                    // its parent.
                                    folder.folder_id = folder_id;
                                    folder.parent_folder_id = parent_folder_id;
                                    folder.folder_name = folder_name;
                                    folder.mailbox_id = mailbox_id;
                                    folder.mailbox_name = mailbox_name;
                                    folder.folder_class = folder_class;
                                    folder.table_name = table_name;
                                    // Folders are added in the order ReadAllRows returned the
                                    // rows. No check for repeated folder ids is made, so a
                                    // repeated row gives a second folder entry.
                                    Folders.Add(folder);
                                }
                            }
                        }
                    }
                }
            }
            // Folders is built only once, while it is null. Later calls reuse the cached list and
            // only run AddMailbox again for each entry.
            foreach (dramezo.MailboxFolder folder in Folders)
            {
                // AddMailbox runs once for each cached folder on every call, not only on the call
                // that built the list, so repeated calls pass the same folders to it again.
                AddMailbox(folder.mailbox_id, folder.parent_folder_id, folder.folder_name);
            }
            // When Mailboxes is null at this point, the folders are still loaded and cached, but
            // no node is added to the tree.
            if (Mailboxes != null)
            {
                foreach (dramezo.Mailbox mailbox in Mailboxes)
                {
                    // A new state object for each mailbox means that the delegate handed to Invoke
                    // sees this pass's mailbox and holder, not values from a later pass of the
                    // loop.
                    MailboxLoadState loadState = new MailboxLoadState();
                    loadState.holder = holder;
                    loadState.mailbox = mailbox;
                    // The id is copied before any Invoke, so the folder lookup below uses the
                    // mailbox of this pass.
                    string selectedMailboxID = loadState.mailbox.mailbox_id;
                    // The status text is shown once for each mailbox, before any of its nodes are
                    // built.
                    ShowStatus(StringTable.GetText722());
                    // Tree nodes may only be touched on the thread that owns the tree view. From a
                    // worker thread the work is handed to the UI thread through Invoke, and on the
                    // UI thread it is done directly.
                    if (GetFolderTree().InvokeRequired)
                    {
                        // Invoke blocks until EnsureMailboxRoot has finished on the UI thread, so
                        // whatever it sets on the mailbox is in place before AddFolderNodes reads
                        // RootMailBoxNode below.
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(loadState.EnsureMailboxRoot));
                    }
                    else
                    {
                        // The empty catch hides any error from adding the node. RootMailBoxNode
                        // can then stay null, and AddFolderNodes is given a null parent node.
                        try
                        {
                            // The root node is created only when the mailbox does not have one
                            // yet, so a second pass over the same mailbox does not add a duplicate
                            // node.
                            if (loadState.mailbox.RootMailBoxNode == null)
                            {
                                loadState.mailbox.RootMailBoxNode = loadState.holder.node.Nodes.Add(loadState.mailbox.mailbox_name);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // A null result from GetFoldersForMailbox is not checked here, unlike in
                    // LoadMailboxTreeNodes. It is stored in FolderList and passed on to
                    // AddFolderNodes as it is.
                    List<dramezo.MailboxFolder> fetchmailboxfolders = GetFoldersForMailbox(selectedMailboxID);
                    // collectedFolders is shared instance state. It is reset before each mailbox,
                    // so every xFolderList holds only the folders added under that mailbox, in the
                    // order they were added to the tree.
                    collectedFolders = new List<dramezo.MailboxFolder>();
                    loadState.mailbox.FolderList = fetchmailboxfolders;
                    // AddFolderNodes adds nodes under the mailbox root and appends each folder it
                    // shows to collectedFolders, which is why that list had to be reset just
                    // above.
                    AddFolderNodes(fetchmailboxfolders, loadState.mailbox.RootMailBoxNode, selectedMailboxID);
                    // This assignment must stay after AddFolderNodes, because the list is filled
                    // while the nodes are added.
                    loadState.mailbox.xFolderList = collectedFolders;
                    if (GetFolderTree().InvokeRequired)
                    {
                        // ExpandMailboxRoot runs on the UI thread. Each branch after this point
                        // ends with continue, so the loop simply moves on to the next mailbox.
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(loadState.ExpandMailboxRoot));
                        continue;
                    }
                    try
                    {
                        // ExpandAll opens every level below the mailbox root. If RootMailBoxNode
                        // is null, the NullReferenceException is caught and the loop goes on to
                        // the next mailbox.
                        loadState.mailbox.RootMailBoxNode.ExpandAll();
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Does the same folder load as BuildMailboxTree, but hangs each mailbox root directly on
        /// the tree view instead of under a given node. It uses AddMailboxFolderNodes and expands
        /// only the first level.
        /// </summary>
        public void LoadMailboxTreeNodes()
        {
            
            // Folders is the same field that BuildMailboxTree caches, so whichever of the two
            // methods runs first fills the list for both, and the other one reuses it.
            if (Folders == null)
            {
                Folders = new List<dramezo.MailboxFolder>();
                // As in BuildMailboxTree, Folders is already non-null when the lookup runs, so a
                // failed lookup leaves an empty cached list that later calls do not reload.
                dramezo.Esedb_table_info tableInfo = FindTableInfo(StringTable.GetText723(), StringTable.GetText2());
                if (tableInfo != null)
                {
                    List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.FOLDER_20032007_COLUMN.Split(','));
                    if (lstColInfo != null)
                    {
                        List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                        if (lstRows != null)
                        {
                            foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                            {
                                dramezo.MailboxFolder folder = new dramezo.MailboxFolder();

                                List<Hashtable> table = obrows.Rows;

                                if (table != null)
                                {

                                    // Same column keys as in BuildMailboxTree, so both methods
                                    // produce identical MailboxFolder objects for the same row.
                                    string folder_id = ReadRowValue(StringTable.GetText724(), table);
                                    string parent_folder_id = ReadRowValue(StringTable.GetText725(), table);
                                    string mailbox_id = ReadRowValue(StringTable.GetText726(), table);
                                    string folder_name = ReadRowValue(StringTable.GetText456(), table);
                                    string folder_class = ReadRowValue(StringTable.GetText727(), table);
                                    string mailbox_name = GetMailboxName(mailbox_id);
                                    string table_name = StringTable.GetText2();

                                    if (!string.IsNullOrEmpty(mailbox_name))
                                    {
                                        mailbox_name = mailbox_name.TrimEnd(new char[] { (char)0 });
                                    }


                                    if (folder_id != null)
                                    {
                                        string tablePrefix = StringTable.GetText2();
                                        string tableSuffix = StringTable.GetText2();
                                        if (folder_id.Length >= 8)
                                        {
                                            if (folder_id.Length >= 8)
                                            {
                                                tablePrefix = folder_id.Substring(0, 8);
                                                tablePrefix = tablePrefix.TrimEnd(new char[1] { '0' });
                                                if (!string.IsNullOrEmpty(tablePrefix))
                                                {
                                                    // An exception from int.Parse leaves this method
                                                    // with Folders only partly filled. Because Folders
                                                    // is then non-null, the next call skips the load and
                                                    // uses the partial list.
                                                    tablePrefix = int.Parse(tablePrefix, System.Globalization.NumberStyles.HexNumber).ToString();
                                                }
                                            }
                                            if (folder_id.Length >= 16)
                                            {
                                                tableSuffix = folder_id.Substring(8, 8);
                                                tableSuffix = tableSuffix.TrimStart(new char[1] { '0' });
                                            }
                                            // Same candidate name as in BuildMailboxTree. For
                                            // example, "0100000000000005" gives "1", the
                                            // separator, and "5".
                                            table_name = tablePrefix + StringTable.GetText728() + tableSuffix;
                                            // When no table matches, table_name is set back to the
                                            // StringTable.GetText2 value, so a folder's table_name
                                            // is either a name FindTableInfo returned or that
                                            // value.
                                            dramezo.Esedb_table_info folderTableInfo = FindTableInfo(table_name, folder_id);
                                            if (folderTableInfo != null)
                                            {
                                                table_name = folderTableInfo.Table_Name;
                                            }
                                            else
                                            {
                                                table_name = StringTable.GetText2();
                                            }
                                        }
                                    }
                                    // Marker removal uses the same keys in the same order as
                                    // BuildMailboxTree, which keeps cleaned names identical
                                    // between the two paths.
                                    folder_name = folder_name.Replace(StringTable.GetText719(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText292(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText294(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText633(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText184(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText624(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText720(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText721(), StringTable.GetText2());


                                    folder_name = SanitizeFileName(folder_name);

                                    folder.folder_id = folder_id;
                                    folder.parent_folder_id = parent_folder_id;
                                    folder.folder_name = folder_name;
                                    folder.mailbox_id = mailbox_id;
                                    folder.mailbox_name = mailbox_name;
                                    folder.folder_class = folder_class;
                                    folder.table_name = table_name;
                                    Folders.Add(folder);
                                }
                            }
                        }
                    }
                }
            }
            // No AddMailbox calls are made here, unlike in BuildMailboxTree, so Mailboxes must
            // already be filled, for example by LoadMailboxes, or no node is added.
            if (Mailboxes != null)
            {
                foreach (dramezo.Mailbox mailbox in Mailboxes)
                {
                    // nodeState keeps this exporter as owner instead of a parent node. The direct
                    // path below adds a new root at the top level of GetFolderTree() instead of
                    // under a given node.
                    MailboxNodeState nodeState = new MailboxNodeState();
                    nodeState.owner = this;
                    nodeState.mailbox = mailbox;
                    string selectedMailboxID = nodeState.mailbox.mailbox_id;
                    // The status text is set before each mailbox is built, so the last one shown
                    // belongs to the mailbox currently being built.
                    ShowStatus(StringTable.GetText722());
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nodeState.EnsureMailboxRootNode));
                    }
                    else
                    {
                        try
                        {
                            if (nodeState.mailbox.RootMailBoxNode == null)
                            {
                                // An existing RootMailBoxNode, such as one made by LoadMailboxes
                                // under another node, is kept. The folders then go under that node
                                // and not under a new top-level one.
                                nodeState.mailbox.RootMailBoxNode = GetFolderTree().Nodes.Add(nodeState.mailbox.mailbox_name);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // The result is checked for null just below, before any folder node is built
                    // for it.
                    List<dramezo.MailboxFolder> fetchmailboxfolders = GetFoldersForMailbox(selectedMailboxID);
                    // A null folder list leaves FolderList and xFolderList as they were, and the
                    // root node is still expanded.
                    if (fetchmailboxfolders != null)
                    {
                        collectedFolders = new List<dramezo.MailboxFolder>();
                        // AddMailboxFolderNodes receives the mailbox itself and uses its
                        // mailbox_id for the child lookup.
                        AddMailboxFolderNodes(fetchmailboxfolders, nodeState.mailbox.RootMailBoxNode, nodeState.mailbox);
                        // Here FolderList is set after the nodes are built, while BuildMailboxTree
                        // sets it before. Neither the walk nor the assignments in between read it.
                        nodeState.mailbox.FolderList = fetchmailboxfolders;
                        nodeState.mailbox.xFolderList = collectedFolders;
                    }
                    if (GetFolderTree().InvokeRequired)
                    {
                        // ExpandMailboxRootNode runs on the UI thread. Invoke waits for it, so the
                        // next mailbox starts only after this root has been handled.
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nodeState.ExpandMailboxRootNode));
                        continue;
                    }
                    try
                    {
                        // Only the first level under the mailbox root is opened here, unlike the
                        // ExpandAll call in BuildMailboxTree. A null root throws, and the catch
                        // below skips it.
                        nodeState.mailbox.RootMailBoxNode.Expand();
                        continue;
                    }
                    catch
                    {
                        continue;
                    }

                }
            }
        }

        /// <summary>
        /// Used for the older layout, where each mailbox has its own folder table found through its
        /// mailbox id. Folders is replaced on every pass, so after the loop it holds only the last
        /// mailbox's folders.
        /// </summary>
        public void LoadLegacyFolders()
        {
            if (Mailboxes != null)
            {
                foreach (dramezo.Mailbox mailbox in Mailboxes)
                {
                    // loadState keeps this exporter and the current mailbox for the delegates run
                    // through Invoke.
                    MailboxFolderLoadState loadState = new MailboxFolderLoadState();
                    loadState.owner = this;
                    loadState.mailbox = mailbox;
                    // Folders is replaced at the start of each mailbox. After this method has run
                    // with at least one mailbox, the cache read by BuildMailboxTree and
                    // LoadMailboxTreeNodes is non-null and holds only the last mailbox's folders.
                    Folders = new List<dramezo.MailboxFolder>();
                    // The folder table is found by a fixed name together with this mailbox's id,
                    // so each mailbox reads its own table. When none is found, the mailbox still
                    // gets a root node and an empty FolderList.
                    dramezo.Esedb_table_info tableInfo = FindTableInfo(StringTable.GetText729(), loadState.mailbox.mailbox_id);
                    if (tableInfo != null)
                    {
                        // The older column set is used here too, so the column keys read below
                        // match those in BuildMailboxTree.
                        List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.FOLDER_20032007_COLUMN.Split(','));
                        if (lstColInfo != null)
                        {
                            List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                            if (lstRows != null)
                            {
                                // Each row with a non-null Rows list adds one folder. Rows are
                                // kept in the order ReadAllRows returned them.
                                foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                                {
                                    dramezo.MailboxFolder folder = new dramezo.MailboxFolder();

                                    List<Hashtable> table = obrows.Rows;

                                    if (table != null)
                                    {

                                        string folder_id = ReadRowValue(StringTable.GetText724(), table);
                                        string parent_folder_id = ReadRowValue(StringTable.GetText725(), table);
                                        // mailbox_id is read from the row, not taken from the
                                        // mailbox being loaded. A folder is therefore stored with
                                        // whatever id its row holds.
                                        string mailbox_id = ReadRowValue(StringTable.GetText726(), table);
                                        string folder_name = ReadRowValue(StringTable.GetText456(), table);
                                        string folder_class = ReadRowValue(StringTable.GetText727(), table);
                                        // The name is stored exactly as GetMailboxName returns it.
                                        // Unlike BuildMailboxTree, trailing NUL characters are not
                                        // cut here.
                                        string mailbox_name = GetMailboxName(mailbox_id);

                                        // No table name is built from folder_id in this layout.
                                        // The name is cleaned with the same markers in the same
                                        // order as in the other loaders.
                                        folder_name = folder_name.Replace(StringTable.GetText719(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText292(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText294(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText633(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText184(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText624(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText720(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText721(), StringTable.GetText2());


                                        // The sanitized name becomes both the node key and the
                                        // node text when the folder is shown, so it has to be
                                        // cleaned before it is stored.
                                        folder_name = SanitizeFileName(folder_name);

                                        folder.folder_id = folder_id;
                                        folder.parent_folder_id = parent_folder_id;
                                        folder.folder_name = folder_name;
                                        folder.mailbox_id = mailbox_id;
                                        folder.mailbox_name = mailbox_name;
                                        folder.folder_class = folder_class;
                                        // In this layout the mailbox id is stored as the table
                                        // name for every folder, so later reads find the folder's
                                        // data through the mailbox.
                                        folder.table_name = mailbox_id;
                                        Folders.Add(folder);
                                    }
                                }
                            }
                        }
                    }
                    // FolderList is given the same list again below. Both assignments point at the
                    // same list object.
                    loadState.mailbox.FolderList = Folders;
                    // Invoke waits for EnsureRootNodeForMailbox, so the root node handling has
                    // finished before the folders are added below.
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(loadState.EnsureRootNodeForMailbox));
                    }
                    else
                    {
                        try
                        {
                            if (loadState.mailbox.RootMailBoxNode == null)
                            {
                                // Only a mailbox without a root node gets a new top-level node, so
                                // repeated loads do not add a second root.
                                loadState.mailbox.RootMailBoxNode = GetFolderTree().Nodes.Add(loadState.mailbox.mailbox_name);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // Folders was assigned at the start of this pass, so it is non-null here and
                    // this block runs for every mailbox, even with an empty list.
                    if (Folders != null)
                    {
                        collectedFolders = new List<dramezo.MailboxFolder>();
                        loadState.mailbox.FolderList = Folders;
                        // AddMailboxFolderNodes looks up children with the mailbox's own id, while
                        // the stored folders carry the id read from each row.
                        AddMailboxFolderNodes(Folders, loadState.mailbox.RootMailBoxNode, loadState.mailbox);
                        loadState.mailbox.xFolderList = collectedFolders;
                    }
                    if (GetFolderTree().InvokeRequired)
                    {
                        // ExpandRootNodeForMailbox runs on the UI thread, and the loop then moves
                        // on to the next mailbox.
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(loadState.ExpandRootNodeForMailbox));
                        continue;
                    }
                    try
                    {
                        // Only the first level opens. If RootMailBoxNode is null, the exception is
                        // caught and the next mailbox is handled.
                        loadState.mailbox.RootMailBoxNode.Expand();
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Used for the newer layout. The folder table name is a fixed prefix followed by the
        /// mailbox id, and its column set is different from the older one.
        /// </summary>
        public void LoadModernFolders()
        {
            if (Mailboxes != null)
            {
                foreach (dramezo.Mailbox mailbox in Mailboxes)
                {
                    // nodeLoader keeps this exporter and the current mailbox, so the delegates run
                    // through Invoke work on this pass's mailbox.
                    MailboxNodeLoader nodeLoader = new MailboxNodeLoader();
                    nodeLoader.owner = this;
                    nodeLoader.mailbox = mailbox;
                    // Folders is reset for each mailbox, so, as in LoadLegacyFolders, it ends up
                    // holding only the last mailbox's folders.
                    Folders = new List<dramezo.MailboxFolder>();
                    // The table name is the StringTable.GetText730 value joined directly to the
                    // mailbox id with no separator. The second argument is the
                    // StringTable.GetText2 value, while LoadLegacyFolders passes the id there.
                    dramezo.Esedb_table_info tableInfo = FindTableInfo(StringTable.GetText730() + nodeLoader.mailbox.mailbox_id, StringTable.GetText2());
                    if (tableInfo != null)
                    {
                        // The newer column set, FOLDER_2013_2016_2019_COLUMN, is requested. Its
                        // names differ from the older layout, so other StringTable keys are used
                        // to read the values below.
                        List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.FOLDER_2013_2016_2019_COLUMN.Split(','));
                        if (lstColInfo != null)
                        {
                            List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                            if (lstRows != null)
                            {
                                foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                                {
                                    dramezo.MailboxFolder folder = new dramezo.MailboxFolder();

                                    List<Hashtable> table = obrows.Rows;

                                    if (table != null)
                                    {

                                        // Folder id, parent id, name and class come from the
                                        // StringTable.GetText713, GetText714, GetText716 and
                                        // GetText717 keys, not from the keys used for the older
                                        // table.
                                        string folder_id = ReadRowValue(StringTable.GetText713(), table);
                                        string parent_folder_id = ReadRowValue(StringTable.GetText714(), table);
                                        // In this layout rows do not carry a mailbox id column, so
                                        // the id of the mailbox being loaded is used for every
                                        // folder.
                                        string mailbox_id = nodeLoader.mailbox.mailbox_id;
                                        string folder_name = ReadRowValue(StringTable.GetText716(), table);
                                        string folder_class = ReadRowValue(StringTable.GetText717(), table);
                                        // message_count is read only in this layout. It is stored
                                        // as the text ReadRowValue returns, without any conversion
                                        // to a number.
                                        string message_count = ReadRowValue(StringTable.GetText718(), table);
                                        // Every folder of this pass gets the same mailbox name,
                                        // because mailbox_id is fixed for the whole mailbox.
                                        string mailbox_name = GetMailboxName(mailbox_id);

                                        folder_name = folder_name.Replace(StringTable.GetText719(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText292(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText294(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText633(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText184(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText624(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText720(), StringTable.GetText2());
                                        folder_name = folder_name.Replace(StringTable.GetText721(), StringTable.GetText2());


                                        folder_name = SanitizeFileName(folder_name);

                                        folder.folder_id = folder_id;
                                        folder.parent_folder_id = parent_folder_id;
                                        folder.folder_name = folder_name;
                                        folder.mailbox_id = mailbox_id;
                                        folder.mailbox_name = mailbox_name;
                                        folder.folder_class = folder_class;
                                        folder.message_count = message_count;
                                        // As in LoadLegacyFolders, table_name holds the mailbox
                                        // id, and folder_id is not used to build a name.
                                        folder.table_name = mailbox_id;
                                        Folders.Add(folder);
                                    }
                                }
                            }
                        }
                    }
                    // FolderList is set here and again just before the folder walk. Both times it
                    // gets the same list object.
                    nodeLoader.mailbox.FolderList = Folders;
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nodeLoader.EnsureMailboxNodeForLoad));
                    }
                    else
                    {
                        try
                        {
                            if (nodeLoader.mailbox.RootMailBoxNode == null)
                            {
                                // A root node is added at the top level of the tree only when the
                                // mailbox does not have one yet, for example from LoadMailboxes.
                                nodeLoader.mailbox.RootMailBoxNode = GetFolderTree().Nodes.Add(nodeLoader.mailbox.mailbox_name);
                            }
                        }
                        catch
                        {
                        }
                    }
                    if (Folders != null)
                    {
                        // collectedFolders is reset before each walk, so xFolderList gets only
                        // this mailbox's shown folders, with each parent listed before its
                        // children.
                        collectedFolders = new List<dramezo.MailboxFolder>();
                        nodeLoader.mailbox.FolderList = Folders;
                        AddMailboxFolderNodes(Folders, nodeLoader.mailbox.RootMailBoxNode, nodeLoader.mailbox);
                        nodeLoader.mailbox.xFolderList = collectedFolders;
                    }
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nodeLoader.ExpandMailboxNodeForLoad));
                        continue;
                    }
                    try
                    {
                        // A null root makes Expand throw, and the catch below moves on to the next
                        // mailbox.
                        nodeLoader.mailbox.RootMailBoxNode.Expand();
                        continue;
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Splits the text on every character that Windows does not allow in a file name, then
        /// joins the pieces with a fixed separator, so each invalid character is replaced and never
        /// just dropped. A null argument throws.
        /// </summary>
        public  string SanitizeFileName(string name)
        {
            // For "a:b?c" the pieces are "a", "b" and "c", joined by the StringTable.GetText731
            // value. Two invalid characters next to each other, as in "a<>b", leave an empty
            // piece, so the separator appears twice in a row.
            return string.Join(StringTable.GetText731(), name.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Builds the Mailboxes list from scratch and adds one child node per mailbox under the
        /// given node. The column set depends on which server version GetServerVersion reports. For
        /// any other value the method returns with an empty list.
        /// </summary>
        public void LoadMailboxes(System.Windows.Forms.TreeNode parentNode)
        {
            // treeRoot carries parentNode. Each mailbox gets its own ChildNodeAdder or
            // AltMailboxNameHolder, and each of them points at this one root.
            FolderTreeRoot treeRoot = new FolderTreeRoot();
            treeRoot.node = parentNode;
            // Mailboxes is replaced before any lookup, so when no mailbox table is found, or the
            // server version is unknown, the result is an empty list and never the previous one.
            Mailboxes = new List<dramezo.Mailbox>();
            // The mailbox table is found by a fixed name with the StringTable.GetText2 value as
            // the second argument. A null result ends the method with Mailboxes empty.
            dramezo.Esedb_table_info tableInfo = FindTableInfo(StringTable.GetText732(), StringTable.GetText2());
            if (tableInfo != null)
            {
                // GetServerVersion can be called up to three times for this test. Its result is
                // compared with three StringTable values that select the older mailbox column set.
                if (GetServerVersion() == StringTable.GetText195() || GetServerVersion() == StringTable.GetText196() || GetServerVersion() == StringTable.GetText197())
                {
                    List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.MAILBOX_20032007_COLUMN.Split(','));
                    if (lstColInfo != null)
                    {
                        List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                        if (lstRows != null)
                        {
                            foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                            {
                                dramezo.Mailbox mailbox = new dramezo.Mailbox();

                                List<Hashtable> table = obrows.Rows;

                                if (table != null)
                                {

                                    // The name and the new child node are kept on nodeAdder, so
                                    // AddChildNode can read the name and store the node when it
                                    // runs on the UI thread.
                                    ChildNodeAdder nodeAdder = new ChildNodeAdder();
                                    nodeAdder.parent = treeRoot;

                                    // The mailbox name is read with the same column key as the
                                    // folder name in the older folder table,
                                    // StringTable.GetText456.
                                    nodeAdder.name = ReadRowValue(StringTable.GetText456(), table);
                                    string mailbox_id = ReadRowValue(StringTable.GetText726(), table);
                                    // The id is read with the same key that older folder rows use
                                    // for their mailbox id. The folder loaders later rely on this
                                    // id to match folders to mailboxes.
                                    mailbox.mailbox_id = mailbox_id;
                                    // Markers are removed before sanitizing, and one marker is
                                    // replaced with the separator and not removed, so the name
                                    // stays readable as a file name.
                                    nodeAdder.name = nodeAdder.name.Replace(StringTable.GetText399(), StringTable.GetText2());
                                    nodeAdder.name = nodeAdder.name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    nodeAdder.name = nodeAdder.name.Replace(StringTable.GetText184(), StringTable.GetText728());
                                    nodeAdder.name = nodeAdder.name.Replace(StringTable.GetText733(), StringTable.GetText2());
                                    nodeAdder.name = SanitizeFileName(nodeAdder.name);
                                    // Mailbox names are cut to 60 characters after sanitizing, so
                                    // the cut never splits a replacement.
                                    if (nodeAdder.name.Length > 60)
                                    {
                                        nodeAdder.name = nodeAdder.name.Substring(0, 60);
                                    }
                                    mailbox.mailbox_name = nodeAdder.name;
                                    // childNode is cleared before the add, so a failed add leaves
                                    // it null, and that null becomes the mailbox's root.
                                    nodeAdder.childNode = null;
                                    if (GetFolderTree().InvokeRequired)
                                    {
                                        // Invoke blocks until AddChildNode has run on the UI
                                        // thread.
                                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nodeAdder.AddChildNode));
                                    }
                                    else
                                    {
                                        try
                                        {
                                            nodeAdder.childNode = nodeAdder.parent.node.Nodes.Add(nodeAdder.name);
                                            // The parent node is expanded after each add, so the
                                            // new mailbox nodes are visible while the list is
                                            // being built.
                                            nodeAdder.parent.node.Expand();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // On a worker thread, childNode is set by the invoked
                                    // delegate. Invoke waits for it to finish, so the value is
                                    // ready here. If adding the node failed, the mailbox is stored
                                    // with a null root node.
                                    mailbox.RootMailBoxNode = nodeAdder.childNode;
                                    // Mailboxes keeps the order of the table rows, and each entry
                                    // has a name of at most 60 characters.
                                    Mailboxes.Add(mailbox);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // This branch accepts three more StringTable version values. Any version that
                    // is in neither set ends the method here, with Mailboxes empty and no node
                    // added.
                    if (!(GetServerVersion() == StringTable.GetText287() || GetServerVersion() == StringTable.GetText637() || GetServerVersion() == StringTable.GetText638()))
                    {
                        return;
                    }
                    // The newer mailbox column set is requested, so the name, id and message count
                    // are read with other keys below.
                    List<Microsoft.Isam.Esent.Interop.ColumnInfo> lstColInfo = GetTableColumns(tableInfo.Table_Name, dramezo.DatabaseHeaderInfo.MAILBOX_2013_2016_2019_COLUMN.Split(','));
                    if (lstColInfo != null)
                    {
                        List<dramezo.Esedb_Data_Rows> lstRows = ReadAllRows(tableInfo.Table_Name, lstColInfo, false, StringTable.GetText2(), StringTable.GetText2());
                        if (lstRows != null)
                        {
                            foreach (dramezo.Esedb_Data_Rows obrows in lstRows)
                            {
                                dramezo.Mailbox mailbox = new dramezo.Mailbox();
                                List<Hashtable> table = obrows.Rows;
                                if (table != null)
                                {

                                    AltMailboxNameHolder nameHolder = new AltMailboxNameHolder();
                                    nameHolder.parent = treeRoot;

                                    nameHolder.name = ReadRowValue(StringTable.GetText716(), table);
                                    // In this layout the mailbox id comes from the
                                    // StringTable.GetText734 column and not from the GetText726
                                    // column used for the older table.
                                    string mailbox_id = ReadRowValue(StringTable.GetText734(), table);
                                    string message_count = ReadRowValue(StringTable.GetText718(), table);
                                    mailbox.mailbox_id = mailbox_id;
                                    nameHolder.name = nameHolder.name.Replace(StringTable.GetText399(), StringTable.GetText2());
                                    nameHolder.name = nameHolder.name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    // The GetText733 marker is removed before the GetText184
                                    // replacement here, while the older branch does it after. The
                                    // result differs only when these markers overlap.
                                    nameHolder.name = nameHolder.name.Replace(StringTable.GetText733(), StringTable.GetText2());
                                    nameHolder.name = nameHolder.name.Replace(StringTable.GetText184(), StringTable.GetText728());
                                    nameHolder.name = SanitizeFileName(nameHolder.name);
                                    // The same 60-character limit as in the older branch, applied
                                    // after sanitizing.
                                    if (nameHolder.name.Length > 60)
                                    {
                                        nameHolder.name = nameHolder.name.Substring(0, 60);
                                    }
                                    mailbox.mailbox_name = nameHolder.name;
                                    // message_count is stored only in this branch. Mailboxes built
                                    // by the older branch keep whatever default the Mailbox type
                                    // gives this field.
                                    mailbox.message_count = message_count;
                                    nameHolder.childNode = null;
                                    if (GetFolderTree().InvokeRequired)
                                    {
                                        // AddNamedChildNode runs on the UI thread, and Invoke
                                        // waits for it, so childNode is read only after it has
                                        // finished.
                                        GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(nameHolder.AddNamedChildNode));
                                    }
                                    else
                                    {
                                        try
                                        {
                                            nameHolder.childNode = nameHolder.parent.node.Nodes.Add(nameHolder.name);
                                            nameHolder.parent.node.Expand();
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // A failed or skipped add leaves RootMailBoxNode null. The
                                    // folder loaders then create a top-level root for such a
                                    // mailbox.
                                    mailbox.RootMailBoxNode = nameHolder.childNode;
                                    Mailboxes.Add(mailbox);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the top level folders of one mailbox under tn. Folders whose names are in the skip
        /// list are left out, together with their subfolders. For one special name, the folder is
        /// not shown, but its children are lifted into tn.
        /// </summary>
        private void AddFolderNodes(List<dramezo.MailboxFolder> l, System.Windows.Forms.TreeNode tn, string mailBoxId)
        {
            // listContext holds the parent node and the full folder list. Every FolderCheckState
            // of this call shares it, so a delegate run through Invoke sees the same node and
            // list.
            FolderListContext listContext = new FolderListContext();
            listContext.owner = this;
            listContext.parentNode = tn;
            listContext.folders = l;
            // GetChildFolders picks entries from l using mailBoxId. A null or empty result adds
            // nothing, and the method returns without touching the tree.
            List<dramezo.MailboxFolder> childFolders = GetChildFolders(listContext.folders, mailBoxId);
            if (childFolders != null && childFolders.Count > 0)
            {
                foreach (dramezo.MailboxFolder cf in childFolders)
                {
                    FolderCheckState checkState = new FolderCheckState();
                    checkState.context = listContext;
                    checkState.folder = cf;
                    bool continueFolder = false;
                    // The checks compare the sanitized folder_name with fixed StringTable values
                    // using ordinal, case-sensitive string equality. The first branch that matches
                    // decides what happens to the folder.
                    if (checkState.folder.folder_name == StringTable.GetText735())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText736())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText737())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText738())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText739())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText740())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText741())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText742())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText743())
                    {
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText739())
                    {
                        // This repeats the check made above, so this branch is never reached.
                        continueFolder = true;
                    }
                    else if (checkState.folder.folder_name == StringTable.GetText744())
                    {
                        // For this name, no node is made for the folder itself, and its children
                        // are added straight under parentNode by the three-argument
                        // AddFolderNodes. The folder itself is not put into collectedFolders.
                        AddFolderNodes(checkState.context.parentNode, checkState.folder.folder_id, checkState.context.folders);
                        continueFolder = true;
                    }
                    else {
                        // Any name that no check matches is shown as a node together with its
                        // subfolders.
                        continueFolder = false;
                    }
                    if (!continueFolder)
                    {
                        if (GetFolderTree().InvokeRequired)
                        {
                            
                            // Invoke waits for AddSubfolderNode to finish on the UI thread before
                            // the next folder is checked, which keeps the nodes in the order of
                            // childFolders.
                            GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(checkState.AddSubfolderNode));
                        }
                        else
                        {
                            try
                            {
                                // collectedFolders is created here only if no caller has set it.
                                // The loaders reset it before each mailbox, so this only matters
                                // for other callers.
                                if (collectedFolders == null)
                                {
                                    collectedFolders = new List<dramezo.MailboxFolder>();
                                }
                                // One image index, taken from the folder class and name, is used
                                // for both the normal and the selected image.
                                int num = GetFolderImageIndex(checkState.folder.folder_class, checkState.folder.folder_name);
                                // The folder name is used as both the node key and the node text.
                                // FullPath is read after the node is added, because it is only
                                // complete once the node has a parent.
                                TreeNode treeNode = checkState.context.parentNode.Nodes.Add(checkState.folder.folder_name, checkState.folder.folder_name, num, num);
                                // folder_node links the folder object to its tree node, so later
                                // code can go from a folder straight to its node. If the Add
                                // throws, this folder and its subfolders are left out of both the
                                // tree and collectedFolders.
                                checkState.folder.folder_node = treeNode;
                                checkState.folder.folderPath = treeNode.FullPath;
                                collectedFolders.Add(checkState.folder);
                                // Recursion adds subfolders under the new node. Its order matches
                                // the order of collectedFolders: each parent comes before its
                                // children.
                                AddFolderNodes(treeNode, checkState.folder.folder_id, checkState.context.folders);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk as AddFolderNodes, with one more name skipped. Here, any name that none of the
        /// checks match is skipped as well, so only the children of the special folder and of
        /// folders with an empty name are added, by recursion into tn.
        /// </summary>
        private void AddMailboxFolderNodes(List<dramezo.MailboxFolder> l, System.Windows.Forms.TreeNode tn, dramezo.Mailbox mv)
        {
            // listContext is shared by the checks of this call, in the same way as in
            // AddFolderNodes, so a delegate run through Invoke sees the same parent node and list.
            FolderListContext2 listContext = new FolderListContext2();
            listContext.owner = this;
            listContext.parentNode = tn;
            listContext.folders = l;
            // Children are looked up with mv.mailbox_id, the id of the mailbox being loaded, not
            // with the ids stored on the folders.
            List<dramezo.MailboxFolder> childFolders = GetChildFolders(listContext.folders, mv.mailbox_id);
            if (childFolders != null && childFolders.Count > 0)
            {
                foreach (dramezo.MailboxFolder cf in childFolders)
                {
                    FolderCheckContext checkContext = new FolderCheckContext();
                    checkContext.context = listContext;
                    checkContext.folder = cf;
                    bool continueFolder = false;
                    if (checkContext.folder.folder_name == StringTable.GetText735())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText736())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText737())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText738())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText739())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText740())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText741())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText742())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText743())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText739())
                    {
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText698())
                    {
                        // The StringTable.GetText698 value is the one name skipped here but not in
                        // AddFolderNodes. A folder with this name adds no nodes, and neither do
                        // its subfolders.
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText744())
                    {
                        // For the special name, the folder's children are lifted under parentNode
                        // through the three-argument AddFolderNodes, without a node for the folder
                        // itself.
                        AddFolderNodes(checkContext.context.parentNode, checkContext.folder.folder_id, checkContext.context.folders);
                        continueFolder = true;
                    }
                    else if (checkContext.folder.folder_name == StringTable.GetText2())
                    {
                        // A folder whose name equals the StringTable.GetText2 value is treated
                        // like the special one: its children are added directly under parentNode.
                        AddFolderNodes(checkContext.context.parentNode, checkContext.folder.folder_id, checkContext.context.folders);
                        continueFolder = true;
                    }
                    else
                    {
                        continueFolder = true;
                    }
                    if (!continueFolder)
                    {
                        if (GetFolderTree().InvokeRequired)
                        {
                            GetFolderTree().Invoke(new System.Windows.Forms.MethodInvoker(checkContext.AddFolderNodeToList));
                        }
                        else
                        {
                            try
                            {
                                if (collectedFolders == null)
                                {
                                    collectedFolders = new List<dramezo.MailboxFolder>();
                                }
                                int num = GetFolderImageIndex(checkContext.folder.folder_class, checkContext.folder.folder_name);
                                TreeNode treeNode = checkContext.context.parentNode.Nodes.Add(checkContext.folder.folder_name, checkContext.folder.folder_name, num, num);
                                checkContext.folder.folder_node = treeNode;
                                checkContext.folder.folderPath = treeNode.FullPath;
                                collectedFolders.Add(checkContext.folder);
                                AddFolderNodes(treeNode, checkContext.folder.folder_id, checkContext.context.folders);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the trimmed text between strStart, searched from ofset, and the next strEnd. pos
        /// gets the index where strEnd starts. An empty strEnd means "up to the end of the input".
        /// A missing marker gives an empty string with pos 0. An exception also gives an empty
        /// result and is swallowed.
        /// </summary>
        public string ExtractBetweenFrom(string input, string strStart, string strEnd, int ofset, out int pos)
        {
            // The result starts as the StringTable.GetText2 value. That value is returned when
            // input is null or empty, and when the code below throws.
            string result = StringTable.GetText2();
            pos = 0;
            if (!string.IsNullOrEmpty(input))
            {
                try
                {
                    if (!string.IsNullOrEmpty(strStart))
                    {
                        // The search starts at ofset. An ofset beyond the input length makes
                        // IndexOf throw ArgumentOutOfRangeException, which the catch turns into
                        // the starting result.
                        ofset = input.IndexOf(strStart, ofset);
                        if (ofset == -1)
                        {
                            return StringTable.GetText2();
                        }
                    }
                    // When strStart is null, reading its Length throws here, the exception is
                    // caught, and the method returns empty.
                    ofset += strStart.Length;
                    // Worked example: "id=42;" with "id=" and ";" from 0 finds the start at 0, so
                    // ofset becomes 3. The end is found at 5, so pos is 5 and the result is
                    // Substring(3, 2), which is "42".
                    int num = 0;
                    if (string.IsNullOrEmpty(strEnd))
                    {
                        // With no end marker, everything after strStart is taken, and pos becomes
                        // the input length.
                        num = input.Length;
                    }
                    else
                    {
                        num = input.IndexOf(strEnd, ofset);
                    }
                    // When strEnd is not found after the start, string.Empty is returned and pos
                    // stays 0.
                    if (num == -1)
                    {
                        return string.Empty;
                    }
                    pos = num;
                    // Trim drops whitespace around the extracted text, and pos still points at the
                    // start of strEnd, so a caller can use it as the ofset of the next search.
                    result = input.Substring(ofset, num - ofset).Trim();
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Same as ExtractBetweenFrom, but always searches from the start of the input and returns
        /// no position. For example, "a[x]b" with "[" and "]" gives "x".
        /// </summary>
        public string ExtractBetween2(string input, string strStart, string strEnd)
        {
            // The result starts as the StringTable.GetText2 value. That value is returned for null
            // or empty input and whenever an exception is caught below.
            string result = StringTable.GetText2();
            if (!string.IsNullOrEmpty(input))
            {
                try
                {
                    int num = 0;
                    if (!string.IsNullOrEmpty(strStart))
                    {
                        // Only the first occurrence of strStart is used, so for "a[x]b[y]" with
                        // "[" and "]" the result is "x".
                        num = input.IndexOf(strStart);
                        if (num == -1)
                        {
                            return string.Empty;
                        }
                    }
                    // With an empty strStart, num stays 0, so the extracted text begins at the
                    // start of the input.
                    num += strStart.Length;
                    int num2 = 0;
                    if (string.IsNullOrEmpty(strEnd))
                    {
                        num2 = input.Length;
                    }
                    else
                    {
                        // The end marker is searched only after the start marker, so an earlier
                        // copy of strEnd, as in "]a[x]", is passed over, and the result is "x".
                        num2 = input.IndexOf(strEnd, num);
                    }
                    if (num2 == -1)
                    {
                        return string.Empty;
                    }
                    // Trim removes the whitespace around the text, so "a[ x ]b" also gives "x".
                    result = input.Substring(num, num2 - num).Trim();
                }
                catch
                {
                }
            }
            return result;
        }

    }
}
