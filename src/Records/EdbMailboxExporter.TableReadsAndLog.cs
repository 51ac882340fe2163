/*
 * Reads a mailbox database through the ManagedEsent API and turns its folder table into a tree of
 * mailboxes and folders in a WinForms TreeView. LoadFolderTree2 fetches every folder row with
 * ReadAllRows, which walks a read-only cursor and has ReadColumnValue turn each column of the
 * current row into text in a one-entry Hashtable. The folders are cached in Folders, mailbox roots
 * are picked out by AddMailbox into Mailboxes, and tree nodes are added on the UI thread. SeekRows
 * fetches one row by an index key, WriteLog keeps one log writer open across calls, and
 * RunExternalTool feeds a command-line tool's output into SetPageSize and SetInstanceName. All
 * table reads need the session and database id from GetSession and GetDatabaseId to be open first,
 * and most failures are caught and dropped, so callers get null, shorter lists or fallback text
 * rather than exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;

using Microsoft.Isam.Esent.Interop;
using Microsoft.Isam.Esent.Interop.Vista;
using System.Globalization;
using System.Runtime.InteropServices;
using dramezo;

namespace App.Records {
    public partial class EdbMailboxExporter {

        /// <summary>
        /// Builds the tree under treeNode in two phases: a one-time read of the folder table into
        /// Folders, then a pass over Mailboxes that adds one root node per mailbox with its folder
        /// nodes beneath it. Can run off the UI thread, because every direct change to the tree
        /// goes through GetFolderTree().Invoke when InvokeRequired is true.
        /// </summary>
        public void LoadFolderTree2(TreeNode treeNode) {

            // Folders doubles as a cache: the table is read only while it is null, so later calls
            // rebuild nodes from the same list without touching the database.
            if (Folders == null) {
                Folders = new List<MailboxFolder>();
                // If the folder table, its columns or its rows can't be found, Folders stays an
                // empty list and the mailbox pass below finds nothing to add.
                Esedb_table_info tableinfo = FindTableInfo("FOLDERMAPI", StringTable.GetText2());

                if (tableinfo != null) {

                    // The columns to read come from the comma-separated list in
                    // DatabaseHeaderInfo.FOLDER_20032007_COLUMN, split into separate names.
                    List<ColumnInfo> columns = GetTableColumns(tableinfo.Table_Name, DatabaseHeaderInfo.FOLDER_20032007_COLUMN.Split(','));

                    if (columns != null) {

                        // Passing false asks ReadAllRows for a full scan from the first row, so
                        // the index name and key arguments play no part here.
                        List<Esedb_Data_Rows> data = ReadAllRows(tableinfo.Table_Name, columns, false, StringTable.GetText2(), StringTable.GetText2());
                        if (data != null) {

                            foreach (Esedb_Data_Rows dataRow in data) {
                                MailboxFolder folder = new MailboxFolder();
                                // Rows holds one single-entry Hashtable per requested column, and
                                // ReadRowValue picks values out of that list by column name.
                                List<Hashtable> rowDataList = dataRow.Rows;

                                if (rowDataList != null) {

                                    string folder_id = ReadRowValue(VariableNames.folderMapiColumn_FolderID, rowDataList);
                                    string parent_folder_id = ReadRowValue(VariableNames.folderMapiColumn_ParentFolderID, rowDataList);
                                    string mailbox_id = ReadRowValue(VariableNames.folderMapiColumn_MailboxID, rowDataList);
                                    string folder_name = ReadRowValue(VariableNames.folderMapiColumn_FolderName, rowDataList);
                                    string folder_class = ReadRowValue(VariableNames.folderMapiColumn_FolderClass, rowDataList);

                                    // Trailing NUL characters are cut from the looked-up mailbox
                                    // name so they don't end up in the stored name.
                                    string mailbox_name = GetMailboxName(mailbox_id);
                                    string data_table_name = StringTable.GetText2();

                                    if (!string.IsNullOrEmpty(mailbox_name))
                                        mailbox_name = mailbox_name.TrimEnd('\0');

                                    // The folder id is hex text, and its two 8-character halves
                                    // give the name of the table that holds this folder's data.
                                    // Example: "1A00000000000B2C" gives prefix "1A000000", trimmed
                                    // of trailing zeros to "1A" and parsed as hex to "26", and
                                    // suffix "00000B2C", trimmed of leading zeros to "B2C", so the
                                    // name is "26", the separator, then "B2C".
                                    if (folder_id != null) {
                                        string tablePrefix = StringTable.GetText2();
                                        string tableSuffix = StringTable.GetText2();

                                        // An id shorter than 8 characters keeps the default table
                                        // name. An id of 8 to 15 characters gets only a prefix,
                                        // and the suffix stays the StringTable.GetText2 text.
                                        if (folder_id.Length >= 8) {
                                            if (folder_id.Length >= 8) {
                                                tablePrefix = folder_id.Substring(0, 8);
                                                tablePrefix = tablePrefix.TrimEnd('0');

                                                if (!string.IsNullOrEmpty(tablePrefix)) {
                                                    // NumberStyles.HexNumber reads the trimmed prefix as
                                                    // base 16 and ToString writes it back in decimal. A
                                                    // prefix made only of zeros trims to nothing and is
                                                    // left as it is.
                                                    tablePrefix = int.Parse(tablePrefix, NumberStyles.HexNumber).ToString();
                                                }
                                            }
                                            if (folder_id.Length >= 16) {
                                                tableSuffix = folder_id.Substring(8, 8);
                                                tableSuffix = tableSuffix.TrimStart('0');
                                            }
                                            data_table_name = tablePrefix + VariableNames.db_table_name_folder_separator + tableSuffix;
                                        }
                                    }
                                    // Each marker below is replaced by the StringTable.GetText2
                                    // text on the raw name, before SanitizeFileName runs on the
                                    // result, so the markers are matched in their original form.
                                    folder_name = folder_name.Replace(VariableNames.DEFIDLFOLDERID, StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText292(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText294(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(VariableNames.HEADERRENPLACE3, StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText184(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    folder_name = folder_name.Replace(VariableNames.HEADERRENPLACE6, StringTable.GetText2());
                                    folder_name = folder_name.Replace(VariableNames.HEADERRENPLACE7, StringTable.GetText2());
                                    folder_name = folder_name.Replace(VariableNames.HEADERRENPLACE8, StringTable.GetText2());
                                    folder_name = SanitizeFileName(folder_name);

                                    folder.folder_id = folder_id;
                                    folder.parent_folder_id = parent_folder_id;
                                    folder.folder_name = folder_name;
                                    folder.mailbox_id = mailbox_id;
                                    folder.mailbox_name = mailbox_name;
                                    folder.folder_class = folder_class;
                                    folder.table_name = data_table_name;

                                    // Every row with a non-null Rows list adds a folder, including
                                    // ones whose id was missing; those keep the default table
                                    // name.
                                    Folders.Add(folder);

                                }
                            }
                        }
                    }
                }
            }





            // AddMailbox skips a mailbox id that is already listed, so a later call keeps the
            // mailboxes and root nodes of the first one.
            foreach (MailboxFolder folder in Folders)
                AddMailbox(folder.mailbox_id, folder.parent_folder_id, folder.folder_name);


            // Mailboxes was filled by AddMailbox in the loop above; it stays null only if that
            // loop never ran.
            if (Mailboxes != null) {

                foreach (Mailbox mailbox in Mailboxes) {
                    string mailbox_id = mailbox.mailbox_id;

                    // The node is created only when the mailbox has none yet, so calling again
                    // reuses the existing root instead of adding a second one.
                    var updateDelegate = new MethodInvoker(() => {
                        try {
                            if (mailbox.RootMailBoxNode == null)
                                mailbox.RootMailBoxNode = treeNode.Nodes.Add(mailbox.mailbox_name);
                        } catch {
                        }
                    });
                    // Control.Invoke is synchronous, so RootMailBoxNode is set before
                    // AddFolderNodes below reads it. Exceptions from adding the node are swallowed
                    // in both branches.
                    if (GetFolderTree().InvokeRequired)
                        GetFolderTree().Invoke(updateDelegate);
                    else {
                        try {
                            if (mailbox.RootMailBoxNode == null)
                                mailbox.RootMailBoxNode = treeNode.Nodes.Add(mailbox.mailbox_name);
                        } catch {
                        }
                    }

                    // The mailbox keeps its own folder list, taken from Folders by mailbox id,
                    // alongside its root node.
                    List<MailboxFolder> mailboxfolder_List = GetFoldersForMailbox(mailbox_id);
                    mailbox.FolderList = mailboxfolder_List;

                    // AddFolderNodes receives the root node set above. If adding that node failed,
                    // the root is still null at this point.
                    AddFolderNodes(mailboxfolder_List, mailbox.RootMailBoxNode, mailbox_id);

                    // Expanding after all folder nodes are added shows the whole subtree. A
                    // missing root node makes ExpandAll throw, and that error is swallowed.
                    var updateDelegate1 = new MethodInvoker(() => {
                        try {
                            mailbox.RootMailBoxNode.ExpandAll();
                        } catch {
                        }
                    });
                    if (GetFolderTree().InvokeRequired)
                        GetFolderTree().Invoke(updateDelegate1);
                    else {
                        try {
                            mailbox.RootMailBoxNode.ExpandAll();
                        } catch {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A folder counts as a mailbox root when its parent id is empty or one of the fixed root
        /// parent ids, and is added unless a mailbox of that id is already listed. The listed
        /// activity folders are never treated as mailboxes. Any error drops just that folder
        /// without a message.
        /// </summary>
        private void AddMailbox(string mailbox_id, string parent_folder_id, string folder_name) {

            // Created on first use so that the Exists check below always has a list to search.
            if (Mailboxes == null) Mailboxes = new List<Mailbox>();

            try {
                if (folder_name != VariableNames.ACTIVITIESFORACTIVITYIDS
                    && folder_name != VariableNames.ACTIVITIESFORSOURCEKEYS
                    && folder_name != VariableNames.ACTIVITIESFORSTOKEINIT) {

                    if (parent_folder_id == StringTable.GetText2()
                        || parent_folder_id == VariableNames.DEFPARENTFOLDERID1
                        || parent_folder_id == VariableNames.DEFPARENTFOLDERID2
                        || parent_folder_id == VariableNames.DEFPARENTFOLDERID3
                        || parent_folder_id == VariableNames.DEFPARENTFOLDERID4) {

                        // The mailbox name comes from the folder's own name after the
                        // DEFINITIONPARENTFOLDERIDONLY marker is replaced and SanitizeFileName
                        // runs, and LoadFolderTree2 later uses it as the label of the mailbox's
                        // root node.
                        folder_name = folder_name.Replace(VariableNames.DEFINITIONPARENTFOLDERIDONLY, StringTable.GetText2());
                        Mailbox mailbox = new Mailbox();
                        mailbox.mailbox_id = mailbox_id;

                        folder_name = SanitizeFileName(folder_name);
                        mailbox.mailbox_name = folder_name;


                        if (!Mailboxes.Exists(m => m.mailbox_id == mailbox_id)) Mailboxes.Add(mailbox);
                    }
                }
            } catch {
            }
        }

        /// <summary>
        /// Writes one entry for folder_name to the log and then always reports folder_name through
        /// ShowStatus, even when writing the log failed.
        /// </summary>
        public void WriteLog(string folder_name) {
            // With no log path set, the VariableNames.EDBTOPSTLOGFILE path is used.
            if (string.IsNullOrEmpty(GetLogFilePath())) SetLogFilePath(VariableNames.EDBTOPSTLOGFILE);

            try {
                // The writer is created once and then shared by later calls through GetLogWriter.
                // The first call of a run removes any old file, so each run starts a new log
                // headed by the current time.
                if (GetLogWriter() == null) {

                    if (File.Exists(GetLogFilePath()))
                        File.Delete(GetLogFilePath());

                    // The file was just deleted, so OpenOrCreate makes a new empty file. The
                    // stream stays open inside the writer that SetLogWriter stores.
                    FileStream objFilestream = new FileStream(GetLogFilePath(), FileMode.OpenOrCreate);
                    SetLogWriter(new StreamWriter(objFilestream));
                    GetLogWriter().WriteLine(DateTime.Now.ToString());
                }
                // If opening the file failed, GetLogWriter still returns null here. WriteLogEntry
                // then catches the resulting error itself, so the call doesn't fail.
                WriteLogEntry(folder_name, GetLogWriter());

            } catch (Exception objException) {

            }
            ShowStatus(folder_name);
        }



        /// <summary>
        /// Each entry is three lines: the message formatted with VariableNames.FORMAT1, the
        /// VariableNames.EMPTYTABLEROWLOGLINE line, and the StringTable.GetText2 line. Any write
        /// error is swallowed.
        /// </summary>
        private static void WriteLogEntry(string strLogMessage, TextWriter txtWriter) {
            try {
                txtWriter.WriteLine(VariableNames.FORMAT1, strLogMessage);
                txtWriter.WriteLine(VariableNames.EMPTYTABLEROWLOGLINE);
                txtWriter.WriteLine(StringTable.GetText2());
                // Flushing after every entry puts it in the file at once, because the shared
                // writer is kept open between calls.
                txtWriter.Flush();

            } catch (Exception objException) {

            }
        }


        /// <summary>
        /// Runs the tool at VariableNames.EDBDOSTOOLPATH on the database file with no window, reads
        /// its standard output line by line, and passes values found there to SetPageSize and
        /// SetInstanceName. Any failure leaves those settings as they were.
        /// </summary>
        public void RunExternalTool() {
            Process p = null;
            try {

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = VariableNames.EDBDOSTOOLPATH;
                startInfo.WorkingDirectory = System.Environment.SystemDirectory;
                // The arguments are VariableNames.EDBDOSCMDSTART, then the path from
                // GetDatabasePath, then StringTable.GetText338, joined with no separator added.
                startInfo.Arguments = VariableNames.EDBDOSCMDSTART + GetDatabasePath() + StringTable.GetText338();
                startInfo.UseShellExecute = false;
                startInfo.ErrorDialog = false;
                startInfo.CreateNoWindow = true;
                // Output is redirected so it can be parsed; that needs UseShellExecute set to
                // false, as set above.
                startInfo.RedirectStandardOutput = true;
                string input = StringTable.GetText2();

                p = Process.Start(startInfo);
                StreamReader stdOutput = p.StandardOutput;
                String st;
                // ReadLine blocks until the tool writes a line, and returns null once output ends,
                // which stops the loop.
                do {
                    st = stdOutput.ReadLine();
                    if (st != null) {
                        // The value is whatever follows the character at the last
                        // VariableNames.HEADERRENPLACE3 match, trimmed. Example: a matching line
                        // ending in the separator and " 8192 " sets a page size of 8192. Text that
                        // is not a number makes Convert.ToInt32 throw, so the page size stays
                        // unchanged.
                        if (st.Contains(VariableNames.DOSSUCCESSLOGSTRING)) {

                            // If the separator is missing, LastIndexOf returns -1 and Substring(0)
                            // takes the whole line.
                            int lst = st.LastIndexOf(VariableNames.HEADERRENPLACE3);
                            input = st.Substring(lst + 1);
                            input = input.Trim();
                            try {
                                SetPageSize(Convert.ToInt32(input));
                            } catch {
                            }

                        }

                        // Same extraction as above, but the trailing text is stored with
                        // SetInstanceName. If a line matches both strings, both setters run.
                        if (st.Contains(VariableNames.DOSFAILEDLOGSTRING)) {

                            int lst = st.LastIndexOf(VariableNames.HEADERRENPLACE3);
                            input = st.Substring(lst + 1);
                            input = input.Trim();
                            try {
                                SetInstanceName(input);
                            } catch {
                            }

                        }
                    }
                } while (stdOutput != null && st != null);

                // Closing the reader ends the redirected output pipe before the process is
                // stopped.
                if (stdOutput != null) {
                    stdOutput.Close();
                    stdOutput.Dispose();
                }

                // Kill throws once the tool has already exited, which is the usual case after its
                // output has ended, so that error is ignored.
                try {
                    p.Kill();
                } catch {
                }
            } catch {
            } finally {
                // Releases the Process object's handle whether the run worked or failed.
                if (p != null) p.Dispose();
            }
        }


        /// <summary>
        /// Looks up one row by an exact key on IndexName and returns its columns in column_list
        /// order, or null when no row matches. The table cursor is closed when the using block
        /// ends, so the returned data holds only copied text.
        /// </summary>
        public Esedb_Data_Rows SeekRows(string table_name, List<ColumnInfo> column_list, bool Get_Complete_Column_Data, string IndexName, string KeyValue) {

            Esedb_Data_Rows data = null;
            using (var db = new Table(GetSession(), GetDatabaseId(), table_name, OpenTableGrbit.ReadOnly)) {
                List<Hashtable> data_Row_hash = null;

                // For the VariableNames.CHECKCMCOLUMNNAME index the key is a number. Example: "42"
                // becomes 42L and then int 42. Text that can't be parsed leaves the key at 0.
                if (IndexName == VariableNames.CHECKCMCOLUMNNAME) {
                    long folder_Row_ID = 0;
                    try {
                        folder_Row_ID = Convert.ToInt64(KeyValue);
                    } catch {
                    }
                    int mId = (int)folder_Row_ID;

                    Api.JetSetCurrentIndex(GetSession(), db, IndexName);
                    Api.MakeKey(GetSession(), db, mId, MakeKeyGrbit.NewKey);
                } else {

                    // Every other index takes a binary key given as hex text, so KeyValue must be
                    // a hex string.
                    byte[] bytes = HexToBytes(KeyValue);

                    Api.JetSetCurrentIndex(GetSession(), db, IndexName);
                    Api.MakeKey(GetSession(), db, bytes, MakeKeyGrbit.NewKey);
                }

                // SeekEQ succeeds only on a row whose key equals the built key exactly, and it
                // leaves the cursor on that row for the reads below.
                if (Api.TrySeek(GetSession(), db, SeekGrbit.SeekEQ)) {

                    data = new Esedb_Data_Rows();

                    data_Row_hash = new List<Hashtable>();

                    // ReadColumnValue reads from wherever the cursor is, which is why the reads
                    // come only after a successful seek.
                    foreach (ColumnInfo c in column_list) {
                        Hashtable data_Pair = ReadColumnValue(c, db);
                        data_Row_hash.Add(data_Pair);
                    }
                    data.Rows = data_Row_hash;
                }
            }
            return data;
        }


        /// <summary>
        /// Api.GetTableIndexes enumerates the indexes of tableName. Each IndexInfo and each of its
        /// IndexSegments is wrapped in an Esedb_table_column_index or
        /// Esedb_table_column_index_segment object.
        /// </summary>
        public void ListTableIndexes(string tableName, string IndexColumnName) {

            IEnumerable<IndexInfo> indexes = Api.GetTableIndexes(GetSession(), GetDatabaseId(), tableName);
            foreach (IndexInfo index in indexes) {

                Esedb_table_column_index column_index = new Esedb_table_column_index();

                column_index.index = index;
                List<Esedb_table_column_index_segment> column_index_segment_list = new List<Esedb_table_column_index_segment>();
                foreach (IndexSegment segment in index.IndexSegments) {
                    Esedb_table_column_index_segment column_index_segment = new Esedb_table_column_index_segment();
                    column_index_segment.segment = segment;
                    column_index_segment_list.Add(column_index_segment);

                }
            }
        }


        /// <summary>
        /// Reads one column of the row under the cursor and returns a Hashtable with a single
        /// entry: the column name mapped to the value as text formatted with VariableNames.FORMAT1.
        /// The caller must first place the cursor on a row with a seek or move.
        /// </summary>
        public Hashtable ReadColumnValue(ColumnInfo column, Table tableCursor) {
            Hashtable Data_Pair = new Hashtable();

            // A null column, null cursor or unnamed column gives an empty Hashtable rather than an
            // error, so callers always get an object back.
            if (column != null && tableCursor != null) {
                JET_COLUMNID columnid = column.Columnid;
                string column_name = column.Name;

                if (column_name != null) {
                    // The engine column type selects the typed Api retrieve call. Any type not
                    // listed falls to the default case and is read as raw bytes.
                    switch (column.Coltyp) {
                        case JET_coltyp.Bit:
                            bool bBoolean;
                            try {
                                // A null Bit value becomes false through GetValueOrDefault, so a
                                // missing value and a stored false look the same.
                                bBoolean = Api.RetrieveColumnAsBoolean(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                bBoolean));
                            } catch {
                                // Only the Bit case falls back to VariableNames.FALSE on a read
                                // error; every other case falls back to the StringTable.GetText2
                                // text.
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                 VariableNames.FALSE));
                            }
                            break;
                        case JET_coltyp.Currency:
                        case VistaColtyp.LongLong:
                            long lInt64;
                            try {
                                // Currency and LongLong are both 8-byte integers, so both are read
                                // as Int64, and a null value becomes 0.
                                lInt64 = Api.RetrieveColumnAsInt64(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                               lInt64));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }

                            break;
                        case JET_coltyp.IEEEDouble:
                            double doubleValue;
                            try {
                                doubleValue = Api.RetrieveColumnAsDouble(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                 doubleValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }

                            break;
                        case JET_coltyp.IEEESingle:
                            float floatValue;
                            try {
                                floatValue = Api.RetrieveColumnAsFloat(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                     floatValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }

                            break;
                        case JET_coltyp.Long:
                            int lInt32;
                            try {
                                lInt32 = Api.RetrieveColumnAsInt32(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                    lInt32));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case JET_coltyp.Text:
                            string colLLStr;
                            try {
                                Encoding colEncoding;
                                switch (column.Cp) {
                                    // Code page 1200 is UTF-16 little-endian. Any other code page
                                    // is read as Windows-1252, the engine's other text code page.
                                    case JET_CP.Unicode:
                                        colEncoding = Encoding.Unicode;
                                        break;
                                    default:
                                        colEncoding = Encoding.GetEncoding(1252);
                                        break;
                                }
                                // A null string is replaced by the StringTable.GetText2 text
                                // before formatting.
                                colLLStr = Api.RetrieveColumnAsString(GetSession(), tableCursor, columnid, colEncoding) ?? StringTable.GetText2();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                    colLLStr));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }


                            break;
                        case JET_coltyp.LongText:
                            string colLTStr;
                            try {
                                Encoding colEncoding;
                                // Long text uses the same code-page choice as the Text case.
                                switch (column.Cp) {
                                    case JET_CP.Unicode:
                                        colEncoding = Encoding.Unicode;
                                        break;
                                    default:
                                        colEncoding = Encoding.GetEncoding(1252);
                                        break;
                                }

                                colLTStr = Api.RetrieveColumnAsString(GetSession(), tableCursor, columnid, colEncoding) ?? StringTable.GetText2();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                    colLTStr));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case JET_coltyp.Short:
                            short nShort;
                            try {
                                nShort = Api.RetrieveColumnAsInt16(GetSession(), tableCursor, columnid).GetValueOrDefault();
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                    nShort));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case JET_coltyp.UnsignedByte:
                            byte? byteValue;
                            try {
                                // Unlike the numeric cases above, this one and the unsigned and
                                // Guid cases below pass the nullable value itself, so a null
                                // column shows as an empty placeholder instead of 0.
                                byteValue = Api.RetrieveColumnAsByte(GetSession(), tableCursor, columnid);
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                               byteValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case JET_coltyp.DateTime:
                            byte[] bDT;
                            DateTime? bDTValue;
                            try {
                                // For this server version the raw date bytes are stored as hex
                                // instead of a converted DateTime.
                                if (GetServerVersion() == StringTable.GetText287()) {
                                    bDT = Api.RetrieveColumn(GetSession(), tableCursor, columnid);
                                    Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                                        BytesToHex(bDT)));
                                } else {
                                    // Other server versions get a converted DateTime?, and a null
                                    // date formats as an empty placeholder.
                                    bDTValue = Api.RetrieveColumnAsDateTime(GetSession(), tableCursor, columnid);
                                    Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                                                                        bDTValue));
                                }
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case VistaColtyp.UnsignedShort:
                            ushort? usIntValue;
                            try {
                                usIntValue = Api.RetrieveColumnAsUInt16(GetSession(), tableCursor, columnid);
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                                            usIntValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case VistaColtyp.UnsignedLong:
                            uint? luIntValue;
                            try {
                                luIntValue = Api.RetrieveColumnAsUInt32(GetSession(), tableCursor, columnid);
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                        luIntValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        case VistaColtyp.GUID:
                            Guid? guidValue;
                            try {
                                guidValue = Api.RetrieveColumnAsGuid(GetSession(), tableCursor, columnid);
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                        guidValue));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                        default:
                            try {
                                // Binary, long binary and any other unlisted type are shown as hex
                                // through BytesToHex.
                                byte[] data = Api.RetrieveColumn(GetSession(), tableCursor, columnid);
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                       BytesToHex(data)));
                            } catch {
                                Data_Pair.Add(column_name, string.Format(VariableNames.FORMAT1,
                                                StringTable.GetText2()));
                            }
                            break;
                    }
                }
            }

            return Data_Pair;
        }


        /// <summary>
        /// Returns one Esedb_Data_Rows per row read, each holding one single-entry Hashtable per
        /// column in columns_list order. The result is null if the table can't be opened, and an
        /// empty list if it has no rows. A row whose read throws is left out, and the rest of the
        /// rows are still returned.
        /// </summary>
        public List<Esedb_Data_Rows> ReadAllRows(string table_name, List<ColumnInfo> columns_list,
            bool get_complete_column_data, string indexName, string keyValue) {

            // Stays null unless the table opens, so callers must tell a null result (table not
            // read) from an empty list (no rows).
            List<Esedb_Data_Rows> searchResults = null;
            try {

                // Create the table instance you will query against
                using (Table messages = new Table(GetSession(), GetDatabaseId(), table_name, OpenTableGrbit.ReadOnly)) {
                    try {

                        List<Hashtable> dataRowHash = null;


                        searchResults = new List<Esedb_Data_Rows>();

                        // True means an indexed read that starts at keyValue on indexName. False
                        // means a full scan in the table's default order, in which indexName and
                        // keyValue are not used.
                        if (get_complete_column_data) {

                            try {

                                // JetSetTableSequential tells the engine the cursor will be walked
                                // in order, so it can read ahead.
                                Api.JetSetTableSequential(GetSession(), messages, SetTableSequentialGrbit.None);
                                byte[] bytes = HexToBytes(keyValue);

                                Api.JetSetCurrentIndex(GetSession(), messages, indexName);
                                Api.MakeKey(GetSession(), messages, bytes, MakeKeyGrbit.NewKey);
                                // SeekGE lands on the first entry whose key is greater than or
                                // equal to the hex-decoded keyValue. From there the loop walks to
                                // the end of the index, because nothing stops it at the first
                                // non-matching key.
                                if (Api.TrySeek(GetSession(), messages, SeekGrbit.SeekGE)) {
                                    ColumnInfo condition_column_info = null;
                                    try {
                                        // On the VariableNames.PARENTCMEMAILFOLDERIDINDEX index,
                                        // the parent-folder column found in columns_list filters
                                        // rows. If columns_list doesn't contain that column, every
                                        // row from the seek position onward is returned.
                                        if (indexName == VariableNames.PARENTCMEMAILFOLDERIDINDEX) {
                                            foreach (ColumnInfo c in columns_list) {

                                                if (c.Name == VariableNames.PARENTCMEMAILFOLDERIDCOLNAME) {
                                                    condition_column_info = c;
                                                    break;

                                                }
                                            }
                                        }
                                    } catch {

                                    }

                                    // The do/while reads the row the seek landed on before moving,
                                    // and TryMoveNext returns false after the last entry, which
                                    // ends the loop.
                                    do {
                                        Esedb_Data_Rows searchResult = new Esedb_Data_Rows();
                                        dataRowHash = new List<Hashtable>();

                                        bool appendData = true;
                                        try {
                                            // The filter compares the column's text, as
                                            // ReadColumnValue formats it, with keyValue exactly as
                                            // given. A row is kept only when keyValue is in the
                                            // same text form, case included.
                                            if (indexName == VariableNames.PARENTCMEMAILFOLDERIDINDEX &&
                                            condition_column_info != null) {

                                                Hashtable table_column_data = ReadColumnValue(condition_column_info, messages);
                                                string parents_Folder_id_value = StringTable.GetText2();
                                                foreach (string s in table_column_data.Keys) {
                                                    if (s == VariableNames.PARENTCMEMAILFOLDERIDCOLNAME) {
                                                        parents_Folder_id_value = string.Format(VariableNames.FORMAT1, table_column_data[s]);
                                                        break;
                                                    }
                                                }
                                                // A skipped row doesn't end the walk: later rows on
                                                // the index are still checked one by one.
                                                if (parents_Folder_id_value != keyValue)
                                                    appendData = false;

                                            }
                                        } catch {

                                        }

                                        // All columns are read only for rows that pass the filter,
                                        // so a skipped row costs a single column read.
                                        try {
                                            if (appendData) {
                                                foreach (ColumnInfo c in columns_list) {
                                                    Hashtable dataPair = ReadColumnValue(c, messages);
                                                    dataRowHash.Add(dataPair);
                                                }
                                                searchResult.Rows = dataRowHash;
                                                searchResults.Add(searchResult);
                                            }
                                        } catch {
                                        }
                                    } while (Api.TryMoveNext(GetSession(), messages));
                                }
                            } catch {

                            }
                        } else {
                            try {
                                Api.JetSetTableSequential(GetSession(), messages, SetTableSequentialGrbit.None);
                                // MoveBeforeFirst puts the cursor ahead of the first row, so the
                                // first TryMoveNext lands on row one, and an empty table returns
                                // an empty list.
                                Api.MoveBeforeFirst(GetSession(), messages);
                                while (Api.TryMoveNext(GetSession(), messages)) {
                                    try {
                                        Esedb_Data_Rows searchResult = new Esedb_Data_Rows();
                                        dataRowHash = new List<Hashtable>();


                                        foreach (ColumnInfo c in columns_list) {
                                            Hashtable dataPair = ReadColumnValue(c, messages);
                                            dataRowHash.Add(dataPair);
                                        }
                                        searchResult.Rows = dataRowHash;
                                        searchResults.Add(searchResult);
                                    } catch {

                                    }
                                }
                                // The sequential hint set at the start of the scan is cleared once
                                // the scan is complete.
                                Api.JetResetTableSequential(GetSession(), messages, ResetTableSequentialGrbit.None);
                            } catch {

                            }
                        }
                    } catch {
                    }
                }
            } catch {
            }
            // With get_complete_column_data true and no key at or after keyValue, the seek fails
            // and the list comes back empty.
            return searchResults;
        }
    }
}
