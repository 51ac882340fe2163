/*
 * Reads one message's row from its folder's message table in the ESE mailbox database and returns
 * the parsed details through header.messageInfo. The row is found with FindTableInfo,
 * GetTableColumns and SeekRows, and each column is then read by name with ReadRowValue. The body
 * is decoded by its format and attachment ids are cut from a hex column. For calendar, task and
 * contact items, a hex property blob is decoded and searched for delimited values, with a
 * byte-wise FILETIME scan as the fallback for dates. Calendar items have header.message_type
 * rewritten in place, and any attachment list is passed to SaveFolderAttachments last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using dramezo;
using Microsoft.Isam.Esent.Interop;
using System.Collections;
using System.Globalization;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {
        /// <summary>
        /// Fills header.messageInfo for one message from the row in its folder's message table.
        /// Only header.message_type decides which parts are filled: body and attachments always,
        /// plus calendar, task or contact data. header.messageInfo is assigned at the end even when
        /// a lookup fails, so callers always get an object, possibly empty. A null header is left
        /// alone.
        /// </summary>
        public void BuildMessageInfo(MailBoxMessageHeader header, MailboxFolder folder)
        {
            // body first holds the raw column text. For plain text it is then replaced by its
            // decoded form before the stored copy is made. It stays null when no row is read, and
            // it is used only inside the row branch, so nothing after the parsing depends on its
            // final value.
            string body = null;
            // These locals start empty and are filled one at a time. Each extraction below runs
            // only while its target is still empty, so the first match found wins.
            string attachmentData = StringTable.GetText2();
            // fullName is filled only by the contact branch. It must start non-null, because the
            // contact cleanup calls Replace on it without a null check and then copies it into
            // fullname and display_as. Every assignment to it comes from ExtractBetween2 or from
            // Replace and TrimEnd on an earlier non-empty value.
            string fullName = StringTable.GetText2();
            // appointmentSubject is taken from header.message_subject just before the appointment
            // object is built. No calendar value is parsed from the blob for it, so a subject
            // change in the header is the only way to change this field.
            string appointmentSubject = StringTable.GetText2();
            // timezone collects the first non-empty timezone value found while walking the
            // calendar fragments. The task branch writes its own task_timezone field directly and
            // does not read or write this local.
            string timezone = StringTable.GetText2();
            // clnd_location is declared once for the whole method, so the calendar loop and the
            // task loop both write to this same local. Each loop fills it only while it is still
            // empty, and three tag pairs are tried in a fixed order on every fragment.
            string clnd_location = StringTable.GetText2();
            // created and modified become the appointment start and end. The task branch also
            // passes them as the out targets of GetDateRange and copies them into the task
            // afterwards, so in that branch their values come from that call.
            string created = StringTable.GetText2();
            // modified is searched in the same pass over the fragments as created, so both can be
            // found in one fragment or in different ones. Each keeps the first value found,
            // independently of the other.
            string modified = StringTable.GetText2();
            // One info object per call. It is returned through header.messageInfo, not through a
            // return value.
            ESEmessageInfo message_info = new ESEmessageInfo();

            // All database reading sits under this check. Inside it folder.table_name is read
            // without a null test, so a non-null header also needs a non-null folder for the
            // method to get past building the table name.
            if (header != null)
            {
                // columns stays null when the table lookup fails, and every later step is nested
                // under its null check. A missing table therefore leaves message_info exactly as
                // it was constructed, and that object is still assigned to the header at the end.
                List<ColumnInfo> columns = null;
                // The table name is a fixed prefix plus the folder's own table name, so every
                // folder has its own message table.
                string tableName = StringTable.GetText546() + folder.table_name;
                // Checks that the table exists before reading its columns. A folder without a
                // table leaves message_info empty instead of throwing.
                if (FindTableInfo(tableName, StringTable.GetText2()) != null)
                {
                    // The column list is one comma-separated constant. Adding or renaming a column
                    // there changes which keys ReadRowValue can find below.
                    columns = GetTableColumns(tableName, dramezo.DatabaseHeaderInfo.MESSAGE_2013_2016_2019_COLUMN.Split(','));
                    // GetTableColumns may return null when none of the requested columns can be
                    // resolved. In that case no seek is made, and the method goes straight to the
                    // final assignment with an unfilled message_info.
                    if (columns != null)
                    {
                        // Seeks rows by the header's message id, so only that message's row is
                        // read.
                        Esedb_Data_Rows rows = SeekRows(tableName, columns, true, StringTable.GetText547(), header.message_header_id);
                        // SeekRows gets the table name, the resolved columns, a flag, the id
                        // column name from StringTable and header.message_header_id as the key
                        // value. A null result skips all parsing, including the attachment saving
                        // at the end.
                        if (rows != null)
                        {
                            // The whole list of row hashtables is passed to every ReadRowValue
                            // call below. Each column value is looked up by name through that
                            // call, not by indexing a single chosen row here.
                            List<Hashtable> row = rows.Rows;
                            // A null list stops parsing here. Because the SaveFolderAttachments
                            // call is also inside this block, attachments are saved only when a
                            // row list was actually read.
                            if (row != null)
                            {
                                // The format column chooses how the body column is decoded. HTML
                                // and plain text are hex-encoded UTF-8. RTF goes through
                                // DecodeString instead.
                                string format = ReadRowValue(StringTable.GetText548(), row);
                                // The raw body is read before the format is checked. Each format
                                // branch below only decides how to decode this same text and which
                                // of the three body fields receives it.
                                body = ReadRowValue(StringTable.GetText549(), row);

                                // The format comparison is exact and case-sensitive, unlike the
                                // attachment flag and message_type, which are both lower-cased
                                // before they are compared. A format value that matches neither
                                // constant, null included, falls through to the plain text branch.
                                if (format == StringTable.GetText550())
                                {
                                    // Only html_body is set in this case. body keeps the raw hex
                                    // text, and rtf_body and txt_body are left as the info object
                                    // was constructed.
                                    message_info.html_body = HexToUtf8(body);
                                }
                                else if (format == StringTable.GetText551())
                                {
                                    // Only rtf_body is set here. The raw text goes to DecodeString
                                    // without the hex-to-UTF-8 step used for the other two
                                    // formats, so the format of the RTF column content is handled
                                    // entirely inside DecodeString.
                                    message_info.rtf_body = DecodeString(body, false);
                                }
                                else
                                {
                                    // Plain text is decoded into body itself, and then the same
                                    // marker is stripped from it before it is stored.
                                    body = HexToUtf8(body);
                                    // The marker removal is applied to the decoded text, not to
                                    // the hex, so HexToUtf8 must return a non-null string for this
                                    // line to run. The decoded text is also left in body, but
                                    // nothing later reads it.
                                    message_info.txt_body = body.Replace(StringTable.GetText399(), StringTable.GetText2());
                                }

                                // Attachments are parsed only when the header reports that it has
                                // them. The comparison is case-insensitive, and a null flag counts
                                // as none.
                                if (header.message_hasattachment != null && header.message_hasattachment.ToLower() == StringTable.GetText552())
                                {
                                    // The attachment column is read only on this path. For
                                    // messages without the flag, attachmentData keeps its initial
                                    // value and no attachment list is built or saved.
                                    attachmentData = ReadRowValue(StringTable.GetText553(), row);
                                    // An empty or null attachment column skips everything below.
                                    // message_attachments then stays as the info object was
                                    // constructed, and the save step at the end depends on that
                                    // value.
                                    if (!string.IsNullOrEmpty(attachmentData))
                                    {
                                        // The list is created before any parsing, so a value that
                                        // fails the length, count or width checks still produces a
                                        // list. That list is assigned even if it holds no entries.
                                        List<clsAttachment> attachments = new List<clsAttachment>();
                                        // The message_attachments check is always true on a
                                        // freshly built message_info, so the list is assigned
                                        // whenever the column is not empty, even if the list ends
                                        // up empty.
                                        if (message_info.message_attachments == null)
                                        {
                                            // The value is read as a hex layout. Characters 4 and
                                            // 5 give the attachment count, and the id blocks
                                            // follow from offset 6. Values of 10 characters or
                                            // fewer are skipped, so the substrings below stay
                                            // within bounds.
                                            if (attachmentData.Length > 10)
                                            {
                                                // With the length check above, indices 4 and 5 are
                                                // always present. For example, if those two
                                                // characters are 0A, the count parses to 10. The
                                                // characters must be hex digits, because int.Parse
                                                // with HexNumber accepts nothing else and this call
                                                // has no try around it.
                                                string attCount = attachmentData.Substring(4, 2);
                                                if(!string.IsNullOrEmpty(attCount))
                                                {
                                                    // The two characters are the count's byte in hex.
                                                    int attCnt = int.Parse(attCount, NumberStyles.HexNumber);
                                                    // A count of zero parses without error but stops the
                                                    // parsing here. The message still gets an empty
                                                    // attachment list, because the assignment below sits
                                                    // outside this test.
                                                    if (attCnt > 0)
                                                    {
                                                        // Everything after the first six characters is
                                                        // treated as the id region. For an attachment value
                                                        // of 46 characters, attachment_id has 40 characters.
                                                        string attachment_id = attachmentData.Substring(6);
                                                        // The id region is split into attCnt blocks of equal
                                                        // width. For example, 60 characters and a count of 3
                                                        // give r = 20. Any remainder at the end is dropped.
                                                        int r = attachment_id.Length / attCnt;
                                                        // r is zero when the region is shorter than the
                                                        // count, for example 3 characters with a count of 5.
                                                        // Then no block is cut and the list stays empty.
                                                        if (r > 0)
                                                        {
                                                            // Since k * r + r is at most attCnt * r, and that is
                                                            // never more than the region length, every Substring
                                                            // call in this loop stays inside the region.
                                                            for (int k = 0; k < attCnt; k++)
                                                            {
                                                                // With r = 20, block k = 0 covers characters 0 to 19
                                                                // of the region and block k = 1 covers characters 20
                                                                // to 39.
                                                                string str_attID = attachment_id.Substring(k * r, r);
                                                                // A block of 6 characters or fewer has nothing left
                                                                // after its skipped prefix, so it adds no entry. The
                                                                // list can therefore hold fewer entries than attCnt
                                                                // says.
                                                                if (!string.IsNullOrEmpty(str_attID) && str_attID.Length > 6)
                                                                {
                                                                    // The first 6 characters of each block are skipped
                                                                    // and the rest becomes the id. Short ids are padded
                                                                    // with '0' to 16 characters. Ids already longer than
                                                                    // 16 are kept as they are.
                                                                    string attID = str_attID.Substring(6).PadRight(16,'0');
                                                                    // For a 20-character block, the id is the last 14
                                                                    // characters followed by two '0' characters, giving
                                                                    // 16 characters in all.
                                                                    if (!string.IsNullOrEmpty(attID))
                                                                    {
                                                                        // Only attachment_id is set on each new entry here.
                                                                        // Its other fields are left as the clsAttachment
                                                                        // constructor made them.
                                                                        clsAttachment attachment = new clsAttachment();
                                                                        attachment.attachment_id = attID;
                                                                        attachments.Add(attachment);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // This assignment sits inside the null check but
                                            // outside the length test. A value of 10 characters or
                                            // fewer therefore still sets message_attachments to an
                                            // empty list, which then reaches
                                            // SaveFolderAttachments.
                                            message_info.message_attachments = attachments;
                                        }
                                    }
                                }

                                // Two message types both become the calendar case, and
                                // message_type is overwritten with one common value. Later code
                                // and callers see only that value.
                                if (header.message_type.ToLower() == StringTable.GetText198() || header.message_type.ToLower() == StringTable.GetText554())
                                {
                                    // The rewrite is made on the header object the caller passed
                                    // in. Any code that reads message_type after this method sees
                                    // the common calendar value, not the one stored in the
                                    // database. The task and contact tests below also read the
                                    // rewritten value. Both calendar tests lower-case message_type
                                    // directly, so it must be non-null to get here.
                                    header.message_type = StringTable.GetText157();

                                    // binary is kept as hex text. The tag search works on its
                                    // UTF-8 decoding, while the FILETIME fallback below scans this
                                    // undecoded hex. Offsets in the fallback are therefore counted
                                    // in hex characters, two per byte.
                                    string binary = ReadRowValue(StringTable.GetText555(), row);
                                    // The result of this read is discarded. Only the binary column
                                    // is used.
                                    ReadRowValue(StringTable.GetText556(), row);
                                    // The binary property blob is decoded from hex, cleaned of one
                                    // marker, and split on three separators. Each fragment is then
                                    // searched for labelled values.
                                    string[] strArr = HexToUtf8(binary).Replace(StringTable.GetText399(), StringTable.GetText2()).Split(new string[]
                                    {
                                        StringTable.GetText302(),
                                        StringTable.GetText381(),
                                        StringTable.GetText557()
                                    }, StringSplitOptions.RemoveEmptyEntries);

                                    // Fragments are visited in blob order, and each field keeps
                                    // the first non-empty value found. An earlier fragment
                                    // therefore beats a later one for the same field.
                                    foreach (string str in strArr)
                                    {
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            // The location has three tag pairs to try in turn. A
                                            // later pair is tried only if the earlier ones found
                                            // nothing in this fragment or any earlier one.
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                // The result of ExtractBetween2 replaces
                                                // clnd_location even when it is empty or null. That
                                                // is what leaves the field open, so the next tag
                                                // pair is tried in this fragment.
                                                clnd_location = ExtractBetween2(str, StringTable.GetText558(), StringTable.GetText559());

                                            }
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                // The second and third location pairs share their
                                                // end tag with the timezone search. One fragment can
                                                // therefore feed both location and timezone through
                                                // the same closing tag.
                                                clnd_location = ExtractBetween2(str, StringTable.GetText304(), StringTable.GetText560());
                                            }
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                // The third pair's start tag is also one of the
                                                // markers that the contact branch uses to filter
                                                // fragments and to choose its field-block branch.
                                                clnd_location = ExtractBetween2(str, StringTable.GetText349(), StringTable.GetText560());
                                            }                                            
                                            // Once created holds any text, even text that failed
                                            // to parse as a date, later fragments are not searched
                                            // for it again. The raw or trimmed text then becomes
                                            // the appointment start.
                                            if (string.IsNullOrEmpty(created))
                                            {
                                                // Created and modified share the same start tag and
                                                // differ only in the end tag.
                                                created = ExtractBetween2(str, StringTable.GetText561(), StringTable.GetText562());
                                                // The try covers both the trimming and the parse. If
                                                // Substring throws, created keeps the untrimmed
                                                // extracted text. If only ParseExact throws, created
                                                // keeps the trimmed text, because the trim was
                                                // already assigned back to it.
                                                try
                                                {
                                                    // Only values containing the marker are trimmed and
                                                    // parsed. Any other extracted text is kept as it
                                                    // stands and becomes the appointment start
                                                    // unchanged.
                                                    if (!string.IsNullOrEmpty(created) && created.Contains(StringTable.GetText563()))
                                                    {
                                                        // The timestamp text is taken to end 2 characters
                                                        // before the end of the value and to begin up to 8
                                                        // characters before the marker. When the marker sits
                                                        // within the first 8 characters, it begins at 0
                                                        // instead.
                                                        int pos = created.IndexOf(StringTable.GetText563());
                                                        // startindex stays 0 unless the marker lies beyond
                                                        // index 8. The window is therefore at most 8
                                                        // characters before the marker plus everything after
                                                        // it, less the last 2 characters.
                                                        int startindex = 0;
                                                        if (pos > 8)
                                                            startindex = pos - 8;
                                                        // Example: a 30-character value with the marker at
                                                        // index 12 gives startindex 4 and a length of 30 - 4
                                                        // - 2 = 24, so characters 4 to 27 are kept. With the
                                                        // marker at index 5, startindex is 0 and the length
                                                        // is 28.
                                                        created = created.Substring(startindex, created.Length - startindex - 2);
                                                        // The date is parsed as UTC with the installed UI
                                                        // culture. Any failure is swallowed and leaves the
                                                        // raw extracted text in created.
                                                        DateTime date = DateTime.ParseExact(created, StringTable.GetText564(), CultureInfo.InstalledUICulture,(DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal));
                                                        // ToString uses the current thread culture, so the
                                                        // stored start is formatted for the machine running
                                                        // the export. It is not stored in the format it was
                                                        // parsed from.
                                                        created = date.ToString();
                                                    }
                                                }
                                                catch { }
                                            }                                            

                                            // modified uses the same start tag as created, so a
                                            // single fragment can supply both. Only the end tag
                                            // decides which text each field receives.
                                            if (string.IsNullOrEmpty(modified))
                                            {
                                                // The raw extracted text is assigned before the
                                                // trimming. If the marker is missing, this text is
                                                // what the appointment end receives, unless a later
                                                // fallback replaces an empty result.
                                                modified = ExtractBetween2(str, StringTable.GetText561(), StringTable.GetText565());                                                
                                                try
                                                {
                                                    // The same trim window and parse as for created
                                                    // apply here. A failure is swallowed the same way
                                                    // and leaves whatever had been assigned so far.
                                                    if (!string.IsNullOrEmpty(modified) && modified.Contains(StringTable.GetText563()))
                                                    {
                                                        int pos = modified.IndexOf(StringTable.GetText563());
                                                        int startindex = 0;
                                                        if (pos > 8)
                                                            startindex = pos - 8;
                                                        // Example: a 26-character value with the marker at
                                                        // index 10 gives startindex 2 and keeps 26 - 2 - 2 =
                                                        // 22 characters, indices 2 to 23.
                                                        modified = modified.Substring(startindex, modified.Length - startindex - 2);
                                                        // Parsing and ToString happen in one assignment. A
                                                        // parse failure therefore leaves modified holding
                                                        // the trimmed text, not a formatted date.
                                                        modified = DateTime.ParseExact(modified, StringTable.GetText564(), CultureInfo.InstalledUICulture, (DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal)).ToString();
                                                    }
                                                }
                                                catch { }
                                            }
                                            // timezone uses the same end tag as two of the
                                            // location pairs. Only its start tag tells the two
                                            // searches apart.
                                            if (string.IsNullOrEmpty(timezone))
                                            {
                                                timezone = ExtractBetween2(str, StringTable.GetText306(), StringTable.GetText560());
                                            }
                                        }
                                    }

                                    // Fallback when no tagged dates were found: scan the blob for
                                    // 8-byte FILETIME values.
                                    if (string.IsNullOrEmpty(created) && string.IsNullOrEmpty(modified))
                                    {
                                        // The year window defaults to the current year, so minYr
                                        // and maxYr are equal. Because the test is strict, no date
                                        // passes unless header.message_date parses.
                                        int minYr = DateTime.Now.Year;
                                        // With both bounds equal, the strict test dtYr > minYr &&
                                        // dtYr < maxYr can never pass. The scan therefore keeps
                                        // nothing unless the next block widens the window.
                                        int maxYr = minYr;

                                        try
                                        {
                                            // DateTime.Parse uses the current culture. A null or
                                            // unparsable message_date throws, the catch swallows
                                            // the exception, and the window stays closed.
                                            int msgYr = DateTime.Parse(header.message_date).Year;
                                            // With a parsable message date, only its own year
                                            // passes. For example, a message from 2020 gives minYr
                                            // 2019 and maxYr 2021, so only 2020 falls strictly
                                            // between them.
                                            minYr = msgYr - 1;
                                            maxYr = msgYr + 1;
                                        }
                                        catch { }

                                        // Dates are stored as text from DateTime.ToString.
                                        // GetDateRange therefore works on culture-formatted
                                        // strings, not on DateTime values, and every candidate
                                        // must have come through this ToString.
                                        List<string> date_array = new List<string>();
                                        // result is a shrinking copy of the raw hex. A null or
                                        // empty binary skips the loop entirely and leaves
                                        // date_array empty.
                                        string result = binary;
                                        // Each pass drops one byte from the front. A blob of n hex
                                        // characters therefore takes about n / 2 passes, each with
                                        // one HexToBytes call and one conversion attempt.
                                        while (!string.IsNullOrEmpty(result))
                                        {
                                            try
                                            {
                                                // Reads 16 hex characters, which is 8 bytes, as a
                                                // little-endian Int64 FILETIME. Values that are out
                                                // of range throw and are skipped by the catch.
                                                if (result.Length >= 16)
                                                {
                                                    // HexToBytes turns the first 16 hex characters into
                                                    // bytes. The length check below discards any
                                                    // conversion that does not give exactly 8 bytes.
                                                    byte[] dtarr = HexToBytes(result.Substring(0, 16));
                                                    if (dtarr.Length == 8)
                                                    {
                                                        // BitConverter.ToInt64 reads in the machine's byte
                                                        // order, which is little-endian on common x86 and
                                                        // x64 hosts. FromFileTimeUtc throws for negative
                                                        // values and for values past the largest DateTime,
                                                        // and the catch moves on to the next offset.
                                                        DateTime t = DateTime.FromFileTimeUtc(BitConverter.ToInt64(dtarr, 0));
                                                        int dtYr = t.Year;
                                                        // Example: for a message from 2020 the window is
                                                        // 2019 to 2021 exclusive. A FILETIME that decodes
                                                        // into 2020 is kept, while one decoding into 1601 or
                                                        // 2021 is not.
                                                        if (dtYr > minYr && dtYr < maxYr)
                                                        {
                                                            // Several offsets can decode into the window, so the
                                                            // list may hold many candidates, including repeats.
                                                            // All of them are passed to GetDateRange, which
                                                            // chooses the range.
                                                            date_array.Add(t.ToString());
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }

                                            // Moves ahead by 2 hex characters, one byte, so
                                            // FILETIMEs are found at any byte offset. The scan
                                            // costs about one conversion per byte of the blob.
                                            if (!string.IsNullOrEmpty(result))
                                            {
                                                if (result.Length > 2)
                                                    result = result.Substring(2);
                                                else
                                                    result = StringTable.GetText2();
                                            }
                                        }
                                        // With two or more dates, GetDateRange picks start and
                                        // end. A single date sets only the start, and the end
                                        // falls back to the message date below.
                                        if (date_array.Count > 1)
                                        {
                                            // GetDateRange writes both out parameters. This
                                            // replaces created and modified, which were both empty
                                            // when the scan began.
                                            GetDateRange(date_array, out created,out modified);
                                        }
                                        else if (date_array.Count == 1)
                                        {
                                            // With exactly one candidate, the end stays empty here
                                            // and is then filled from header.message_date below.
                                            created = date_array[0];
                                        }
                                    }

                                    // When everything else failed, both ends fall back to
                                    // header.message_date, which may itself be empty or null.
                                    if (string.IsNullOrEmpty(created))
                                    {
                                        // Only an empty or null start falls back to the header
                                        // date. A start kept as unparsed tag text is used as it
                                        // stands.
                                        created = header.message_date;
                                    }
                                    if (string.IsNullOrEmpty(modified))
                                    {
                                        // When neither the tags nor the FILETIME scan gave
                                        // anything, start and end both end up holding
                                        // header.message_date.
                                        modified = header.message_date;
                                    }

                                    appointmentSubject = header.message_subject;                                    
                                    // A new clsAppointment is built for each calendar message and
                                    // filled only from the locals above. Nothing more is read from
                                    // the row at this point.
                                    clsAppointment appointment_info = new clsAppointment();

                                    appointment_info.appointment_timezone = timezone;                                    
                                    appointment_info.appointment_location = clnd_location;
                                    appointment_info.appointment_start = created;
                                    appointment_info.appointment_end = modified;                                    
                                    appointment_info.appointment_subject = appointmentSubject;
                                    // calendar is set only in this branch. For other message types
                                    // it stays as the info object was constructed.
                                    message_info.calendar = appointment_info;
                                }

                                // This is a separate if, not an else of the calendar branch. A
                                // calendar type has already been rewritten above, so the two
                                // branches cannot both run for one message.
                                if (header.message_type.ToLower() == StringTable.GetText199())
                                {
                                    // A new task object is made per call. The IsNullOrEmpty checks
                                    // below treat both null and empty fields as not yet found.
                                    // Reaching this test requires message_type to be non-null,
                                    // because it is lower-cased directly.
                                    clsTask task_info = new clsTask();
                                    // The task branch reads the same binary column again into its
                                    // own local. It decodes it with the same marker removal and
                                    // the same three separators as the calendar branch.
                                    string binary = ReadRowValue(StringTable.GetText555(), row);
                                    string[] strArr = HexToUtf8(binary).Replace(StringTable.GetText399(), StringTable.GetText2()).Split(new string[]
                                    {
                                        StringTable.GetText302(),
                                        StringTable.GetText381(),
                                        StringTable.GetText557()
                                    }, StringSplitOptions.RemoveEmptyEntries);

                                    // Each task field is filled from the first fragment that
                                    // yields a value for it, as in the calendar loop.
                                    foreach (string str in strArr)
                                    {
                                        if (!string.IsNullOrEmpty(str))
                                        {
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                clnd_location = ExtractBetween2(str, StringTable.GetText558(), StringTable.GetText559());

                                            }
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                clnd_location = ExtractBetween2(str, StringTable.GetText304(), StringTable.GetText560());
                                            }
                                            if (string.IsNullOrEmpty(clnd_location))
                                            {
                                                clnd_location = ExtractBetween2(str, StringTable.GetText349(), StringTable.GetText560());
                                            }

                                            // Task start and due reuse the calendar tags but keep
                                            // the raw extracted text. Unlike calendar dates, they
                                            // are not reparsed here.
                                            if (string.IsNullOrEmpty(task_info.task_start))
                                            {
                                                // The task start keeps the raw tag text, including
                                                // the characters that the calendar branch would trim
                                                // before parsing.
                                                task_info.task_start = ExtractBetween2(str, StringTable.GetText561(), StringTable.GetText562());
                                            }

                                            if (string.IsNullOrEmpty(task_info.task_due))
                                            {                                                
                                                // The due date uses the end tag that the calendar
                                                // branch uses for modified, so a fragment that gives
                                                // a calendar end gives a task due date.
                                                task_info.task_due = ExtractBetween2(str, StringTable.GetText561(), StringTable.GetText565());
                                            }
                                            if (string.IsNullOrEmpty(task_info.task_timezone))
                                            {
                                                // task_timezone uses the same tag pair as the
                                                // calendar timezone search.
                                                task_info.task_timezone = ExtractBetween2(str, StringTable.GetText306(), StringTable.GetText560());
                                            }                                            
                                        }
                                    }

                                    // The FILETIME fallback runs only when neither start nor due
                                    // was found. If only one was found, that one is kept and the
                                    // other stays empty.
                                    if(string.IsNullOrEmpty(task_info.task_start) && string.IsNullOrEmpty(task_info.task_due))
                                    {
                                        // Unlike the calendar branch, maxYr stays at the current
                                        // year plus 1 and is not based on the message year. minYr
                                        // becomes the message year minus 1. The window is
                                        // therefore from message year to current year when the
                                        // message date parses, and empty when it does not.
                                        int minYr = DateTime.Now.Year;
                                        int maxYr = minYr;
                                        try
                                        {
                                            // If the parse throws, neither bound is changed. Both
                                            // stay at the current year, and the window admits
                                            // nothing.
                                            minYr = DateTime.Parse(header.message_date).Year;
                                            minYr -= 1;
                                            // Example: a message from 2020 scanned in 2023 gives
                                            // minYr 2019 and maxYr 2024, so any FILETIME decoding
                                            // into 2020 through 2023 is kept.
                                            maxYr = maxYr + 1;
                                        }
                                        catch { }

                                        // The task candidates are collected the same way as the
                                        // calendar ones: text from DateTime.ToString, in scan
                                        // order.
                                        List<string> date_array = new List<string>();
                                        // Only the second half of the hex string is scanned for
                                        // task dates, from a whole byte (an even character index).
                                        int strMiddle = binary.Length / 4 * 2;
                                        string result = binary.Substring(strMiddle);
                                        // This is the same one-byte-step FILETIME scan as the
                                        // calendar fallback. It is applied to the second half of
                                        // the blob only.
                                        while (!string.IsNullOrEmpty(result))
                                        {
                                            try
                                            {
                                                if (result.Length >= 16)
                                                {
                                                    // As in the calendar scan, only a full 16-character
                                                    // window is converted. A shorter tail just shifts
                                                    // until the loop ends.
                                                    byte[] dtarr = HexToBytes(result.Substring(0, 16));
                                                    if (dtarr.Length == 8)
                                                    {
                                                        // Out-of-range FILETIME values throw here and are
                                                        // skipped by the catch, the same as in the calendar
                                                        // scan.
                                                        DateTime t = DateTime.FromFileTimeUtc(BitConverter.ToInt64(dtarr, 0));
                                                        int dtYr = t.Year;
                                                        if (dtYr > minYr && dtYr < maxYr)
                                                        {
                                                            // Only years inside the task window described above
                                                            // are kept.
                                                            date_array.Add(t.ToString());
                                                        }
                                                    }
                                                }
                                            }
                                            catch { }

                                            if (!string.IsNullOrEmpty(result))
                                            {
                                                if (result.Length > 2)
                                                    result = result.Substring(2);
                                                else
                                                    result = StringTable.GetText2();
                                            }
                                        }
                                        // A single FILETIME is ignored for tasks, and both fields
                                        // stay empty. GetDateRange writes through the created and
                                        // modified locals, which are then copied into the task.
                                        if (date_array.Count > 1)
                                        {
                                            // Dates are set only when there are two or more
                                            // candidates. GetDateRange picks them, and the task
                                            // copies the results.
                                            GetDateRange(date_array, out created, out modified);
                                            task_info.task_start = created;
                                            task_info.task_due = modified;
                                        }
                                    }
                                    // Subject and owner are copied from the header for every task,
                                    // whatever the parsing found.
                                    task_info.task_subject = header.message_subject;
                                    task_info.task_owner = header.message_from;
                                    // task is set only in this branch.
                                    message_info.task = task_info;
                                }
                                else if (header.message_type.ToLower() == StringTable.GetText387())
                                {
                                    // The contact test is the else of the task test, so it is
                                    // checked only when the message is not a task. One clsContact
                                    // is built per call, and every fragment writes into it.
                                    clsContact contact_info = new clsContact();
                                    // Contact parsing works on the binary blob. Three hex
                                    // sequences are first rewritten to one common value, before
                                    // decoding, so that they all split or match alike.
                                    string contactBinary = ReadRowValue(StringTable.GetText555(), row);
                                    // The three replacements run in sequence on the hex text,
                                    // before decoding. Each one works on the output of the one
                                    // before it.
                                    contactBinary = contactBinary.Replace(StringTable.GetText566(), StringTable.GetText567()).Replace(StringTable.GetText568(), StringTable.GetText567()).Replace(StringTable.GetText569(), StringTable.GetText567());
                                    // dbl_count is one offset shared by every ExtractBetweenFrom
                                    // call across all fragments. Each call overwrites it,
                                    // including calls that start from 0. A call that starts from
                                    // dbl_count therefore continues after whichever extraction ran
                                    // last.
                                    int dbl_count = 0;
                                    // The contact blob is split on only two separators, not on the
                                    // three used for calendar and task data.
                                    string[] strArr = HexToUtf8(contactBinary).Replace(StringTable.GetText399(), StringTable.GetText2()).Split(new string[]
                                    {
                                        StringTable.GetText570(),
                                        StringTable.GetText557()
                                    }, StringSplitOptions.RemoveEmptyEntries);
                                    // Only fragments that contain one of these markers are kept.
                                    // The order of strContArr follows their order in the blob.
                                    List<string> strContArr = new List<string>();


                                    // Fragments without any of the seven markers are dropped
                                    // before parsing, so none of the branches below ever sees
                                    // them.
                                    for (int i = 0; i < strArr.Length; i++)
                                    {
                                        if (!string.IsNullOrEmpty(strArr[i]))
                                        {
                                            // A fragment is kept if it contains any one of the
                                            // seven markers. It is added once even when several
                                            // match, and the same markers are tested again below
                                            // to choose a branch.
                                            if (strArr[i].Contains(StringTable.GetText350()) || strArr[i].Contains(StringTable.GetText341()) || strArr[i].Contains(StringTable.GetText349()) || strArr[i].Contains(StringTable.GetText373()) || strArr[i].Contains(StringTable.GetText318()) || strArr[i].Contains(StringTable.GetText571()) || strArr[i].Contains(StringTable.GetText572()))
                                            {
                                                strContArr.Add(strArr[i]);
                                            }
                                        }
                                    }

                                    // Each kept fragment passes through exactly one branch of the
                                    // chain below. It then also goes through the email section
                                    // when it has that section's two markers.
                                    for (int i = 0; i < strContArr.Count; i++)
                                    {
                                        string str = strContArr[i];
                                        if (!string.IsNullOrEmpty(str))                                        
                                        {

                                            // The branches below are exclusive per fragment, in
                                            // order: name/email list, field block, name with
                                            // marker, email marker, and the rest. Moving a branch
                                            // changes which fragments reach it.
                                            if (str.Contains(StringTable.GetText326()) && str.Contains(StringTable.GetText572()))
                                            {
                                                // The fragment is split on a marker that is also one
                                                // of the filter markers above. Piece 0 is treated as
                                                // display text, and the later pieces as name
                                                // candidates.
                                                string[] strEmail = str.Split(new string[]
                                                {
                                                StringTable.GetText350()
                                                }, StringSplitOptions.RemoveEmptyEntries);

                                                for (int j = 0; j < strEmail.Count(); j++)
                                                {
                                                    string email = strEmail[j];
                                                    // The first piece names the contact. It becomes both
                                                    // display_as and email1, but only when it contains
                                                    // the matching marker.
                                                    if (j == 0)
                                                    {
                                                        // display_as is set from piece 0 even when the
                                                        // marker below is missing. The assignment after all
                                                        // fragments replaces it with fullName anyway.
                                                        contact_info.display_as = email;
                                                        // Only a piece whose lower-cased text contains this
                                                        // marker is rewritten and copied into email1.
                                                        if (contact_info.display_as.ToLower().Contains(StringTable.GetText400()))
                                                        {
                                                            // Both markers are replaced with the same opening
                                                            // marker. Trim runs after each replacement, so
                                                            // surrounding white space is removed at both steps.
                                                            contact_info.display_as = contact_info.display_as.Replace(StringTable.GetText397(), StringTable.GetText292()).Trim();                        
                                                            contact_info.display_as = contact_info.display_as.Replace(StringTable.GetText400(), StringTable.GetText292()).Trim();

                                                            // The closing marker is appended only when the
                                                            // opening marker is present and the closing one is
                                                            // missing.
                                                            if (contact_info.display_as.Contains(StringTable.GetText292()) && !(contact_info.display_as.Contains(StringTable.GetText294())))
                                                            {
                                                                // Example: text with the opening marker and no
                                                                // closing one gets the closing marker appended once.
                                                                // Text that already has both is left as it is.
                                                                contact_info.display_as += StringTable.GetText294();
                                                            }
                                                            // email1 is set here from the display text. Later
                                                            // code fills email1 only while it is empty, so this
                                                            // value takes precedence. Later email fragments then
                                                            // go to email2 and email3 instead.
                                                            contact_info.email1 = contact_info.display_as;                                                            
                                                        }                                                        
                                                    }
                                                    else if (email.Contains(StringTable.GetText326()))
                                                    {                                                        
                                                        // Later pieces carry the full name. It is kept in
                                                        // fullName, which ends up in fullname and
                                                        // display_as, and a later piece overwrites an
                                                        // earlier one.
                                                        fullName = ExtractBetween2(email, StringTable.GetText573(), StringTable.GetText2());
                                                        // A later piece that yields a name replaces an
                                                        // earlier one. The last such piece wins, unless the
                                                        // final else branch reassigns fullName in a later
                                                        // fragment.
                                                        if (string.IsNullOrEmpty(fullName))
                                                        {
                                                            fullName = ExtractBetween2(email, StringTable.GetText326(), StringTable.GetText2());
                                                        }
                                                        if (!string.IsNullOrEmpty(fullName))
                                                        {
                                                            // Both marker removals run before the trailing 'Q'
                                                            // trim, so a 'Q' that was followed by a removed
                                                            // marker is trimmed as well.
                                                            fullName = fullName.Replace(StringTable.GetText574(), StringTable.GetText2());
                                                            fullName = fullName.Replace(StringTable.GetText575(), StringTable.GetText2());
                                                            // Trailing 'Q' characters are trimmed from the name
                                                            // as they stand in the text.
                                                            fullName = fullName.TrimEnd('Q');
                                                        }
                                                    }
                                                }
                                            }
                                            else if (str.Contains(StringTable.GetText571()) || str.Contains(StringTable.GetText318()) || str.Contains(StringTable.GetText351()) || str.Contains(StringTable.GetText349()))
                                            {
                                                // These replacements normalise the separator bytes
                                                // so that the fixed delimiter pairs below match.
                                                // Each field is the text between two known byte
                                                // sequences.
                                                string strEmailArr = str;
                                                // The six replacements run in order, each on the
                                                // result of the one before. The result is used for
                                                // every field in this branch, so changing their
                                                // order can change which delimiter bytes exist when
                                                // a field is extracted.
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText576(), StringTable.GetText577());
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText300(), StringTable.GetText578());
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText579(), StringTable.GetText580());
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText581(), StringTable.GetText582());
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText583(), StringTable.GetText584());
                                                // The last replacement rewrites one of the markers
                                                // that sent the fragment into this branch. The
                                                // extractions below never see that marker in its
                                                // original form.
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText351(), StringTable.GetText585());

                                                // The field extractions below form a chain. The end
                                                // delimiter of one field is often the start
                                                // delimiter of the next, as with first name and home
                                                // phone, initials and last name, and country, postal
                                                // code and state.
                                                if (string.IsNullOrEmpty(contact_info.first_name))
                                                {
                                                    // Delimiters are stored as hex in StringTable and
                                                    // turned into strings through bytes. A delimiter
                                                    // therefore matches only where the fragment holds
                                                    // those same characters after Encoding.Default
                                                    // decoding.
                                                    byte[] FN_combination = HexStringToBytes(StringTable.GetText586());
                                                    byte[] FN_combination_next = HexStringToBytes(StringTable.GetText587());
                                                    // dbl_count receives the offset reached by each
                                                    // extraction. Fields called with dbl_count as their
                                                    // start offset continue after the previous match.
                                                    // Fields called with 0 search from the beginning
                                                    // again.
                                                    contact_info.first_name = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(FN_combination), System.Text.Encoding.Default.GetString(FN_combination_next), 0, out dbl_count);
                                                }

                                                // This fallback runs only if the first pattern, or
                                                // an earlier fragment, left first_name empty.
                                                if (string.IsNullOrEmpty(contact_info.first_name))
                                                {
                                                    byte[] FN_combination = HexStringToBytes(StringTable.GetText588());
                                                    // The fallback first-name search starts at the home
                                                    // phone's closing delimiter and ends at the GetText2
                                                    // value. The match is then cut down with
                                                    // ExtractFirstSegment.
                                                    contact_info.first_name = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(FN_combination), StringTable.GetText2(), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.first_name))
                                                    {
                                                        // ExtractFirstSegment cuts a match down to its first
                                                        // piece, so a wide delimiter pair does not pull in
                                                        // the next field.
                                                        contact_info.first_name = ExtractFirstSegment(contact_info.first_name);
                                                    }
                                                }

                                                // Home phone starts where the first first-name
                                                // pattern ends and ends where the first-name
                                                // fallback starts, so the three searches cover
                                                // neighbouring stretches of the fragment.
                                                if (string.IsNullOrEmpty(contact_info.home_phone))
                                                {
                                                    // The home phone start delimiter is the first name's
                                                    // end delimiter, so these two fields are read from
                                                    // adjacent positions.
                                                    byte[] Home_Phn_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] Home_Phn_combination_next = HexStringToBytes(StringTable.GetText588());
                                                    contact_info.home_phone = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(Home_Phn_combination), System.Text.Encoding.Default.GetString(Home_Phn_combination_next), 0, out dbl_count);

                                                    if (!string.IsNullOrEmpty(contact_info.home_phone))
                                                    {
                                                        contact_info.home_phone = ExtractFirstSegment(contact_info.home_phone);
                                                    }
                                                }

                                                // The second home phone attempt keeps the same start
                                                // delimiter. It ends at the delimiter that the
                                                // initials search starts from.
                                                if (string.IsNullOrEmpty(contact_info.home_phone))
                                                {
                                                    byte[] Home_Phn_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] Home_Phn_combination_next = HexStringToBytes(StringTable.GetText589());
                                                    contact_info.home_phone = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(Home_Phn_combination), System.Text.Encoding.Default.GetString(Home_Phn_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_phone))
                                                    {
                                                        contact_info.home_phone = ExtractFirstSegment(contact_info.home_phone);
                                                    }
                                                }

                                                // Initials sit between the end of the second home
                                                // phone pattern and the start of the last name.
                                                if (string.IsNullOrEmpty(contact_info.initials))
                                                {
                                                    byte[] initials_combination = HexStringToBytes(StringTable.GetText589());
                                                    byte[] initials_combination_next = HexStringToBytes(StringTable.GetText590());
                                                    contact_info.initials = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(initials_combination), System.Text.Encoding.Default.GetString(initials_combination_next), 0, out dbl_count);

                                                    if (!string.IsNullOrEmpty(contact_info.initials))
                                                    {
                                                        contact_info.initials = ExtractFirstSegment(contact_info.initials);
                                                    }
                                                }

                                                // The fallback for initials uses the same delimiter
                                                // on both sides, so it takes the text between two
                                                // occurrences of that delimiter.
                                                if (string.IsNullOrEmpty(contact_info.initials))
                                                {
                                                    byte[] initials_combination = HexStringToBytes(StringTable.GetText588());
                                                    byte[] initials_combination_next = HexStringToBytes(StringTable.GetText588());
                                                    contact_info.initials = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(initials_combination), System.Text.Encoding.Default.GetString(initials_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.initials))
                                                    {
                                                        contact_info.initials = ExtractFirstSegment(contact_info.initials);
                                                    }
                                                }

                                                // Last name starts where the first initials pattern
                                                // ends, so both fields are read from neighbouring
                                                // positions.
                                                if (string.IsNullOrEmpty(contact_info.last_name))
                                                {
                                                    byte[] LN_combination = HexStringToBytes(StringTable.GetText590());
                                                    byte[] LN_combination_next = HexStringToBytes(StringTable.GetText591());
                                                    contact_info.last_name = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(LN_combination), System.Text.Encoding.Default.GetString(LN_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.last_name))
                                                    {
                                                        contact_info.last_name = ExtractFirstSegment(contact_info.last_name);
                                                    }
                                                }

                                                // homephone2 starts from the offset left by the last
                                                // extraction that ran. If some earlier fields were
                                                // already filled by a previous fragment, their calls
                                                // are skipped, and the offset comes from an earlier
                                                // call, possibly one made on another fragment.
                                                if (string.IsNullOrEmpty(contact_info.homephone2))
                                                {
                                                    byte[] htp2_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] htp2_combination_next = HexStringToBytes(StringTable.GetText591());
                                                    // homephone2 and otherfaxno repeat delimiter pairs
                                                    // used earlier but start from dbl_count, so they
                                                    // pick up the next occurrence instead of the first.
                                                    contact_info.homephone2 = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(htp2_combination), System.Text.Encoding.Default.GetString(htp2_combination_next), dbl_count, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.homephone2))
                                                    {
                                                        contact_info.homephone2 = ExtractFirstSegment(contact_info.homephone2);
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(contact_info.otherfaxno))
                                                {
                                                    byte[] ofax_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] ofax_combination_next = HexStringToBytes(StringTable.GetText588());
                                                    // otherfaxno uses the home phone delimiter pair but
                                                    // starts after homephone2's match, so it picks up a
                                                    // later occurrence of the same pair.
                                                    contact_info.otherfaxno = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(ofax_combination), System.Text.Encoding.Default.GetString(ofax_combination_next), dbl_count, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.otherfaxno))
                                                    {
                                                        contact_info.otherfaxno = ExtractFirstSegment(contact_info.otherfaxno);
                                                    }
                                                }

                                                // City continues from dbl_count, which at this point
                                                // was last written by the otherfaxno call when that
                                                // call ran, or by an earlier call when it did not.
                                                if (string.IsNullOrEmpty(contact_info.home_address_city))
                                                {
                                                    byte[] validMail_combination = HexStringToBytes(StringTable.GetText590());
                                                    byte[] validMail_combination_next = HexStringToBytes(StringTable.GetText592());
                                                    contact_info.home_address_city = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(validMail_combination), System.Text.Encoding.Default.GetString(validMail_combination_next), dbl_count, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_city))
                                                    {
                                                        contact_info.home_address_city = ExtractFirstSegment(contact_info.home_address_city);
                                                    }
                                                }                                                

                                                // Country starts again from 0 and resets dbl_count
                                                // to wherever this search ends. The postal code and
                                                // state searches that follow also start from 0.
                                                if (string.IsNullOrEmpty(contact_info.home_address_country))
                                                {
                                                    byte[] HomeAddrCountry_combination = HexStringToBytes(StringTable.GetText592());
                                                    byte[] HomeAddrCountry_combination_next = HexStringToBytes(StringTable.GetText593());
                                                    contact_info.home_address_country = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(HomeAddrCountry_combination), System.Text.Encoding.Default.GetString(HomeAddrCountry_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_country))
                                                    {
                                                        contact_info.home_address_country = ExtractFirstSegment(contact_info.home_address_country);
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(contact_info.home_address_postal_code))
                                                {
                                                    byte[] HomeAddrPstlCode_combination = HexStringToBytes(StringTable.GetText593());
                                                    byte[] HomeAddrPstlCode_combination_next = HexStringToBytes(StringTable.GetText594());
                                                    contact_info.home_address_postal_code = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(HomeAddrPstlCode_combination), System.Text.Encoding.Default.GetString(HomeAddrPstlCode_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_postal_code))
                                                    {
                                                        contact_info.home_address_postal_code = ExtractFirstSegment(contact_info.home_address_postal_code);
                                                    }
                                                }

                                                // The second postal code attempt differs from the
                                                // first only in its end delimiter.
                                                if (string.IsNullOrEmpty(contact_info.home_address_postal_code))
                                                {
                                                    byte[] HomeAddrPstlCode_combination = HexStringToBytes(StringTable.GetText593());
                                                    byte[] HomeAddrPstlCode_combination_next = HexStringToBytes(StringTable.GetText595());
                                                    contact_info.home_address_postal_code = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(HomeAddrPstlCode_combination), System.Text.Encoding.Default.GetString(HomeAddrPstlCode_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_postal_code))
                                                    {
                                                        contact_info.home_address_postal_code = ExtractFirstSegment(contact_info.home_address_postal_code);
                                                    }
                                                }
                                                
                                                // State starts at the postal code's end delimiter
                                                // and searches from 0, so it does not depend on
                                                // whether the postal code was found.
                                                if (string.IsNullOrEmpty(contact_info.home_address_state))
                                                {
                                                    byte[] state_combination = HexStringToBytes(StringTable.GetText594());
                                                    byte[] state_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.home_address_state = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(state_combination), System.Text.Encoding.Default.GetString(state_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_state))
                                                    {
                                                        contact_info.home_address_state = ExtractFirstSegment(contact_info.home_address_state);
                                                    }
                                                }

                                                // The first street attempt continues from dbl_count,
                                                // which was last written by the state or postal code
                                                // search when those ran.
                                                if (string.IsNullOrEmpty(contact_info.home_address_street))
                                                {
                                                    byte[] street_combination = HexStringToBytes(StringTable.GetText588());
                                                    byte[] street_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.home_address_street = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(street_combination), System.Text.Encoding.Default.GetString(street_combination_next), dbl_count, out dbl_count);
                                                    // The street delimiters overlap the phone
                                                    // delimiters. A street equal to either phone is
                                                    // treated as a mismatch and cleared before the next
                                                    // pattern is tried.
                                                    if (contact_info.home_address_street == contact_info.home_phone)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (contact_info.home_address_street == contact_info.homephone2)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    // ExtractFirstSegment runs only on a street that is
                                                    // still non-empty after both phone comparisons.
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_street))
                                                    {
                                                        contact_info.home_address_street = ExtractFirstSegment(contact_info.home_address_street);
                                                    }
                                                }

                                                // The second and third street attempts change first
                                                // the start delimiter and then the end delimiter.
                                                // Each continues from the offset left by the
                                                // previous attempt, not from 0.
                                                if (string.IsNullOrEmpty(contact_info.home_address_street))
                                                {
                                                    byte[] street_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] street_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.home_address_street = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(street_combination), System.Text.Encoding.Default.GetString(street_combination_next), dbl_count, out dbl_count);
                                                    if (contact_info.home_address_street == contact_info.home_phone)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (contact_info.home_address_street == contact_info.homephone2)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_street))
                                                    {
                                                        contact_info.home_address_street = ExtractFirstSegment(contact_info.home_address_street);
                                                    }
                                                }

                                                // If all three street attempts fail, the field stays
                                                // empty for this fragment, and a later fragment or
                                                // the final else branch can still fill it.
                                                if (string.IsNullOrEmpty(contact_info.home_address_street))
                                                {
                                                    byte[] street_combination = HexStringToBytes(StringTable.GetText587());
                                                    byte[] street_combination_next = HexStringToBytes(StringTable.GetText597());
                                                    contact_info.home_address_street = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(street_combination), System.Text.Encoding.Default.GetString(street_combination_next), dbl_count, out dbl_count);
                                                    if (contact_info.home_address_street == contact_info.home_phone)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (contact_info.home_address_street == contact_info.homephone2)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (!string.IsNullOrEmpty(contact_info.home_address_street))
                                                    {
                                                        contact_info.home_address_street = ExtractFirstSegment(contact_info.home_address_street);
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(contact_info.title_nick_name))
                                                {
                                                    // This replacement changes strEmailArr for every
                                                    // extraction that follows in this fragment, job
                                                    // title, homepage, mobile, fax and email1, not only
                                                    // the nick name.
                                                    strEmailArr = strEmailArr.Replace(StringTable.GetText349(), StringTable.GetText598());
                                                    // The nick name uses the same delimiter pair as the
                                                    // first street attempt but searches from 0 in the
                                                    // modified text.
                                                    byte[] title_combination = HexStringToBytes(StringTable.GetText588());
                                                    byte[] title_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    // Only the nick name delimiters are decoded as
                                                    // UTF-8. Every other field uses Encoding.Default,
                                                    // the ANSI code page of the machine, so results can
                                                    // differ between systems.
                                                    contact_info.title_nick_name = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.UTF8.GetString(title_combination), System.Text.Encoding.UTF8.GetString(title_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.title_nick_name))
                                                    {
                                                        contact_info.title_nick_name = ExtractFirstSegment(contact_info.title_nick_name);
                                                    }
                                                }

                                                // Job title is tried with two delimiter pairs. The
                                                // homepage searches that run between them all start
                                                // from 0, so they do not change what the second job
                                                // title attempt finds.
                                                if (string.IsNullOrEmpty(contact_info.job_title))
                                                {
                                                    byte[] jobtitle_combination = HexStringToBytes(StringTable.GetText599());
                                                    byte[] jobtitle_combination_next = HexStringToBytes(StringTable.GetText600());
                                                    contact_info.job_title = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(jobtitle_combination), System.Text.Encoding.Default.GetString(jobtitle_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.job_title))
                                                    {
                                                        contact_info.job_title = ExtractFirstSegment(contact_info.job_title);
                                                    }
                                                }

                                                // Business homepage has two patterns. The second one
                                                // ends at the delimiter that many fields in this
                                                // branch share as their end.
                                                if (string.IsNullOrEmpty(contact_info.business_homepage))
                                                {
                                                    byte[] businesshp_combination = HexStringToBytes(StringTable.GetText601());
                                                    byte[] businesshp_combination_next = HexStringToBytes(StringTable.GetText602());
                                                    contact_info.business_homepage = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(businesshp_combination), System.Text.Encoding.Default.GetString(businesshp_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.business_homepage))
                                                    {
                                                        contact_info.business_homepage = ExtractFirstSegment(contact_info.business_homepage);
                                                    }
                                                }

                                                // The second homepage attempt runs only when the
                                                // first found nothing. It searches from 0 in the
                                                // same modified text.
                                                if (string.IsNullOrEmpty(contact_info.business_homepage))
                                                {
                                                    byte[] business_hp_combination = HexStringToBytes(StringTable.GetText603());
                                                    byte[] business_hp_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.business_homepage = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(business_hp_combination), System.Text.Encoding.Default.GetString(business_hp_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.business_homepage))
                                                    {
                                                        contact_info.business_homepage = ExtractFirstSegment(contact_info.business_homepage);
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(contact_info.job_title))
                                                {
                                                    byte[] job_title_combination = HexStringToBytes(StringTable.GetText604());
                                                    byte[] job_title_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.job_title = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(job_title_combination), System.Text.Encoding.Default.GetString(job_title_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.job_title))
                                                    {
                                                        contact_info.job_title = ExtractFirstSegment(contact_info.job_title);
                                                    }
                                                }

                                                // Mobile and fax both search from 0, so their
                                                // results do not depend on which earlier fields
                                                // matched.
                                                if (string.IsNullOrEmpty(contact_info.mobile_no))
                                                {
                                                    byte[] MobilePhn_combination = HexStringToBytes(StringTable.GetText605());
                                                    byte[] MobilePhn_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.mobile_no = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(MobilePhn_combination), System.Text.Encoding.Default.GetString(MobilePhn_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.mobile_no))
                                                    {
                                                        contact_info.mobile_no = ExtractFirstSegment(contact_info.mobile_no);
                                                    }
                                                }


                                                // Business fax ends at the same shared delimiter as
                                                // mobile, state and the street patterns.
                                                if (string.IsNullOrEmpty(contact_info.business_fax_number))
                                                {
                                                    byte[] businessFax_combination = HexStringToBytes(StringTable.GetText606());
                                                    byte[] businessFax_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.business_fax_number = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(businessFax_combination), System.Text.Encoding.Default.GetString(businessFax_combination_next), 0, out dbl_count);
                                                    if (!string.IsNullOrEmpty(contact_info.business_fax_number))
                                                    {
                                                        contact_info.business_fax_number = ExtractFirstSegment(contact_info.business_fax_number);
                                                    }
                                                }

                                                // In this branch email1 is not checked with
                                                // MatchesPattern, unlike in the email section that
                                                // follows, so any text found between these pairs is
                                                // kept.
                                                if (string.IsNullOrEmpty(contact_info.email1))
                                                {
                                                    byte[] email1_combination = HexStringToBytes(StringTable.GetText607());
                                                    byte[] email1_combination_next = HexStringToBytes(StringTable.GetText608());
                                                    contact_info.email1 = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText609());
                                                        contact_info.email1 = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                }
                                            }
                                            else if (str.Contains(StringTable.GetText350()) && str.Contains(StringTable.GetText572()))
                                            {
                                                // This branch handles fragments that have the list
                                                // and filter markers but lack the name marker that
                                                // the first branch needs, and that contain none of
                                                // the field-block markers.
                                                string strEmailArr = str;
                                                // Only one replacement is applied here, and its
                                                // result is used only for the first name search.
                                                strEmailArr = strEmailArr.Replace(StringTable.GetText611(), StringTable.GetText612());

                                                byte[] FN_combination;

                                                // first_name is filled here only when an earlier
                                                // fragment left it empty.
                                                if (string.IsNullOrEmpty(contact_info.first_name))
                                                {
                                                    FN_combination = HexStringToBytes(StringTable.GetText613());
                                                    contact_info.first_name = ExtractBetweenFrom(strEmailArr, System.Text.Encoding.Default.GetString(FN_combination), StringTable.GetText2(), 0, out dbl_count);
                                                    // ExtractBetweenFrom with an empty end delimiter is
                                                    // relied on to return non-null, because TrimEnd is
                                                    // called on the result directly.
                                                    contact_info.first_name = contact_info.first_name.TrimEnd('Q');
                                                }
                                            }
                                            else if (str.Contains(StringTable.GetText614()) || str.Contains(StringTable.GetText397()))
                                            {
                                                // Fragments with either of these markers that the
                                                // branches above did not take land here. Unlike the
                                                // field block, this branch searches str itself,
                                                // without any replacements.
                                                byte[] FN_combination;

                                                if (string.IsNullOrEmpty(contact_info.first_name))
                                                {
                                                    FN_combination = HexStringToBytes(StringTable.GetText615());
                                                    contact_info.first_name = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(FN_combination), StringTable.GetText2(), 0, out dbl_count);
                                                    contact_info.first_name = contact_info.first_name.TrimEnd('Q');
                                                }

                                                // The email1 pairs are tried in order until one
                                                // yields text, with no MatchesPattern check. These
                                                // five pairs are also the first five that the email
                                                // section tries.
                                                if (string.IsNullOrEmpty(contact_info.email1))
                                                {
                                                    byte[] email1_combination = HexStringToBytes(StringTable.GetText607());
                                                    byte[] email1_combination_next = HexStringToBytes(StringTable.GetText608());
                                                    contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText609());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText596());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Fragments reach this branch only when none of the
                                                // earlier tests matched. This includes fragments
                                                // kept by the filter for markers that no earlier
                                                // branch tests.
                                                if (str.Contains(StringTable.GetText570()))
                                                {
                                                    string[] strEmail2 = str.Split(new string[]
                                                    {
                                                    StringTable.GetText570()
                                                    }, StringSplitOptions.RemoveEmptyEntries);

                                                    // Piece 0 is skipped. Only the result of the first
                                                    // call is kept, and the next two calls have their
                                                    // results discarded.
                                                    for (int j = 1; j < strEmail2.Count(); j++)
                                                    {
                                                        string email = strEmail2[j];
                                                        // fullName is reassigned for every piece after the
                                                        // first, so the last piece decides it. It can be set
                                                        // to an empty result here even after the name list
                                                        // branch had filled it.
                                                        fullName = ExtractBetween2(email, StringTable.GetText326(), StringTable.GetText2());
                                                        ExtractBetween2(email, StringTable.GetText350(), StringTable.GetText372());
                                                        ExtractBetween2(email, StringTable.GetText372(), StringTable.GetText581());
                                                    }
                                                }

                                                // Initials here use the same start delimiter as the
                                                // initials fallback in the field block, but with a
                                                // different end delimiter.
                                                if (string.IsNullOrEmpty(contact_info.initials))
                                                {
                                                    byte[] initials_combination = HexStringToBytes(StringTable.GetText588());
                                                    byte[] initials_combination_next = HexStringToBytes(StringTable.GetText604());
                                                    // The replacement is applied to a copy, so str
                                                    // itself stays unchanged for the fields that follow.
                                                    string initials_source = str.Replace(StringTable.GetText581(), StringTable.GetText582());
                                                    // Unlike the other calls in this branch, the
                                                    // initials search runs on a copy with one
                                                    // replacement applied. The rest of the branch
                                                    // searches the unmodified str.
                                                    contact_info.initials = ExtractBetweenFrom(initials_source, System.Text.Encoding.Default.GetString(initials_combination), System.Text.Encoding.Default.GetString(initials_combination_next), 0, out dbl_count);
                                                }
                                                if (string.IsNullOrEmpty(contact_info.company_name))
                                                {
                                                    byte[] company_combination = HexStringToBytes(StringTable.GetText615());
                                                    byte[] company_combination_next = HexStringToBytes(StringTable.GetText589());
                                                    // Company name starts at the delimiter that the
                                                    // fourth branch uses for first name. It ends where
                                                    // the city search starts.
                                                    contact_info.company_name = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(company_combination), System.Text.Encoding.Default.GetString(company_combination_next), 0, out dbl_count);
                                                }

                                                if (string.IsNullOrEmpty(contact_info.home_address_city))
                                                {
                                                    byte[] city_combination = HexStringToBytes(StringTable.GetText589());
                                                    byte[] city_combination_next = HexStringToBytes(StringTable.GetText592());
                                                    // City continues from the offset left by whichever
                                                    // of the company or initials searches ran last, so
                                                    // it is read after them in the fragment.
                                                    contact_info.home_address_city = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(city_combination), System.Text.Encoding.Default.GetString(city_combination_next), dbl_count, out dbl_count);
                                                }

                                                if (string.IsNullOrEmpty(contact_info.home_address_country))
                                                {
                                                    byte[] country_combination = HexStringToBytes(StringTable.GetText592());
                                                    byte[] country_combination_next = HexStringToBytes(StringTable.GetText593());
                                                    contact_info.home_address_country = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(country_combination), System.Text.Encoding.Default.GetString(country_combination_next), 0, out dbl_count);
                                                }

                                                if (string.IsNullOrEmpty(contact_info.home_address_postal_code))
                                                {
                                                    byte[] code_combination = HexStringToBytes(StringTable.GetText593());
                                                    byte[] code_combination_next = HexStringToBytes(StringTable.GetText594());
                                                    contact_info.home_address_postal_code = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(code_combination), System.Text.Encoding.Default.GetString(code_combination_next), 0, out dbl_count);
                                                }

                                                // State continues from the offset of the postal code
                                                // search when that search ran. The postal code
                                                // search itself starts from 0.
                                                if (string.IsNullOrEmpty(contact_info.home_address_state))
                                                {
                                                    byte[] state_combination = HexStringToBytes(StringTable.GetText594());
                                                    byte[] state_combination_next = HexStringToBytes(StringTable.GetText596());
                                                    contact_info.home_address_state = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(state_combination), System.Text.Encoding.Default.GetString(state_combination_next), dbl_count, out dbl_count);
                                                }

                                                // The street here starts at the state's end
                                                // delimiter and continues from dbl_count, reading
                                                // after the state.
                                                if (string.IsNullOrEmpty(contact_info.home_address_street))
                                                {
                                                    byte[] st_combination = HexStringToBytes(StringTable.GetText596());
                                                    byte[] st_combination_next = HexStringToBytes(StringTable.GetText601());
                                                    contact_info.home_address_street = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(st_combination), System.Text.Encoding.Default.GetString(st_combination_next), dbl_count, out dbl_count);
                                                    // In this branch the phone comparisons run, but
                                                    // ExtractFirstSegment is not applied to the street.
                                                    if (contact_info.home_address_street == contact_info.home_phone)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                    if (contact_info.home_address_street == contact_info.homephone2)
                                                    {
                                                        contact_info.home_address_street = StringTable.GetText2();
                                                    }
                                                }
                                            }
                                                                       

                                            // This email section runs after the branch above,
                                            // whatever branch handled the fragment. Each fragment
                                            // with both markers fills the first empty slot among
                                            // email1, email2 and email3, in that order.
                                            if (str.Contains(StringTable.GetText617()) && str.Contains(StringTable.GetText618()))
                                            {
                                                // A slot filled by the whole cleaned fragment still
                                                // counts as filled. The next fragment that reaches
                                                // this section then goes on to the next slot.
                                                if (string.IsNullOrEmpty(contact_info.email1))
                                                {
                                                    byte[] email1_combination = HexStringToBytes(StringTable.GetText607());
                                                    byte[] email1_combination_next = HexStringToBytes(StringTable.GetText608());
                                                    contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);                                                    
                                                    // Each attempt is checked with MatchesPattern, and a
                                                    // failure clears the field so that the next
                                                    // delimiter pair is tried. The order of the pairs
                                                    // sets which match wins.
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    // For email1, each attempt is validated before the
                                                    // next pair is tried. A non-empty but invalid first
                                                    // result is cleared in time for the second pair to
                                                    // run.
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText609());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText596());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText620());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText621());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email1 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        // The fallback works on a copy of str with two
                                                        // delimiter variants rewritten to one common value,
                                                        // searched with the first start delimiter and a
                                                        // different end. str itself is not changed, so the
                                                        // whole-fragment fallback below cleans the original
                                                        // text.
                                                        string normalizedFragment = str;
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText300(), StringTable.GetText578());
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText581(), StringTable.GetText578());
                                                        email1_combination = HexStringToBytes(StringTable.GetText607());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText622());
                                                        contact_info.email1 = ExtractBetweenFrom(normalizedFragment, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    if (!MatchesPattern(contact_info.email1))
                                                    {
                                                        contact_info.email1 = StringTable.GetText2();
                                                    }

                                                    if (!string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        // CleanMessageText is applied only to an address
                                                        // that passed MatchesPattern. The whole-fragment
                                                        // fallback below applies it to the entire fragment
                                                        // instead.
                                                        contact_info.email1 = CleanMessageText(contact_info.email1);
                                                    }

                                                    // As a last resort, the whole cleaned fragment
                                                    // becomes email1 when no pattern gave a valid
                                                    // address.
                                                    if (string.IsNullOrEmpty(contact_info.email1))
                                                    {
                                                        // The whole-fragment fallback is not checked with
                                                        // MatchesPattern, so email1 can end up holding text
                                                        // that is not an address.
                                                        contact_info.email1 = CleanMessageText(str);
                                                    }
                                                }
                                                else if (string.IsNullOrEmpty(contact_info.email2))
                                                {
                                                    // The email2 sequence differs from email1. There is
                                                    // no MatchesPattern check between its first and
                                                    // second attempts, and the normalized copy is tried
                                                    // before the last two pairs, not after them.
                                                    byte[] email1_combination = HexStringToBytes(StringTable.GetText607());
                                                    byte[] email1_combination_next = HexStringToBytes(StringTable.GetText608());
                                                    contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);

                                                    // Because no validation runs before this test, a
                                                    // non-empty but invalid first result skips this pair
                                                    // entirely and is cleared only by the check that
                                                    // follows.
                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText609());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText596());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText620());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    // The normalized copy for email2 is built the same
                                                    // way as for email1, from an unchanged str.
                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        string normalizedFragment = str;
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText300(), StringTable.GetText578());
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText581(), StringTable.GetText578());
                                                        email1_combination = HexStringToBytes(StringTable.GetText607());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText622());
                                                        contact_info.email2 = ExtractBetweenFrom(normalizedFragment, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    // These last two pairs for email2 run after the
                                                    // normalized search. For email1 the same two pairs
                                                    // run before it.
                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText621());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email2 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email2))
                                                    {
                                                        contact_info.email2 = StringTable.GetText2();
                                                    }

                                                    if (!string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        contact_info.email2 = CleanMessageText(contact_info.email2);
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email2))
                                                    {
                                                        // As for email1, the whole cleaned fragment fills
                                                        // email2 when nothing valid was found, whatever
                                                        // markers the fragment carries.
                                                        contact_info.email2 = CleanMessageText(str);
                                                    }
                                                }
                                                else if (string.IsNullOrEmpty(contact_info.email3))
                                                {
                                                    // email3 follows the email2 order, plus one extra
                                                    // pair.
                                                    byte[] email1_combination = HexStringToBytes(StringTable.GetText607());
                                                    byte[] email1_combination_next = HexStringToBytes(StringTable.GetText608());
                                                    contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);

                                                    // The extra pair is tried only when the first
                                                    // attempt returned nothing at all.
                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        // Only email3 tries this extra delimiter pair, after
                                                        // the first attempt and before the validation that
                                                        // follows it.
                                                        email1_combination = HexStringToBytes(StringTable.GetText623());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText589());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    // The first validation for email3 comes after the
                                                    // extra pair. A first result that is non-empty but
                                                    // invalid is therefore cleared without the extra
                                                    // pair being tried.
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText609());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText567());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText596());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText616());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText620());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText619());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        string normalizedFragment = str;
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText300(), StringTable.GetText578());
                                                        normalizedFragment = normalizedFragment.Replace(StringTable.GetText581(), StringTable.GetText578());
                                                        email1_combination = HexStringToBytes(StringTable.GetText607());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText622());
                                                        contact_info.email3 = ExtractBetweenFrom(normalizedFragment, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }

                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText621());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        email1_combination = HexStringToBytes(StringTable.GetText600());
                                                        email1_combination_next = HexStringToBytes(StringTable.GetText610());
                                                        contact_info.email3 = ExtractBetweenFrom(str, System.Text.Encoding.Default.GetString(email1_combination), System.Text.Encoding.Default.GetString(email1_combination_next), 0, out dbl_count);
                                                    }
                                                    if (!MatchesPattern(contact_info.email3))
                                                    {
                                                        contact_info.email3 = StringTable.GetText2();
                                                    }

                                                    if (!string.IsNullOrEmpty(contact_info.email3))
                                                    {
                                                        contact_info.email3 = CleanMessageText(contact_info.email3);
                                                    }

                                                    // email3 takes the whole fragment only when the
                                                    // fragment has neither display marker, so a
                                                    // display-name fragment does not fill the third
                                                    // slot.
                                                    if (string.IsNullOrEmpty(contact_info.email3) && !str.Contains(StringTable.GetText292()) && !str.Contains(StringTable.GetText294()))
                                                    {
                                                        // Because of the marker test, a fragment that
                                                        // carries a display marker and gives no valid
                                                        // address leaves email3 empty. A later fragment can
                                                        // then still fill it.
                                                        contact_info.email3 = CleanMessageText(str);
                                                    }
                                                }

                                                // Each address is cut at the first occurrence of
                                                // this marker, keeping the text before it.
                                                if (!string.IsNullOrEmpty(contact_info.email1) && contact_info.email1.Contains(StringTable.GetText624()))
                                                {
                                                    contact_info.email1 = ExtractBetween2(contact_info.email1, StringTable.GetText2(), StringTable.GetText624());
                                                }
                                                if (!string.IsNullOrEmpty(contact_info.email2) && contact_info.email2.Contains(StringTable.GetText624()))
                                                {
                                                    contact_info.email2 = ExtractBetween2(contact_info.email2, StringTable.GetText2(), StringTable.GetText624());
                                                }
                                                if (!string.IsNullOrEmpty(contact_info.email3) && contact_info.email3.Contains(StringTable.GetText624()))
                                                {
                                                    // These three cuts run for all three slots each time
                                                    // a fragment passes the email section. An address
                                                    // set by an earlier fragment is cut again, which
                                                    // changes nothing once the marker is gone.
                                                    contact_info.email3 = ExtractBetween2(contact_info.email3, StringTable.GetText2(), StringTable.GetText624());
                                                }

                                            }
                                        }
                                    }

                                    // The final cleanup of fullName requires it to be non-null.
                                    // It starts from the empty initial value and is only
                                    // reassigned by ExtractBetween2.
                                    fullName = fullName.Replace(StringTable.GetText625(), StringTable.GetText2());
                                    // The four removals run only on the final name, after all
                                    // fragments. Markers left by any branch are stripped before
                                    // fullname, display_as and the name split use the value.
                                    fullName = fullName.Replace(StringTable.GetText626(), StringTable.GetText2());
                                    fullName = fullName.Replace(StringTable.GetText627(), StringTable.GetText2());
                                    fullName = fullName.Replace(StringTable.GetText628(), StringTable.GetText2());

                                    // Both street checks run once more after all fragments,
                                    // because a later fragment may have set a phone to the
                                    // street's value.
                                    if (contact_info.home_address_street == contact_info.home_phone)
                                    {
                                        contact_info.home_address_street = StringTable.GetText2();
                                    }
                                    if (contact_info.home_address_street == contact_info.homephone2)
                                    {
                                        contact_info.home_address_street = StringTable.GetText2();
                                    }

                                    // fullname and display_as are always overwritten with the
                                    // parsed name, replacing any display_as set from the email
                                    // list above.
                                    contact_info.fullname = fullName;
                                    // The contact subject comes from the header, not from the
                                    // blob.
                                    contact_info.subject = header.message_subject;
                                    contact_info.display_as = fullName;
                                    // Names are split on single spaces. With more than 3 parts,
                                    // only the first three are used and the rest are dropped. A
                                    // single word leaves the earlier first and last names as they
                                    // are.
                                    if (fullName.Contains(StringTable.GetText296()))
                                    {
                                        // Splitting on the space character keeps empty parts. Two
                                        // spaces in a row therefore count as an extra part and
                                        // shift which word lands in each name field.
                                        string[] arrFullname = fullName.Split(' ');
                                        if (arrFullname.Count() > 3)
                                        {
                                            // Example: for parts A, B, C and D, A becomes
                                            // first_name, B middle_name and C last_name, and D is
                                            // dropped.
                                            contact_info.first_name = arrFullname[0];
                                            contact_info.middle_name = arrFullname[1];
                                            contact_info.last_name = arrFullname[2];
                                        }
                                        else if (arrFullname.Count() == 3)
                                        {
                                            contact_info.first_name = arrFullname[0];
                                            contact_info.middle_name = arrFullname[1];
                                            contact_info.last_name = arrFullname[2];
                                        }
                                        else if (arrFullname.Count() == 2)
                                        {
                                            // With two parts, middle_name keeps any value it
                                            // already had, and the first and last names come from
                                            // the split.
                                            contact_info.first_name = arrFullname[0];
                                            contact_info.last_name = arrFullname[1];
                                        }
                                    }
                                    // contact is set only in this branch.
                                    message_info.contact = contact_info;                                    
                                }
                                // Attachments are saved only after all parsing has finished. This
                                // runs for every message type whenever the attachment list was
                                // built.
                                if (message_info.message_attachments != null)
                                {
                                    // SaveFolderAttachments gets the list and the folder. It runs
                                    // inside the row check, after the type-specific parsing, so an
                                    // exception during that parsing would skip it.
                                    SaveFolderAttachments(message_info.message_attachments, folder);
                                }
                            }
                        }                        
                    }
                }
            }

            // When header is null there is nowhere to store message_info, and the object built at
            // the start is discarded.
            if (header != null)
            {
                // message_info is assigned even when the table, columns or rows were missing.
                // Callers therefore get an info object whenever header is non-null and no
                // exception escaped.
                header.messageInfo = message_info;
            }
        }
    }
}
