/*
 * Exports records from an ESE (Extensible Storage Engine) database to text files through
 * ManagedEsent, and lists the database's tables. One export seeks a single record by index key and
 * writes name/value lines; the other scans every row of a table into a separated-value file with a
 * header row. Both map each column type to a typed retrieval and fall back to a StringTable value
 * when a read throws. ListTableInfos builds the table list and also sets the temp path and server
 * version, which the indexed export later reads. The remaining static helpers match addresses and
 * patterns and decode hex into decompressed RTF text.
 */
namespace App.Records {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.Isam.Esent.Interop;
    using Microsoft.Isam.Esent.Interop.Vista;

    public partial class EdbMailboxExporter {
        /// <summary>
        /// Writes the single record whose key on indexName equals the bytes of keyHex, one
        /// name/value line per column, to a file in folderName named after the table and key. The
        /// writer opens in append mode, so repeated calls for the same table and key add to the
        /// same file. Any exception is swallowed at the level it occurs, so a failure can leave the
        /// file empty or partly written without telling the caller.
        /// </summary>
        public void ExportIndexedRecords(Session session, JET_DBID dbid, string tableName, string folderName, string keyHex, string indexName) {
            string folderPath = StringTable.GetExportFolder() + folderName;
            if (!Directory.Exists(folderPath)) {
                Directory.CreateDirectory(folderPath);
            }
            StreamWriter writer = null;
            try {
                // The file is opened before the table, so the file is created even when the seek
                // later finds nothing.
                writer = new StreamWriter(folderPath + StringTable.GetText185() + tableName + StringTable.GetDash() + keyHex + StringTable.GetTextExtension(), true);
                IEnumerable<ColumnInfo> columns = Api.GetTableColumns(session, dbid, tableName);
                using (Table table = new Table(session, dbid, tableName, OpenTableGrbit.ReadOnly)) {
                    try {
                        byte[] key = HexToBytes(keyHex);
                        Api.JetSetCurrentIndex(GetSession(), table, indexName);
                        // NewKey starts a fresh search key from the key bytes, replacing any key
                        // built earlier on this cursor.
                        Api.MakeKey(GetSession(), table, key, MakeKeyGrbit.NewKey);
                        // SeekEQ succeeds only on an exact key match; with no match nothing is
                        // written and the method returns quietly.
                        if (Api.TrySeek(GetSession(), table, SeekGrbit.SeekEQ)) {
                            try {
                                List<string> lines = new List<string>();
                                foreach (ColumnInfo column in columns) {
                                    JET_COLUMNID columnId = column.Columnid;
                                    object value;
                                    try {
                                        switch (column.Coltyp) {
                                            case JET_coltyp.Bit:
                                                // GetValueOrDefault turns a null column into the
                                                // type's default, so a missing Bit is written as
                                                // false and a missing number as 0 rather than as a
                                                // blank.
                                                value = Api.RetrieveColumnAsBoolean(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Currency:
                                            case VistaColtyp.LongLong:
                                                value = Api.RetrieveColumnAsInt64(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.IEEEDouble:
                                                value = Api.RetrieveColumnAsDouble(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.IEEESingle:
                                                value = Api.RetrieveColumnAsFloat(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Long:
                                                value = Api.RetrieveColumnAsInt32(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Text:
                                            case JET_coltyp.LongText:
                                                // Every code page other than Unicode is read as
                                                // Windows-1252.
                                                Encoding encoding = column.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding(1252);
                                                value = Api.RetrieveColumnAsString(GetSession(), table, columnId, encoding) ?? StringTable.GetText2();
                                                break;
                                            case JET_coltyp.Short:
                                                value = Api.RetrieveColumnAsInt16(GetSession(), table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.UnsignedByte:
                                                // These nullable results stay null when the column
                                                // has no value, and string.Format renders a null
                                                // argument as an empty string.
                                                value = Api.RetrieveColumnAsByte(GetSession(), table, columnId);
                                                break;
                                            case JET_coltyp.DateTime:
                                                // Whether DateTime columns are written as raw hex or
                                                // as DateTime depends on the server version,
                                                // which ListTableInfos may change. The same table
                                                // can export differently depending on what was
                                                // listed before.
                                                if (GetServerVersion() == StringTable.GetText287()) {
                                                    value = BytesToHex(Api.RetrieveColumn(GetSession(), table, columnId));
                                                } else {
                                                    value = Api.RetrieveColumnAsDateTime(GetSession(), table, columnId);
                                                }
                                                break;
                                            case VistaColtyp.UnsignedShort:
                                                value = Api.RetrieveColumnAsUInt16(GetSession(), table, columnId);
                                                break;
                                            case VistaColtyp.UnsignedLong:
                                                value = Api.RetrieveColumnAsUInt32(GetSession(), table, columnId);
                                                break;
                                            case VistaColtyp.GUID:
                                                value = Api.RetrieveColumnAsGuid(GetSession(), table, columnId);
                                                break;
                                            default:
                                                // Binary and unmapped types are turned into hex and
                                                // then passed through HexToUtf8, so this export
                                                // shows them as text where ExportTableRecords writes
                                                // plain hex.
                                                value = HexToUtf8(BytesToHex(Api.RetrieveColumn(GetSession(), table, columnId)));
                                                break;
                                        }
                                    } catch {
                                        // A failed read of a Bit column gets its own fallback
                                        // value; a failed read of any other type gets the shared
                                        // text fallback, so one bad column does not drop the
                                        // record.
                                        value = column.Coltyp == JET_coltyp.Bit ? StringTable.GetBoolFallback() : StringTable.GetText2();
                                    }
                                    // Columns keep the order that GetTableColumns returned.
                                    lines.Add(string.Format(StringTable.GetNameValueFormat(), column.Name, value));
                                }
                                // The whole record goes out in one write, after every column has
                                // been read, so a throw while building the lines writes nothing
                                // for the record.
                                writer.WriteLine(string.Join(Environment.NewLine, lines.ToArray()));
                            } catch {
                            }
                        }
                    } catch {
                    }
                }
            } catch {
            } finally {
                // Closing in finally flushes whatever was written, even when an inner step threw;
                // writer is still null if the file could not be opened.
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// Writes every row of tableName to a separated-value file in folderName: a header line of
        /// column names, then one line of quoted cells per row. The file is opened in append mode,
        /// so each call adds a header line and the rows after anything already in the file.
        /// </summary>
        public void ExportTableRecords(Session session, JET_DBID dbid, string tableName, string folderName) {
            // The same separator joins header names and cells, so the two line up column for
            // column.
            string separator = StringTable.GetText295();
            string folderPath = StringTable.GetExportFolder() + folderName;
            if (!Directory.Exists(folderPath)) {
                Directory.CreateDirectory(folderPath);
            }
            StreamWriter writer = null;
            try {
                writer = new StreamWriter(folderPath + StringTable.GetText185() + tableName + StringTable.GetCsvExtension(), true);
                List<string> columnNames = new List<string>();
                // The same column sequence drives both the header and each row, which keeps cell
                // positions matching the header.
                IEnumerable<ColumnInfo> columns = Api.GetTableColumns(session, dbid, tableName);
                foreach (ColumnInfo column in columns) {
                    columnNames.Add(column.Name);
                }
                writer.WriteLine(string.Join(separator, columnNames.ToArray()));
                using (Table table = new Table(session, dbid, tableName, OpenTableGrbit.ReadOnly)) {
                    try {
                        // Tells the engine the cursor will scan the table in order; the matching
                        // reset runs after the loop.
                        Api.JetSetTableSequential(session, table, SetTableSequentialGrbit.None);
                        // Positioning before the first row lets TryMoveNext land on each row in
                        // turn, including the first; an empty table leaves the file with only the
                        // header.
                        Api.MoveBeforeFirst(session, table);
                        while (Api.TryMoveNext(session, table)) {
                            // A row that throws outside the per-column catch is skipped whole, and
                            // the scan goes on to the next row.
                            try {
                                List<string> cells = new List<string>();
                                foreach (ColumnInfo column in columns) {
                                    JET_COLUMNID columnId = column.Columnid;
                                    object value;
                                    try {
                                        switch (column.Coltyp) {
                                            case JET_coltyp.Bit:
                                                value = Api.RetrieveColumnAsBoolean(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Currency:
                                            case VistaColtyp.LongLong:
                                                value = Api.RetrieveColumnAsInt64(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.IEEEDouble:
                                                value = Api.RetrieveColumnAsDouble(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.IEEESingle:
                                                value = Api.RetrieveColumnAsFloat(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Long:
                                                value = Api.RetrieveColumnAsInt32(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.Text:
                                            case JET_coltyp.LongText:
                                                Encoding encoding = column.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding(1252);
                                                value = Api.RetrieveColumnAsString(session, table, columnId, encoding) ?? StringTable.GetText2();
                                                break;
                                            case JET_coltyp.Short:
                                                value = Api.RetrieveColumnAsInt16(session, table, columnId).GetValueOrDefault();
                                                break;
                                            case JET_coltyp.UnsignedByte:
                                                value = Api.RetrieveColumnAsByte(session, table, columnId);
                                                break;
                                            case JET_coltyp.DateTime:
                                                // Unlike ExportIndexedRecords, DateTime columns here
                                                // are always read as DateTime, whatever the server
                                                // version.
                                                value = Api.RetrieveColumnAsDateTime(session, table, columnId);
                                                break;
                                            case VistaColtyp.UnsignedShort:
                                                value = Api.RetrieveColumnAsUInt16(session, table, columnId);
                                                break;
                                            case VistaColtyp.UnsignedLong:
                                                value = Api.RetrieveColumnAsUInt32(session, table, columnId);
                                                break;
                                            case VistaColtyp.GUID:
                                                value = Api.RetrieveColumnAsGuid(session, table, columnId);
                                                break;
                                            default:
                                                // Binary and unmapped types are written as raw hex
                                                // with no text conversion.
                                                value = BytesToHex(Api.RetrieveColumn(session, table, columnId));
                                                break;
                                        }
                                    } catch {
                                        value = column.Coltyp == JET_coltyp.Bit ? StringTable.GetBoolFallback() : StringTable.GetText2();
                                    }
                                    // Each value is wrapped by the quoted format before joining.
                                    cells.Add(string.Format(StringTable.GetQuotedFormat(), value));
                                }
                                writer.WriteLine(string.Join(separator, cells.ToArray()));
                            } catch {
                            }
                        }
                        Api.JetResetTableSequential(session, table, ResetTableSequentialGrbit.None);
                    } catch {
                    }
                }
            } catch {
            } finally {
                if (writer != null) writer.Close();
            }
        }

        /// <summary>
        /// Builds the table list shown to the user and stores it with SetTableInfos. The first
        /// entry is a synthetic item holding only the all-tables text, and it gets no table_id.
        /// Each real table gets an entry, and names containing a dash also get a derived table_id.
        /// </summary>
        public List<dramezo.Esedb_table_info> ListTableInfos() {
            List<dramezo.Esedb_table_info> tables = new List<dramezo.Esedb_table_info>();
            WriteLog(StringTable.GetListTablesLog());
            dramezo.Esedb_table_info allTables = new dramezo.Esedb_table_info();
            allTables.Table_Name = StringTable.GetAllTablesText();
            tables.Add(allTables);
            // A table whose entry throws is reported in a message box and left out of the list,
            // and the loop goes on to the next name.
            foreach (string tableName in Api.GetTableNames(GetSession(), GetDatabaseId())) {
                try {
                    dramezo.Esedb_table_info info = new dramezo.Esedb_table_info();
                    info.Table_Name = tableName;
                    if (tableName.Contains(StringTable.GetDash())) {
                        // When a name contains any of the three keywords, its first dash segment
                        // is skipped and the id comes from the next two segments. A name with too
                        // few segments throws here or below, which drops that table from the list.
                        string[] parts = tableName.Split(new char[] { '-' });
                        bool hasPrefix = tableName.Contains(StringTable.GetTableKeyword1()) || tableName.Contains(StringTable.GetTableKeyword2()) || tableName.Contains(StringTable.GetTableKeyword3());
                        string first = hasPrefix ? parts[1] : parts[0];
                        string second = hasPrefix ? parts[2] : parts[1];
                        int combinedLength = first.Length + second.Length;
                        string padding = StringTable.GetText2();
                        if (first.Length >= 1 && first.Length <= 3) {
                            // Runs 14 minus second.Length times, and only when first is 1 to 3
                            // characters long. For example, first of 2 characters and second of 9
                            // gives a bound of 13 + 2 - 11 = 4, so i runs 0 through 4 and adds
                            // five padding characters. When second is longer than 13 the loop adds
                            // nothing.
                            for (int i = 0; i <= 13 + first.Length - combinedLength; i++) {
                                padding += StringTable.GetPaddingChar();
                            }
                        }
                        string tableId = first + padding + second;
                        // An id that comes out at exactly 15 characters gets one more padding
                        // character in front.
                        if (tableId.Length == 15) {
                            tableId = StringTable.GetPaddingChar() + tableId;
                        }
                        info.table_id = tableId;
                    }
                    // These name checks set the temp path and server version as a side effect of
                    // listing. Exports that read GetServerVersion therefore depend on this method
                    // having run first.
                    if (tableName == StringTable.GetMailboxTableName()) {
                        SetTempPath(StringTable.GetTempFolderName());
                    }
                    if (tableName.ToLower().Contains(StringTable.GetTableNameKeyword())) {
                        // The keyword is searched for in the lowercased table name.
                        SetServerVersion(StringTable.GetText197());
                    }
                    WriteLog(StringTable.GetTableListedLog());
                    tables.Add(info);
                } catch (Exception ex) {
                    // The error surfaces to the user, but listing continues with the remaining
                    // tables.
                    MessageBox.Show(ex.Message);
                }
            }
            // The list is both stored on the exporter and returned, so callers can use either.
            SetTableInfos(tables);
            return tables;
        }

        /// <summary>
        /// Reports whether address, or the part of it after the column prefix, equals an entry in
        /// addresses. When the lowercased address contains the prefix, it is split on the prefix
        /// and the separator and only the last segment is compared. The comparison is exact and
        /// case-sensitive, and the loop checks every entry even after a match, which does not
        /// change the result.
        /// </summary>
        private static bool ContainsAddress(List<string> addresses, string address) {
            bool found = false;
            if (address.ToLower().Contains(StringTable.GetColumnPrefix())) {
                string[] parts = address.Split(new string[] { StringTable.GetColumnPrefix(), StringTable.GetColumnSeparator() }, StringSplitOptions.None);
                address = parts[parts.Length - 1];
            }
            foreach (string name in addresses) {
                if (name == address) {
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Returns each distinct regex match in text in order of first appearance. The pattern
        /// matches without regard to case, but the duplicate check is case-sensitive, so the same
        /// value in two casings is kept twice.
        /// </summary>
        private static List<string> ExtractMatches(string text) {
            Regex regex = new Regex(StringTable.GetMatchPattern(), RegexOptions.IgnoreCase);
            List<string> matches = new List<string>();
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch()) {
                if (!matches.Contains(match.Value)) {
                    matches.Add(match.Value);
                }
            }
            return matches;
        }

        /// <summary>
        /// True only when text is non-empty, matches the validation pattern and does not end with
        /// the excluded suffix.
        /// </summary>
        private static bool MatchesPattern(string text) {
            if (string.IsNullOrEmpty(text)) {
                return false;
            }
            Regex regex = new Regex(StringTable.GetValidationPattern());
            return regex.IsMatch(text) && !text.EndsWith(StringTable.GetExcludedSuffix());
        }

        /// <summary>
        /// Turns a hex string into bytes, decompresses them as compressed RTF, and, when
        /// convertDocument is set, converts the result to plain text. A failed decompression leaves
        /// the StringTable fallback text, and the conversion step is then skipped if that text is
        /// empty. A failed conversion keeps the decompressed text, so the caller always gets a
        /// string and never an exception from these two steps.
        /// </summary>
        private static string DecodeString(string hex, bool convertDocument) {
            byte[] data = HexStringToBytes(hex);
            string text = StringTable.GetText2();
            try {
                RtfDecompressor decompressor = new RtfDecompressor();
                text = decompressor.Decompress(data);
            } catch {
            }
            try {
                if (convertDocument && !string.IsNullOrEmpty(text)) {
                    text = ConvertDocToText(text);
                }
            } catch {
            }
            return text;
        }
    }
}
