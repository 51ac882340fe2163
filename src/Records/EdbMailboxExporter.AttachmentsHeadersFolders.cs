/*
 * Exports mailbox data read from the tables of an ESE database through the ManagedEsent Api, and
 * builds the WinForms views that show it. The attachment savers look up each attachment's row by
 * its id, decode the stored hex content and write it into the export folder. LoadMessageHeaders
 * turns filtered rows into MailBoxMessageHeader objects. LoadFolderTree fills the shared Folders
 * list once, then builds one tree branch per entry in Mailboxes. While a branch is built it
 * gathers the added folders in the shared collectedFolders list, so that list is reset before each
 * mailbox. ReadRowValue is the one way every method pulls a column value out of a row set as text,
 * and ShowStatus and LogMessage report progress from any thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using MRG.Controls.UI;
using Microsoft.Isam.Esent.Interop;
using dramezo;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {
        /// <summary>
        /// Forms the attachment table name from a prefix plus folder.table_name, which
        /// LoadFolderTree sets to the mailbox id. It then fetches the columns named in
        /// ATTACHMENT_2013_2016_2019_COLUMN, seeks one row per attachment by attachment_id, and
        /// writes that row's content to a file. On success it sets attachment_filename and
        /// attachment_filepath. Attachments in an unmatched table keep their old values.
        /// </summary>
        private void SaveFolderAttachments(List<clsAttachment> attachments, MailboxFolder folder)
        {
            string tableName = StringTable.GetText629() + folder.table_name;
            // Nothing is done at all when FindTableInfo finds no such table, so the attachment
            // objects are left exactly as they came in.
            if (FindTableInfo(tableName, StringTable.GetText2()) != null)
            {
                // The constant is a comma-separated list of names. GetTableColumns keeps only the
                // table columns whose name equals one of them, so a listed name the table lacks is
                // dropped without error.
                var columns = GetTableColumns(tableName, DatabaseHeaderInfo.ATTACHMENT_2013_2016_2019_COLUMN.Split(new char[] {
                    ','
                }));
                // GetTableColumns gives null when the table cannot be opened. It can also give an
                // empty list, and then SeekRows is still called with no columns.
                if (columns != null)
                {
                    // Each attachment has its own try block, so a failed seek, read or write
                    // affects only that attachment and the loop goes on with the next one.
                    foreach (var attachment in attachments)
                    {
                        try
                        {
                            // The seek passes true, a key column name and the attachment id, where
                            // ReadAllRows elsewhere passes false and no key. The rows come back as
                            // a list of Hashtables that ReadRowValue searches.
                            var data = SeekRows(tableName, columns, true, StringTable.GetText630(), attachment.attachment_id);
                            if (data != null)
                            {
                                try
                                {
                                    var rows = data.Rows;
                                    // ReadRowValue returns the first value found under that column
                                    // name, or its default text when the rows lack the column.
                                    var fileName = ReadRowValue(StringTable.GetText631(), rows);
                                    var content = ReadRowValue(StringTable.GetText632(), rows);
                                    fileName = fileName.Replace(StringTable.GetText633(), StringTable.GetText634());
                                    // GetFileName removes any directory part of the stored name,
                                    // so the file lands directly in the export folder. The
                                    // attachment id in front of the name keeps attachments with
                                    // the same name apart.
                                    fileName = System.IO.Path.GetFileName(fileName);
                                    // The existence check runs again for every attachment, so a
                                    // folder removed during the loop is recreated; CreateDirectory
                                    // also creates any missing parent folders.
                                    if (!System.IO.Directory.Exists(GetExportPath()))
                                    {
                                        System.IO.Directory.CreateDirectory(GetExportPath());
                                    }

                                    // The id is glued to the name with no separator. For example,
                                    // id 17 and name report.pdf give 17report.pdf inside the
                                    // export folder.
                                    var filePath = System.IO.Path.Combine(GetExportPath(), attachment.attachment_id + fileName);
                                    try
                                    {
                                        // When the content column reads as empty, no file is
                                        // written, yet filePath keeps the combined path and is
                                        // stored on the attachment below.
                                        if (!string.IsNullOrEmpty(content))
                                        {
                                            // The column holds the content as hex text, which
                                            // HexStringToBytes turns into raw bytes. WriteAllBytes
                                            // replaces any file already at that path.
                                            var bytes = HexStringToBytes(content);
                                            System.IO.File.WriteAllBytes(filePath, bytes);
                                        }
                                    }
                                    catch
                                    {
                                        // Any exception from the conversion or from the write ends
                                        // up here.
                                        filePath = null;
                                    }

                                    // A failed write leaves the attachment without a path.
                                    attachment.attachment_filename = fileName;
                                    attachment.attachment_filepath = filePath;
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

        /// <summary>
        /// Follows the same seek, decode and write steps as SaveFolderAttachments, but on a table
        /// named by the caller. It uses the ATTACHMENT_20032007_COLUMN list and its own key, name
        /// and content column names. It does not first check the table with FindTableInfo.
        /// </summary>
        private void SaveAttachmentsByTable(List<clsAttachment> attachments, string tableName)
        {
            // A missing or empty table name, or an Api failure, makes GetTableColumns return null,
            // and then the method ends without touching any attachment.
            var columns = GetTableColumns(tableName, DatabaseHeaderInfo.ATTACHMENT_20032007_COLUMN.Split(new char[] {
                ','
            }));
            if (columns != null)
            {
                foreach (var attachment in attachments)
                {
                    try
                    {
                        // The key column here differs from the one SaveAttachments seeks with,
                        // although both use the same column list.
                        var data = SeekRows(tableName, columns, true, StringTable.GetText530(), attachment.attachment_id);
                        if (data != null)
                        {
                            try
                            {
                                var rows = data.Rows;
                                var fileName = ReadRowValue(StringTable.GetText456(), rows);
                                var content = ReadRowValue(StringTable.GetText635(), rows);
                                // This is the same cleanup as in SaveFolderAttachments: a text
                                // replacement, then GetFileName keeps only the last path segment,
                                // so the file is written straight into the export folder.
                                fileName = fileName.Replace(StringTable.GetText633(), StringTable.GetText634());
                                fileName = System.IO.Path.GetFileName(fileName);
                                if (!System.IO.Directory.Exists(GetExportPath()))
                                {
                                    System.IO.Directory.CreateDirectory(GetExportPath());
                                }

                                // Files are named the attachment id followed by the cleaned name,
                                // in the export folder.
                                var filePath = System.IO.Path.Combine(GetExportPath(), attachment.attachment_id + fileName);
                                try
                                {
                                    // When the content is empty, no file is written, but the path
                                    // below is still assigned.
                                    if (!string.IsNullOrEmpty(content))
                                    {
                                        var bytes = HexStringToBytes(content);
                                        System.IO.File.WriteAllBytes(filePath, bytes);
                                    }
                                }
                                catch
                                {
                                    // An exception from the decode or the write clears the path,
                                    // while the file name is still stored.
                                    filePath = null;
                                }

                                attachment.attachment_filename = fileName;
                                attachment.attachment_filepath = filePath;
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

        /// <summary>
        /// Same steps again, with the table name taken from GetAttachmentTableName for both the column
        /// lookup and each seek.
        /// </summary>
        private void SaveAttachments(List<clsAttachment> attachments)
        {
            // GetAttachmentTableName is called here and again for every seek, so each call uses
            // whatever name it returns at that moment.
            var columns = GetTableColumns(GetAttachmentTableName(), DatabaseHeaderInfo.ATTACHMENT_20032007_COLUMN.Split(new char[] {
                ','
            }));
            if (columns != null)
            {
                foreach (var attachment in attachments)
                {
                    try
                    {
                        // The seek uses this method's own key column on the attachment table and
                        // matches attachment_id.
                        var data = SeekRows(GetAttachmentTableName(), columns, true, StringTable.GetText636(), attachment.attachment_id);
                        if (data != null)
                        {
                            try
                            {
                                var rows = data.Rows;
                                var fileName = ReadRowValue(StringTable.GetText456(), rows);
                                // The name and content columns are the same as in
                                // SaveAttachmentsByTable.
                                var content = ReadRowValue(StringTable.GetText635(), rows);
                                fileName = fileName.Replace(StringTable.GetText633(), StringTable.GetText634());
                                fileName = System.IO.Path.GetFileName(fileName);
                                if (!System.IO.Directory.Exists(GetExportPath()))
                                {
                                    System.IO.Directory.CreateDirectory(GetExportPath());
                                }

                                var filePath = System.IO.Path.Combine(GetExportPath(), attachment.attachment_id + fileName);
                                try
                                {
                                    if (!string.IsNullOrEmpty(content))
                                    {
                                        var bytes = HexStringToBytes(content);
                                        System.IO.File.WriteAllBytes(filePath, bytes);
                                    }
                                }
                                catch
                                {
                                    // A failed decode or write leaves attachment_filepath null,
                                    // while attachment_filename is still set.
                                    filePath = null;
                                }

                                attachment.attachment_filename = fileName;
                                attachment.attachment_filepath = filePath;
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

        /// <summary>
        /// Dispatches on the server version. For an unknown version, an empty list is returned.
        /// </summary>
        public List<MailBoxMessageHeader> GetMessageHeaders(MailboxFolder folder, Mailbox mailbox)
        {
            List<MailBoxMessageHeader> headers = new List<MailBoxMessageHeader>();
            // GetServerVersion is called again for each comparison, and the texts are compared
            // with ordinal equality. The first pair goes to LoadMessageHeaders, which reads the
            // HEADER_2003_2007_COLUMN set. The single value goes to the mailbox-aware loader, and
            // the last three go to the one-argument overload.
            if (GetServerVersion() == StringTable.GetText195() || GetServerVersion() == StringTable.GetText196())
            {
                headers = LoadMessageHeaders(folder);
            }
            else if (GetServerVersion() == StringTable.GetText197())
            {
                headers = GetMessageHeadersForMailbox(folder, mailbox);
            }
            else if (GetServerVersion() == StringTable.GetText287() || GetServerVersion() == StringTable.GetText637() || GetServerVersion() == StringTable.GetText638())
            {
                headers = GetMessageHeaders(folder);
            }

            return headers;
        }

        /// <summary>
        /// Searches the rows in order and, inside each row, the Hashtable keys in enumeration
        /// order. The first key equal to key wins, and its value is formatted to text. If no key
        /// matches, the default text is kept. The foreach casts every key to string, so a row with
        /// a non-string key throws out of this method, and its callers catch that.
        /// </summary>
        private string ReadRowValue(string key, List<Hashtable> rows)
        {
            var result = StringTable.GetText2();
            var found = false;
            foreach (var row in rows)
            {
                // The break further down only leaves the inner key loop. This flag stops the outer
                // loop at the start of the next row, so a column found in row one is never
                // overwritten by a later row.
                if (found)
                {
                    break;
                }

                foreach (string column in row.Keys)
                {
                    if (column == key)
                    {
                        // The value goes through string.Format, so callers get text whatever type
                        // the column stored.
                        result = string.Format(StringTable.GetText639(), row[column]);
                        found = true;
                        break;
                    }
                }
            }

            // The cleanup runs whether or not the key was found, so even the default result passes
            // through it.
            result = result.Replace(StringTable.GetText399(), StringTable.GetText2());
            // One particular text is treated as no value and mapped back to the default.
            if (result == StringTable.GetText640())
            {
                result = StringTable.GetText2();
            }

            return result;
        }

        /// <summary>
        /// Keeps the columnInfo of each entry whose Column_Name equals any requested name. The
        /// output follows the order of columnInfos, not of columnNames, and duplicate entries give
        /// duplicate results. A null columnInfos throws in the outer loop and the method returns
        /// null. A null columnNames fails inside each item's own catch, so the result is an empty
        /// list.
        /// </summary>
        public List<ColumnInfo> FilterColumnInfos(List<Esedb_table_column_info> columnInfos, string[] columnNames)
        {
            var result = new List<ColumnInfo>();
            try
            {
                foreach (var columnInfo in columnInfos)
                {
                    try
                    {
                        foreach (string columnName in columnNames)
                        {
                            if (columnInfo.Column_Name == columnName)
                            {
                                result.Add(columnInfo.columnInfo);
                                break;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                return result;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Lists every column of the table in the current session and database through
        /// Api.GetTableColumns and keeps those whose Name equals a requested name. The order
        /// follows the table's enumeration. A null or empty table name, or an exception from the
        /// Api call or during enumeration, returns null, while a table with none of the names gives
        /// an empty list.
        /// </summary>
        public List<ColumnInfo> GetTableColumns(string tableName, string[] columnNames)
        {
            try
            {
                var result = new List<ColumnInfo>();
                if (!string.IsNullOrEmpty(tableName))
                {
                    try
                    {
                        // The session and database id come from GetSession and GetDatabaseId, so
                        // the database must already be open and attached.
                        var tableColumns = Api.GetTableColumns(GetSession(), GetDatabaseId(), tableName);
                        try
                        {
                            foreach (var column in tableColumns)
                            {
                                try
                                {
                                    // When columnNames is null this loop throws for each column,
                                    // each throw is swallowed, and an empty list is returned.
                                    foreach (string columnName in columnNames)
                                    {
                                        if (column.Name == columnName)
                                        {
                                            result.Add(column);
                                            break;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            // An exception while walking tableColumns skips this return and falls
                            // through to the final return null.
                            return result;
                        }
                        catch
                        {
                        }
                    }
                    catch
                    {
                        return null;
                    }
                }
            }
            catch
            {
            }

            return null;
        }


        /// <summary>
        /// Get the message in the folder by specific parameters
        /// </summary>
        public List<MailBoxMessageHeader> LoadMessageHeaders(MailboxFolder folder)
        {
            var headers = new List<MailBoxMessageHeader>();
            if (folder != null)
            {
                Esedb_table_info tableInfo = null;
                // With a table name, the lookup uses that name alone. Otherwise the empty or null
                // table name is passed along with folder_id as the second argument.
                if (!string.IsNullOrEmpty(folder.table_name))
                {
                    tableInfo = FindTableInfo(folder.table_name, StringTable.GetText2());
                }
                else
                {
                    tableInfo = FindTableInfo(folder.table_name, folder.folder_id);
                }

                if (tableInfo != null)
                {
                    var columns = GetTableColumns(tableInfo.Table_Name, DatabaseHeaderInfo.HEADER_2003_2007_COLUMN.Split(new char[] {
                        ','
                    }));
                    if (columns != null)
                    {
                        ShowStatus(StringTable.GetText641());
                        // ReadAllRows gets false and two default texts, where SeekRows gets true,
                        // a key column and a value. The result is one entry per table row, each
                        // with its own Rows.
                        var dataRows = ReadAllRows(tableInfo.Table_Name, columns, false, StringTable.GetText2(), StringTable.GetText2());
                        if (dataRows != null)
                        {
                            try
                            {
                                if (GetProgress() != null)
                                {
                                    // The range is the total row count, but count below advances
                                    // only for rows that pass the filter. The last progress value
                                    // can therefore be below the total.
                                    GetProgress().Update(0, dataRows.Count);
                                }
                            }
                            catch
                            {
                            }

                            var count = 0;
                            foreach (var dataRow in dataRows)
                            {
                                try
                                {
                                    // A header is built for every row but added only when the type
                                    // and filter checks pass.
                                    var header = new MailBoxMessageHeader();
                                    var rows = dataRow.Rows;
                                    if (rows != null)
                                    {
                                        var headerId = ReadRowValue(StringTable.GetText642(), rows);
                                        var messageType = ReadRowValue(StringTable.GetText643(), rows); //message_type
                                        var from = ReadRowValue(StringTable.GetText644(), rows);
                                        var fromAddress = ReadRowValue(StringTable.GetText645(), rows);
                                        var shortBody = ReadRowValue(StringTable.GetText407(), rows); //short_body
                                        var hasAttachment = ReadRowValue(StringTable.GetText646(), rows); //message_hasattachment
                                        // When the address column is empty, the sender name is
                                        // taken from another column instead and decoded from hex
                                        // UTF-8 text.
                                        if (string.IsNullOrEmpty(fromAddress))
                                        {
                                            from = ReadRowValue(StringTable.GetText647(), rows);
                                            if (!string.IsNullOrEmpty(from))
                                            {
                                                from = DecodeHexUtf8Text(from);
                                            }
                                        }

                                        // A sender text holding both marker texts is passed to
                                        // CleanMessageText, and the result replaces the address
                                        // read above.
                                        if (from.Contains(StringTable.GetText617()) && from.Contains(StringTable.GetText618()))
                                        {
                                            fromAddress = CleanMessageText(from);
                                        }

                                        // Each fallback address column is tried only while the
                                        // address is still empty or lacks the GetText617 marker.
                                        // The first column that supplies it stops the chain.
                                        if (string.IsNullOrEmpty(fromAddress) || !fromAddress.Contains(StringTable.GetText617()))
                                        {
                                            fromAddress = ReadRowValue(StringTable.GetText648(), rows);
                                            if (!string.IsNullOrEmpty(fromAddress))
                                            {
                                                fromAddress = DecodeHexUtf8Text(fromAddress);
                                            }
                                        }

                                        if (string.IsNullOrEmpty(fromAddress) || !fromAddress.Contains(StringTable.GetText617()))
                                        {
                                            fromAddress = ReadRowValue(StringTable.GetText649(), rows);
                                            if (!string.IsNullOrEmpty(fromAddress))
                                            {
                                                fromAddress = DecodeHexUtf8Text(fromAddress);
                                            }
                                        }

                                        // The date is tried from five columns in turn, each parsed
                                        // by ParseFileTimeValue with the same format. The next
                                        // column is read only when the previous one is empty or
                                        // parses to empty text.
                                        var messageDate = ReadRowValue(StringTable.GetText454(), rows); //message_date
                                        if (!string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                        }

                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText650(), rows);
                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }

                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText651(), rows);
                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }

                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText652(), rows);
                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }

                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText653(), rows);
                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }

                                        var filterValue = ReadRowValue(StringTable.GetText654(), rows);
                                        var subject = ReadRowValue(StringTable.GetText655(), rows);
                                        var subjectSuffix = ReadRowValue(StringTable.GetText656(), rows);
                                        // If the sender lacks the opening marker GetText291 and
                                        // the address contains GetText617, the address is appended
                                        // between GetText291 and GetText293. If the sender already
                                        // has the opening marker, the part between the markers is
                                        // checked with MatchesPattern instead.
                                        if (!string.IsNullOrEmpty(fromAddress))
                                        {
                                            if (!from.Contains(StringTable.GetText291()))
                                            {
                                                if (fromAddress.Contains(StringTable.GetText617()))
                                                {
                                                    from = from + StringTable.GetText291() + fromAddress + StringTable.GetText293();
                                                }
                                            }
                                            else if (!string.IsNullOrEmpty(fromAddress))
                                            {
                                                // ExtractBetween2 takes the text between the opening
                                                // and closing markers so it can be validated and, if
                                                // it fails, swapped out.
                                                var addressPart = ExtractBetween2(from, StringTable.GetText291(), StringTable.GetText293());
                                                if (!MatchesPattern(addressPart))
                                                {
                                                    // The address text may be a comma-separated list.
                                                    // The first entry that passes MatchesPattern
                                                    // replaces the bad part. If none passes, the whole
                                                    // list replaces it.
                                                    var addresses = fromAddress.Split(new char[] {
                                                        ','
                                                    });
                                                    foreach (var address in addresses)
                                                    {
                                                        if (!string.IsNullOrEmpty(address) && MatchesPattern(address))
                                                        {
                                                            fromAddress = address;
                                                            break;
                                                        }
                                                    }

                                                    from = from.Replace(addressPart, fromAddress);
                                                }
                                            }
                                        }

                                        // The separator is added only for a non-empty subject, so
                                        // subject Hi with suffix X gives Hi, separator, X, and an
                                        // empty subject gives just X.
                                        if (!string.IsNullOrEmpty(subject))
                                        {
                                            subject = subject + StringTable.GetText296();
                                        }

                                        subject = subject + subjectSuffix;
                                        // A row is kept only if its type differs from all thirty
                                        // listed values, GetText657 through GetText686, and its
                                        // lowercased filter value differs from GetText687. Any
                                        // single match drops the row.
                                        if (messageType != StringTable.GetText657() && messageType != StringTable.GetText658() && messageType != StringTable.GetText659() && messageType != StringTable.GetText660() && messageType != StringTable.GetText661() && messageType != StringTable.GetText662() && messageType != StringTable.GetText663() && messageType != StringTable.GetText664() && messageType != StringTable.GetText665() && messageType != StringTable.GetText666() && messageType != StringTable.GetText667() && messageType != StringTable.GetText668() && messageType != StringTable.GetText669() && messageType != StringTable.GetText670() && messageType != StringTable.GetText671() && messageType != StringTable.GetText672() && messageType != StringTable.GetText673() && messageType != StringTable.GetText674() && messageType != StringTable.GetText675() && messageType != StringTable.GetText676() && messageType != StringTable.GetText677() && messageType != StringTable.GetText678() && messageType != StringTable.GetText679() && messageType != StringTable.GetText680() && messageType != StringTable.GetText681() && messageType != StringTable.GetText682() && messageType != StringTable.GetText683() && messageType != StringTable.GetText684() && messageType != StringTable.GetText685() && messageType != StringTable.GetText686() && filterValue.ToLower() != StringTable.GetText687())
                                        {
                                            header.message_header_id = headerId;
                                            header.message_type = messageType;
                                            header.message_from = from;
                                            header.message_hasattachment = hasAttachment;
                                            header.message_subject = subject;
                                            header.message_date = messageDate;
                                            header.short_body = shortBody;
                                            headers.Add(header);
                                            // count is passed as the progress value, so it runs 0,
                                            // 1, 2 over the headers actually added.
                                            LogMessage(StringTable.GetText688() + subject, count);
                                            count++;
                                        }
                                    }

                                    try
                                    {
                                        // Cancellation is checked after every row, whether kept or
                                        // not. Breaking out returns the headers gathered so far
                                        // rather than an empty list.
                                        if (GetProgress() != null && GetProgress().IsCancelled())
                                        {
                                            break;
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
            }

            return headers;
        }

        /// <summary>
        /// Sends one status text to the message list view when one exists. Otherwise it goes to the
        /// progress display, the path label and the status label, whichever are present. On a
        /// non-UI thread, Invoke runs the ListItemAppender method on the control's thread and
        /// blocks until it returns. Two texts are stripped from the message before display, and all
        /// errors are swallowed.
        /// </summary>
        private void ShowStatus(string message)
        {
            var appender = new ListItemAppender();
            appender.text = message;
            appender.owner = this;
            try
            {
                if (GetMessageListView() != null)
                {
                    if (GetMessageListView().InvokeRequired)
                    {
                        GetMessageListView().Invoke(new MethodInvoker(appender.AddListItem));
                    }
                    else
                    {
                        try
                        {
                            appender.text = appender.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                            var item = new ListViewItem(appender.text);
                            // An item added when the list holds an even number of items is
                            // coloured green, so the first, third and fifth lines alternate with
                            // default ones. FontStyle.Regular is zero, so the new font keeps its
                            // current style.
                            if (GetMessageListView().Items.Count % 2 == 0)
                            {
                                item.Font = new Font(item.Font, item.Font.Style | FontStyle.Regular);
                                item.ForeColor = Color.Green;
                            }

                            GetMessageListView().Items.Add(item);
                            // EnsureVisible scrolls to the newest line. Invalidate and Update
                            // repaint at once, so the list refreshes even while this thread is
                            // busy exporting.
                            GetMessageListView().EnsureVisible(GetMessageListView().Items.Count - 1);
                            GetMessageListView().Invalidate();
                            GetMessageListView().Update();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    // Only the text reaches the progress display here; its position is left
                    // unchanged, unlike in LogMessage.
                    if (GetProgress() != null)
                    {
                        appender.text = appender.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                        GetProgress().SetMessage(appender.text);
                    }

                    if (GetPathLabel() != null)
                    {
                        if (GetPathLabel().InvokeRequired)
                        {
                            // UpdateStatusText is run through Invoke when the label belongs to
                            // another thread; otherwise the label is set and refreshed directly.
                            GetPathLabel().Invoke(new MethodInvoker(appender.UpdateStatusText));
                        }
                        else
                        {
                            GetPathLabel().Text = appender.text;
                            GetPathLabel().Refresh();
                        }
                    }

                    if (GetStatusLabel() != null)
                    {
                        if (GetPathLabel().InvokeRequired)
                        {
                            GetPathLabel().Invoke(new MethodInvoker(appender.SetLabelText));
                        }
                        else
                        {
                            appender.text = appender.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                            GetStatusLabel().Text = appender.text;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Uses the same routing as ShowStatus, with a LogUpdate object carrying the text for the
        /// Invoke paths. When there is no list view, it also moves the progress display to the
        /// given value. When the list view exists, the progress value is not used.
        /// </summary>
        private void LogMessage(string message, int progress)
        {
            var update = new LogUpdate();
            update.text = message;
            update.owner = this;
            try
            {
                if (GetMessageListView() != null)
                {
                    if (GetMessageListView().InvokeRequired)
                    {
                        GetMessageListView().Invoke(new MethodInvoker(update.AddMessageItem));
                    }
                    else
                    {
                        try
                        {
                            update.text = update.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                            var item = new ListViewItem(update.text);
                            if (GetMessageListView().Items.Count % 2 == 0)
                            {
                                item.Font = new Font(item.Font, item.Font.Style | FontStyle.Regular);
                                item.ForeColor = Color.Green;
                            }

                            GetMessageListView().Items.Add(item);
                            GetMessageListView().EnsureVisible(GetMessageListView().Items.Count - 1);
                            GetMessageListView().Invalidate();
                            GetMessageListView().Update();
                        }
                        catch
                        {
                        }
                    }
                }
                else
                {
                    if (GetProgress() != null)
                    {
                        update.text = update.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                        GetProgress().SetMessage(update.text);
                        // The single-argument Update sets the current position inside the range
                        // that LoadMessageHeaders set with Update(0, count).
                        GetProgress().Update(progress);
                    }

                    if (GetPathLabel() != null)
                    {
                        if (GetPathLabel().InvokeRequired)
                        {
                            GetPathLabel().Invoke(new MethodInvoker(update.UpdateMessageStatus));
                        }
                        else
                        {
                            GetPathLabel().Text = update.text;
                            GetPathLabel().Refresh();
                        }
                    }

                    if (GetStatusLabel() != null)
                    {
                        if (GetPathLabel().InvokeRequired)
                        {
                            GetPathLabel().Invoke(new MethodInvoker(update.SetMessageLabel));
                        }
                        else
                        {
                            update.text = update.text.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
                            GetStatusLabel().Text = update.text;
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads every row of one named table with the MYOBJECT_COLUMNS set. A row of type
        /// GetText692 supplies the owner id, and the last such row wins. Rows of type GetText694
        /// are kept as candidates. A second pass takes the name column of the last candidate whose
        /// id equals the owner id. Two passes are needed because the owner row may come after the
        /// candidates. With no match, the default from GetText689 is returned.
        /// </summary>
        public string ResolveOwnerName()
        {
            var ownerName = StringTable.GetText689();
            var tableInfo = FindTableInfo(StringTable.GetText690(), StringTable.GetText2());
            if (tableInfo != null)
            {
                var columns = GetTableColumns(tableInfo.Table_Name, DatabaseHeaderInfo.MYOBJECT_COLUMNS.Split(new char[] {
                    ','
                }));
                if (columns != null)
                {
                    var dataRows = ReadAllRows(tableInfo.Table_Name, columns, false, StringTable.GetText2(), StringTable.GetText2());
                    if (dataRows != null)
                    {
                        var candidates = new List<Esedb_Data_Rows>();
                        var ownerId = StringTable.GetText2();
                        foreach (var dataRow in dataRows)
                        {
                            var rows = dataRow.Rows;
                            if (rows != null)
                            {
                                var objectType = ReadRowValue(StringTable.GetText691(), rows);
                                if (objectType == StringTable.GetText692())
                                {
                                    ownerId = ReadRowValue(StringTable.GetText693(), rows);
                                }

                                if (objectType == StringTable.GetText694())
                                {
                                    candidates.Add(dataRow);
                                }
                            }
                        }

                        foreach (var candidate in candidates)
                        {
                            var candidateRows = candidate.Rows;
                            // If no owner row exists, ownerId keeps its default text, so any
                            // candidate whose id column reads as that same default still matches.
                            if (candidateRows != null && ReadRowValue(StringTable.GetText693(), candidateRows) == ownerId)
                            {
                                ownerName = ReadRowValue(StringTable.GetText631(), candidateRows);
                            }
                        }
                    }
                }
            }

            return ownerName;
        }

        /// <summary>
        /// Returns the name of the first Mailboxes entry whose id matches, or the default text. A
        /// null Mailboxes list is treated as no match.
        /// </summary>
        public string GetMailboxName(string mailboxId)
        {
            var name = StringTable.GetText2();
            if (Mailboxes != null)
            {
                foreach (var mailbox in Mailboxes)
                {
                    if (mailbox.mailbox_id == mailboxId)
                    {
                        name = mailbox.mailbox_name;
                        break;
                    }
                }
            }

            // The fixed name GetText695 applies only when the temp path equals GetText286 and no
            // mailbox matched.
            if (GetTempPath() == StringTable.GetText286() && name == StringTable.GetText2())
            {
                name = StringTable.GetText695();
            }

            return name;
        }

        /// <summary>
        /// Gives null when Folders is null and an empty list when no folder has the id. Folders
        /// keep their order in Folders.
        /// </summary>
        private List<MailboxFolder> GetFoldersForMailbox(string mailboxId)
        {
            List<MailboxFolder> result = null;
            if (Folders != null)
            {
                result = new List<MailboxFolder>();
                foreach (var folder in Folders)
                {
                    if (folder.mailbox_id == mailboxId)
                    {
                        result.Add(folder);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// A folder counts as a child either when its parent_folder_id equals parentId, or when its
        /// mailbox_id equals parentId and its parent is the top-level marker GetText696. The same
        /// id can therefore stand for a folder or for a mailbox. A folder meeting both tests is
        /// added twice. A null list gives null.
        /// </summary>
        private List<MailboxFolder> GetChildFolders(List<MailboxFolder> folders, string parentId)
        {
            List<MailboxFolder> result = null;
            if (folders != null)
            {
                result = new List<MailboxFolder>();
                foreach (var folder in folders)
                {
                    if (folder.parent_folder_id == parentId)
                    {
                        result.Add(folder);
                    }

                    if (folder.mailbox_id == parentId && folder.parent_folder_id == StringTable.GetText696())
                    {
                        result.Add(folder);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Add folder and subfolder below the main node.
        /// </summary>
        private void AddFolderNodes(TreeNode parentNode, string parentId, List<MailboxFolder> folders)
        {
            // One context is shared by all builders on this level, and each child gets its own
            // builder. On the Invoke path, AddFolderNode runs on the tree's thread with that
            // builder's folder.
            var context = new FolderNodeContext();
            context.owner = this;
            context.parentNode = parentNode;
            context.folders = folders;
            var childFolders = GetChildFolders(context.folders, parentId);
            if (childFolders != null && childFolders.Count > 0)
            {
                foreach (var childFolder in childFolders)
                {
                    var builder = new FolderNodeBuilder();
                    builder.context = context;
                    builder.folder = childFolder;
                    // A status line is posted for each child folder before its node is built.
                    ShowStatus(StringTable.GetText697());
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new MethodInvoker(builder.AddFolderNode));
                    }
                    else
                    {
                        try
                        {
                            var subfolderCount = GetChildFolders(builder.context.folders, builder.folder.folder_id).Count;
                            // A folder is skipped only when it has no subfolders and its name
                            // equals GetText698 or GetText699. The same name with one subfolder is
                            // kept.
                            if (subfolderCount != 0 || builder.folder.folder_name != StringTable.GetText698())
                            {
                                if (subfolderCount != 0 || builder.folder.folder_name != StringTable.GetText699())
                                {
                                    // The list is created here only if none exists; LoadFolderTree
                                    // resets it for each mailbox.
                                    if (collectedFolders == null)
                                    {
                                        collectedFolders = new List<MailboxFolder>();
                                    }

                                    var imageIndex = GetFolderImageIndex(builder.folder.folder_class, builder.folder.folder_name);
                                    // The folder name serves as both the node key and its text,
                                    // and one image index is used for normal and selected states.
                                    var node = builder.context.parentNode.Nodes.Add(builder.folder.folder_name, builder.folder.folder_name, imageIndex, imageIndex);
                                    builder.folder.folder_node = node;
                                    // FullPath joins the node texts from the root with the tree's
                                    // PathSeparator. It throws when the node is not in a TreeView,
                                    // and then the catch skips the folder and its subtree.
                                    builder.folder.folderPath = node.FullPath;
                                    collectedFolders.Add(builder.folder);
                                    // The recursion uses this folder's id as the parent, so depth
                                    // equals the folder nesting depth.
                                    AddFolderNodes(node, builder.folder.folder_id, builder.context.folders);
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

        /// <summary>
        /// Folder image index.
        /// </summary>
        private int GetFolderImageIndex(string folderClass, string folderName)
        {
            var imageIndex = 0;
            if (folderClass.ToLower() == StringTable.GetText700() || folderClass.ToLower() == StringTable.GetText172() || folderClass.ToLower().Contains(StringTable.GetText172()) || folderName.ToLower().Contains(StringTable.GetText172()))
            {
                imageIndex = 4;
            }
            else if (folderClass.ToLower() == StringTable.GetText701() || folderClass.ToLower() == StringTable.GetText174() || folderClass.ToLower().Contains(StringTable.GetText174()) || folderName.ToLower().Contains(StringTable.GetText173()))
            {
                imageIndex = 3;
            }
            else if (folderClass.ToLower() == StringTable.GetText702() || folderClass.ToLower() == StringTable.GetText176() || folderName.ToLower().Contains(StringTable.GetText703()))
            {
                imageIndex = 9;
            }
            else if (folderClass.ToLower() == StringTable.GetText704() || folderClass.ToLower() == StringTable.GetText177() || folderClass.ToLower().Contains(StringTable.GetText177()) || folderName.ToLower().Contains(StringTable.GetText705()))
            {
                imageIndex = 13;
            }
            else if (folderClass.ToLower() == StringTable.GetText706() || folderClass.ToLower() == StringTable.GetText178() || folderClass.ToLower().Contains(StringTable.GetText178()) || folderName.ToLower().Contains(StringTable.GetText178()))
            {
                imageIndex = 7;
            }
            else if (folderName.ToLower().Contains(StringTable.GetText707()) || folderName.ToLower().Contains(StringTable.GetText708()))
            {
                imageIndex = 5;
            }
            else if (folderName.ToLower().Contains(StringTable.GetText709()) || folderName.ToLower().Contains(StringTable.GetText710()))
            {
                imageIndex = 12;
            }
            else if (folderName.ToLower().Contains(StringTable.GetText711()))
            {
                imageIndex = 8;
            }
            else if (folderName.ToLower().Contains(StringTable.GetText208()))
            {
                imageIndex = 2;
            }
            else
            {
                imageIndex = 0;
            }

            return imageIndex;
        }

        /// <summary>
        /// Builds Folders from the folder table once, only while it is null, then passes each
        /// folder to AddMailbox. For each mailbox it ensures a root node, builds that mailbox's
        /// folder branch and stores both folder lists. Last it expands the branch. UI work is
        /// marshalled with Invoke when the tree belongs to another thread.
        /// </summary>
        public void LoadFolderTree(TreeNode rootNode)
        {
            var holder = new EdbMailboxExporter.RootNodeHolder();
            holder.rootNode = rootNode;

            if (Folders == null)
            {
                Folders = new List<MailboxFolder>();
                var tableInfo = FindTableInfo(StringTable.GetText712(), StringTable.GetText2());
                if (tableInfo != null)
                {
                    var columns = GetTableColumns(tableInfo.Table_Name, DatabaseHeaderInfo.FOLDER_2013_2016_2019_COLUMN.Split(new char[] {
                        ','
                    }));
                    if (columns != null)
                    {
                        var dataRows = ReadAllRows(tableInfo.Table_Name, columns, false, StringTable.GetText2(), StringTable.GetText2());
                        if (dataRows != null)
                        {
                            foreach (var dataRow in dataRows)
                            {
                                var folder = new MailboxFolder();
                                var rows = dataRow.Rows;
                                if (rows != null)
                                {
                                    var folderId = ReadRowValue(StringTable.GetText713(), rows);
                                    var parentFolderId = ReadRowValue(StringTable.GetText714(), rows);
                                    // Every folder read here gets the same fixed mailbox id, so
                                    // GetFoldersForMailbox for that id returns all of them.
                                    var mailboxId = StringTable.GetText715();
                                    var folderName = ReadRowValue(StringTable.GetText716(), rows);
                                    var folderClass = ReadRowValue(StringTable.GetText717(), rows);
                                    var messageCount = ReadRowValue(StringTable.GetText718(), rows);
                                    var mailboxName = GetMailboxName(mailboxId);
                                    // Nine texts are removed from the name before
                                    // SanitizeFileName, and the cleaned name becomes the tree node
                                    // key and text.
                                    folderName = folderName.Replace(StringTable.GetText719(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText292(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText294(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText633(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText184(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText185(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText624(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText720(), StringTable.GetText2());
                                    folderName = folderName.Replace(StringTable.GetText721(), StringTable.GetText2());
                                    folderName = SanitizeFileName(folderName);
                                    folder.folder_id = folderId;
                                    folder.parent_folder_id = parentFolderId;
                                    folder.folder_name = folderName;
                                    folder.mailbox_id = mailboxId;
                                    folder.mailbox_name = mailboxName;
                                    folder.folder_class = folderClass;
                                    folder.message_count = messageCount;
                                    // table_name is set to the mailbox id. SaveFolderAttachments
                                    // appends it to its table prefix, and LoadMessageHeaders looks
                                    // it up as a table name.
                                    folder.table_name = mailboxId;
                                    Folders.Add(folder);
                                }
                            }
                        }
                    }
                }
            }

            // This loop also runs when Folders was already loaded, so a repeat call passes every
            // folder to AddMailbox again.
            foreach (var folder in Folders)
            {
                AddMailbox(folder.mailbox_id, folder.parent_folder_id, folder.folder_name);
            }

            // With Mailboxes null, no nodes are added and only the folder list is filled.
            if (Mailboxes != null)
            {
                foreach (var mailbox in Mailboxes)
                {
                    var loadItem = new MailboxLoadItem();
                    loadItem.holder = holder;
                    loadItem.mailbox = mailbox;
                    var mailboxId = loadItem.mailbox.mailbox_id;
                    ShowStatus(StringTable.GetText722());
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new MethodInvoker(loadItem.EnsureMailboxNode));
                    }
                    else
                    {
                        try
                        {
                            // The root node is added only once per mailbox, so repeat calls reuse
                            // it instead of adding duplicates.
                            if (loadItem.mailbox.RootMailBoxNode == null)
                            {
                                loadItem.mailbox.RootMailBoxNode = loadItem.holder.rootNode.Nodes.Add(loadItem.mailbox.mailbox_name);
                            }
                        }
                        catch
                        {
                        }
                    }

                    var mailboxFolders = GetFoldersForMailbox(mailboxId);
                    // A fresh list is made for each mailbox. FolderList keeps every folder of the
                    // mailbox, while xFolderList takes whatever collectedFolders holds after the
                    // node build.
                    collectedFolders = new List<MailboxFolder>();
                    loadItem.mailbox.FolderList = mailboxFolders;
                    AddFolderNodes(mailboxFolders, loadItem.mailbox.RootMailBoxNode, mailboxId);
                    loadItem.mailbox.xFolderList = collectedFolders;
                    if (GetFolderTree().InvokeRequired)
                    {
                        GetFolderTree().Invoke(new MethodInvoker(loadItem.ExpandMailboxNode));
                    }
                    else
                    {
                        try
                        {
                            // ExpandAll opens the root and all its descendants. If the root node
                            // is still null, the exception is swallowed.
                            loadItem.mailbox.RootMailBoxNode.ExpandAll();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
    }
}
