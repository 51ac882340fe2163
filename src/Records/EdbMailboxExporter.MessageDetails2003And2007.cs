/*
 * Turns one mailbox item's row from an ESE database table into an ESEmessageInfo and attaches it
 * to the item's header. The item type picks a column list, and the row is sought by the header's
 * id. Recipients then come either from MIME text, which is written to disk and parsed, or from
 * hex-encoded address columns. After that, one body is decoded, attachment ids are cut from a list
 * column, appointment, task or contact fields are filled, and attachments are saved. The addresses
 * found on the column path are shared with the contact branch, which uses them for empty email
 * slots. The header itself is also changed: its recipient fields and eml path can be overwritten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.Isam.Esent.Interop;
using dramezo;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {
        #region DatabaseOperations
        /// <summary>
        /// Fills mailmessageheader.messageInfo for one stored item from its database row:
        /// recipients, body, attachment ids, and the appointment, task or contact fields chosen by
        /// message_type. A new ESEmessageInfo is always assigned at the end when the header is not
        /// null, even if no row was found, so callers never see a null messageInfo from a non-null
        /// header. A null header is left alone.
        /// </summary>
        public void BuildMessageInfo(MailBoxMessageHeader mailmessageheader)
        {
            // The three body strings start as null rather than from the string table, so the
            // IsNullOrEmpty checks further down treat a missing column and an unread one the same
            // way.
            string pHTML_BODY = null;
            // All three body columns are read before the first IsNullOrEmpty test on them. Their
            // null start values are therefore always replaced by column values before anything
            // looks at them.
            string pRTF_BODY = null;
            string pTEXT_BODY = null;
            // This value is replaced by the attachment column's value before it is first tested.
            // That value is then rewritten by three Replace calls and split on commas.
            string pAttachment_ids = StringTable.GetText2();
            // These locals hold the running value of the first-non-empty searches below. Each
            // ReadRowValue result is stored both in the target field and in its local, and the
            // next candidate column is read only while the local is still empty.
            string pFullName = StringTable.GetText2();
            string pDisplay_as = StringTable.GetText2();
            string pFile_as_str1 = StringTable.GetText2();
            string pEmail1 = StringTable.GetText2();
            string pEmail2 = StringTable.GetText2();
            string pDisplay_as2 = StringTable.GetText2();
            string pMobile_phone = StringTable.GetText2();
            string pHome_address = StringTable.GetText2();
            string pBusiness_country = StringTable.GetText2();
            string pBusiness_postal_code = StringTable.GetText2();
            string pHome_phone = StringTable.GetText2();
            string pBusiness_state = StringTable.GetText2();
            string pBusiness_city = StringTable.GetText2();
            string pHome_address_street = StringTable.GetText2();
            string pEmail3 = StringTable.GetText2();
            // pShowAs, pTIMEZONE and pLocation keep the raw column text with no conversion. The
            // appointment gets whatever string the first filled candidate holds.
            string pShowAs = StringTable.GetText2();
            string pTIMEZONE = StringTable.GetText2();
            string pLocation = StringTable.GetText2();
            // Once each candidate has been read, pStartDate and pEndDate hold the result of
            // ParseFileTimeValue, not the raw column. Their emptiness therefore stands for a
            // missing value or a failed parse alike.
            string pStartDate = StringTable.GetText2();
            string pEndDate = StringTable.GetText2();
            // Collects recipient addresses recovered from the fallback columns. It is also read
            // later by the contact branch to fill empty email slots, so it must be declared
            // outside the row handling and keep its order of insertion.
            List<string> addressList = new List<string>();
            // Created before any lookup so that every path, including a missing row, leaves a
            // non-null object on the header.
            ESEmessageInfo msgInfo = new ESEmessageInfo();

            // With a null header nothing is read from the database and the final assignment is
            // skipped as well, so the call only creates an object that is then dropped.
            if (mailmessageheader != null)
            {
                // The column set requested from the table depends on message_type. Two type
                // strings map to the same contact column list, appointments and tasks get their
                // own lists, and anything else falls back to the plain message list.
                List<ColumnInfo> msgProperties = null;

                // message_type is lowered before each comparison, so the compared table strings
                // have to be lowercase for any branch to match. A null message_type throws here.
                if (mailmessageheader.message_type.ToLower() == StringTable.GetText385())
                {
                    // Every branch queries the same table, the GetText386 entry, which is also the
                    // table SeekRows searches below. Only the column list changes with the type,
                    // and it is cut from its constant on plain commas.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN.Split(','));
                }
                else if (mailmessageheader.message_type.ToLower() == StringTable.GetText387())
                {
                    // Both this type string and the one in the next branch load
                    // MESSAGE_20032007_COLUMN_CONTACT. The contact branch further down tests both
                    // strings again, so adding another contact type means changing both places.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_CONTACT.Split(','));
                }
                else if (mailmessageheader.message_type.ToLower() == StringTable.GetText388())
                {
                    // The second contact type string gets the identical column list. Its fields
                    // are later filled by the same contact block as the first.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_CONTACT.Split(','));
                }
                else if (mailmessageheader.message_type.ToLower() == StringTable.GetText198())
                {
                    // The later block that builds clsAppointment compares against the same
                    // GetText198 string. The columns requested here are therefore the set its
                    // ReadRowValue calls read from.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_APPOINTMENT.Split(','));
                }
                else if (mailmessageheader.message_type.ToLower() == StringTable.GetText199())
                {
                    // These task columns pair with the GetText199 comparison that later builds
                    // clsTask. Changing one string without the other would read task fields from a
                    // row fetched with another column list.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_TASK.Split(','));
                }
                else
                {
                    // Any type not matched above gets the plain message column list, the same one
                    // the first branch uses. No appointment, task or contact object is built for
                    // it later, because none of those type comparisons match.
                    msgProperties = GetTableColumns(StringTable.GetText386(),
                        DatabaseHeaderInfo.MESSAGE_20032007_COLUMN.Split(','));
                }

                // GetTableColumns may return null; in that case no row is read and messageInfo
                // stays empty apart from its defaults.
                if (msgProperties != null)

                {
                    // Looks up the row whose key column equals message_header_id. Every later
                    // ReadRowValue call reads from the rows returned here.
                    Esedb_Data_Rows messageRows = SeekRows(StringTable.GetText386(),
                    msgProperties, true,
                    StringTable.GetText389(),
                    mailmessageheader.message_header_id);

                    // When SeekRows returns null, msgInfo stays empty and the header's recipient
                    // and eml path fields are not touched. Only the final assignment of
                    // messageInfo still happens.
                    if (messageRows != null)
                    {
                        // The whole row list, not a single Hashtable, is passed to every
                        // ReadRowValue call. Which row supplies a value is therefore decided
                        // inside ReadRowValue.
                        List<Hashtable> messageHashtable = messageRows.Rows;

                        // A null Rows list skips all reading, including the body, the attachment
                        // parsing and the call to SaveAttachments.
                        if (messageHashtable != null)
                        {
                            // This column holds either raw MIME text or nothing. When it is
                            // filled, the else branch parses it as a whole message; when it is
                            // empty, recipients are rebuilt from the address columns below.
                            String mimeText = ReadRowValue(StringTable.GetText390(), messageHashtable);

                            // Four address columns are tried in a fixed order, and each later one
                            // is read only while addressList is still empty. The first column that
                            // yields any address therefore decides the whole recipient list, and
                            // later columns are never merged in.
                            if (String.IsNullOrEmpty(mimeText))
                            {
                                // The column value is hex-encoded, so it is turned into UTF-8 text
                                // first and then split on four separators. StringSplitOptions.None
                                // keeps empty pieces, which the IsNullOrEmpty check below skips.
                                var addresses = HexToUtf8(ReadRowValue(StringTable.GetText391(), messageHashtable)).Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);

                                // Each separator-delimited piece is handled on its own. One piece
                                // can still give several addresses, because ExtractMatches returns
                                // a list.
                                foreach (var piece in addresses)
                                {
                                    // Each piece is normalised before matching. One marker
                                    // substring decides whether a second substring is removed or
                                    // swapped for another, so pieces with and without the marker
                                    // come out in the same shape for ExtractMatches.
                                    string address = piece.Replace(StringTable.GetText396(), StringTable.GetText397());
                                    
                                    // The marker test runs on the text after the first Replace, so
                                    // a marker that the first substitution creates is also seen
                                    // here.
                                    if (address.Contains(StringTable.GetText398()))
                                    {
                                        // With the marker present, GetText399 is replaced by the
                                        // GetText2 entry, the same entry that initialises the
                                        // string locals at the top of the method.
                                        address = address.Replace(StringTable.GetText399(), StringTable.GetText2());
                                    }
                                    else
                                    {
                                        // Without the marker, the same substring is replaced by
                                        // the GetText296 entry instead. Pieces with and without
                                        // the marker therefore take different replacement text.
                                        address = address.Replace(StringTable.GetText399(), StringTable.GetText296());
                                    }

                                    // An empty piece, such as the one the split leaves between two
                                    // adjacent separators, stays empty through the Replace calls
                                    // and is dropped here.
                                    if (!String.IsNullOrEmpty(address))
                                    {
                                        // ExtractMatches may return null or an empty list for a
                                        // piece with no usable address. Both cases are skipped.
                                        var validArray = ExtractMatches(address);

                                        if (validArray != null && validArray.Count != 0)
                                        {
                                            // Matches are added in the order ExtractMatches
                                            // returns them. That order becomes the order of
                                            // message_to and decides which address a contact's
                                            // empty email slot may take.
                                            foreach (var match in validArray)
                                            {
                                                // ContainsAddress is used as a duplicate check,
                                                // so an address found twice across pieces is added
                                                // only once.
                                                if (!ContainsAddress(addressList, match))
                                                {
                                                    // Matches that contain a given marker, compared in
                                                    // lowercase, are rewritten. Two substrings are
                                                    // replaced and a closing character is added when the
                                                    // last one differs. A match that becomes empty after
                                                    // the replacements would make Substring(Length - 1)
                                                    // throw.
                                                    if (match.ToLower().Contains(StringTable.GetText400()))
                                                    {
                                                        // GetText397 is the text the first normalising
                                                        // Replace put in. For marked matches only, that text
                                                        // and the marker are both swapped here for the
                                                        // GetText291 entry.
                                                        string sf = match.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                        sf = sf.Replace(StringTable.GetText400(), StringTable.GetText291());
                                                        // The last character is compared, as a one-character
                                                        // string, with the GetText294 entry. When they
                                                        // differ, the GetText293 entry is appended once, so
                                                        // a rewritten match already ending in the GetText294
                                                        // character is stored as it is.
                                                        if (sf.Substring(sf.Length - 1, 1) != StringTable.GetText294())
                                                        {
                                                            sf += StringTable.GetText293();
                                                        }
                                                        // Only the rewritten form is kept. The raw match is
                                                        // not stored next to it.
                                                        addressList.Add(sf); 
                                                    }
                                                    else
                                                    {
                                                        // Matches without the marker are stored exactly as
                                                        // ExtractMatches returned them.
                                                        addressList.Add(match);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Second column, read only when the first produced no address. The
                                // per-piece handling is the same as above, so any change to the
                                // normalising steps has to be made in all four copies.
                                if (addressList.Count == 0)
                                {
                                    // The addresses array from the first column is replaced here,
                                    // not added to. The split uses the same four separators as
                                    // before.
                                    addresses = HexToUtf8(ReadRowValue(StringTable.GetText401(), messageHashtable)).Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);

                                    // Each piece goes through the same steps as in the first
                                    // column: the first Replace, the marker test, then the
                                    // GetText399 substitution.
                                    foreach (var piece in addresses)
                                    {
                                        string address = piece.Replace(StringTable.GetText396(), StringTable.GetText397());
                                        
                                        if (address.Contains(StringTable.GetText398()))
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText2());
                                        }
                                        else
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText296());
                                        }

                                        // Empty pieces are dropped here as in the first column.
                                        if (!String.IsNullOrEmpty(address))
                                        {
                                            var validArray = ExtractMatches(address);

                                            if (validArray != null && validArray.Count != 0)
                                            {
                                                foreach (var match in validArray)
                                                {
                                                    // addressList is empty when this block starts, so
                                                    // this duplicate check only stops an address that
                                                    // repeats within this column.
                                                    if (!ContainsAddress(addressList, match))
                                                    {
                                                        // Marked matches are rewritten and get the closing
                                                        // character exactly as in the first column.
                                                        if (match.ToLower().Contains(StringTable.GetText400()))
                                                        {
                                                            string sf = match.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                            sf = sf.Replace(StringTable.GetText400(), StringTable.GetText291());
                                                            // The same one-character comparison with GetText294
                                                            // decides whether GetText293 is appended.
                                                            if (sf.Substring(sf.Length - 1, 1) != StringTable.GetText294())
                                                            {
                                                                sf += StringTable.GetText293();
                                                            }
                                                            addressList.Add(sf);
                                                        }
                                                        else
                                                        {
                                                            // Unmarked matches are stored unchanged.
                                                            addressList.Add(match);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Third column, with the same rule: it is read only while the list
                                // is still empty.
                                if (addressList.Count == 0)
                                {
                                    // Third column, split on the same four separators. This block
                                    // runs only when neither earlier column gave an address.
                                    addresses = HexToUtf8(ReadRowValue(StringTable.GetText402(), messageHashtable)).Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);

                                    foreach (var piece in addresses)
                                    {
                                        // The same normalising steps are applied to each piece.
                                        string address = piece.Replace(StringTable.GetText396(), StringTable.GetText397());
                                        
                                        if (address.Contains(StringTable.GetText398()))
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText2());
                                        }
                                        else
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText296());
                                        }

                                        if (!String.IsNullOrEmpty(address))
                                        {
                                            var validArray = ExtractMatches(address);

                                            if (validArray != null && validArray.Count != 0)
                                            {
                                                foreach (var match in validArray)
                                                {
                                                    // As in the second column, the list is empty on
                                                    // entry, so duplicates are caught only within this
                                                    // column.
                                                    if (!ContainsAddress(addressList, match))
                                                    {
                                                        if (match.ToLower().Contains(StringTable.GetText400()))
                                                        {
                                                            // The marked-match rewrite is identical to the
                                                            // earlier copies.
                                                            string sf = match.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                            sf = sf.Replace(StringTable.GetText400(), StringTable.GetText291());
                                                            if (sf.Substring(sf.Length - 1, 1) != StringTable.GetText294())
                                                            {
                                                                sf += StringTable.GetText293();
                                                            }
                                                            addressList.Add(sf);
                                                        }
                                                        else
                                                        {
                                                            addressList.Add(match);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }



                                // The last column is split on only three of the four separators,
                                // unlike the three columns before it.
                                if (addressList.Count == 0)
                                {
                                    // GetText395 is left out of the separators here. Text that the
                                    // other columns would cut at that separator stays in one piece
                                    // and reaches ExtractMatches whole.
                                    addresses = HexToUtf8(ReadRowValue(StringTable.GetText403(), messageHashtable)).Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394() }, StringSplitOptions.None);

                                    foreach (var piece in addresses)
                                    {
                                        // The same normalising steps are applied to each piece of
                                        // the last column.
                                        string address = piece.Replace(StringTable.GetText396(), StringTable.GetText397());
                                     
                                        if (address.Contains(StringTable.GetText398()))
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText2());
                                        }
                                        else
                                        {
                                            address = address.Replace(StringTable.GetText399(), StringTable.GetText296());
                                        }

                                        if (!String.IsNullOrEmpty(address))
                                        {
                                            var validArray = ExtractMatches(address);

                                            if (validArray != null && validArray.Count != 0)
                                            {
                                                foreach (var match in validArray)
                                                {
                                                    // The list is still empty on entry, so this check
                                                    // only removes repeats within this column.
                                                    if (!ContainsAddress(addressList, match))
                                                    {
                                                        if (match.ToLower().Contains(StringTable.GetText400()))
                                                        {
                                                            // The marked-match rewrite is the same as in the
                                                            // three earlier copies.
                                                            string sf = match.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                            sf = sf.Replace(StringTable.GetText400(), StringTable.GetText291());
                                                            if (sf.Substring(sf.Length - 1, 1) != StringTable.GetText294())
                                                            {
                                                                sf += StringTable.GetText293();
                                                            }
                                                            addressList.Add(sf);
                                                        }
                                                        else
                                                        {
                                                            addressList.Add(match);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // message_to is set only when at least one address was found.
                                // Otherwise the value already on the header is kept.
                                if (addressList.Count > 0)
                                {
                                    // Addresses are joined with the GetText295 entry in the order
                                    // they were found. That order is column order first, then the
                                    // order of matches within each column.
                                    mailmessageheader.message_to = String.Join(StringTable.GetText295(), addressList.ToArray());
                                }
                            }
                            else
                            {
                                // The MIME text is written to a file in the export folder whose
                                // name carries the item's id, and parsed from disk. Any earlier
                                // file with that name is deleted first, so the path saved in
                                // message_emlPath keeps this item's text.
                                if (!Directory.Exists(GetExportPath()))
                                {
                                    // The export folder is created when needed, so the first item
                                    // with MIME text can write its file even when the folder does
                                    // not exist yet.
                                    Directory.CreateDirectory(GetExportPath());
                                }

                                // Path.ChangeExtension replaces the extension of the export path
                                // plus GetText404 with the item id followed by GetText404's own
                                // extension. For a combined path B.E and id 42, the result is
                                // B.42.E. If GetText404 has no extension, GetExtension returns an
                                // empty string and the result is B.42. The two parts are joined by
                                // plain concatenation, so any directory separator between them has
                                // to come from one of the two strings.
                                var tempMimePath = Path.ChangeExtension(GetExportPath() + StringTable.GetText404(), mailmessageheader.message_header_id + Path.GetExtension(StringTable.GetText404()));

                                if (File.Exists(tempMimePath))
                                {
                                    File.Delete(tempMimePath);
                                }

                                // File.WriteAllText writes the string as UTF-8 without a byte
                                // order mark. The file stays on disk after parsing, whether or not
                                // parsing succeeds.
                                File.WriteAllText(tempMimePath, mimeText);

                                // If parsing returns null, the header's recipient fields and
                                // emlPath are left untouched.
                                var parsedMessage = Document.FromFile(tempMimePath);

                                if (parsedMessage != null)
                                {
                                    // message_emlPath names the written file only after a
                                    // successful parse. After a null parse the file still exists,
                                    // but no field points to it.
                                    mailmessageheader.message_emlPath = tempMimePath;
                                    // The parsed document is stored on msgInfo, which the header
                                    // receives at the end of the method.
                                    msgInfo.MimeMessage = parsedMessage;

                                    // Recipients with an empty display name get their email
                                    // address as the display name before the list is turned into a
                                    // string, so no entry is written without a name. Errors while
                                    // walking the mailboxes are ignored, but the address list
                                    // string is still taken afterwards.
                                    if (parsedMessage.Root().To != null)
                                    {
                                        // The empty catch covers only the display-name loop. The
                                        // list string below is taken outside it, so an exception
                                        // from ToAddressListString is not caught here.
                                        try
                                        {
                                            if (parsedMessage.Root().To.Mailboxes != null)
                                            {
                                                foreach (var m in parsedMessage.Root().To.Mailboxes)
                                                {
                                                    // Null entries are skipped, and a mailbox that
                                                    // already has a display name keeps it.
                                                    if (m != null && String.IsNullOrEmpty(m.DisplayName))
                                                    {
                                                        m.DisplayName = m.EmailAddress;
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        { }

                                        // This overwrites message_to whenever To is present,
                                        // including any value the header had before the call. When
                                        // To is null, the old value stays.
                                        mailmessageheader.message_to = parsedMessage.Root().To.ToAddressListString();
                                    }
                                    // Cc is handled in the same way as To.
                                    if (parsedMessage.Root().Cc != null)
                                    {
                                        try
                                        {
                                            if (parsedMessage.Root().Cc.Mailboxes != null)
                                            {
                                                foreach (var m in parsedMessage.Root().Cc.Mailboxes)
                                                {
                                                    if (m != null && String.IsNullOrEmpty(m.DisplayName))
                                                    {
                                                        m.DisplayName = m.EmailAddress;
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        { }
                                        // message_cc is written only when the parsed message has
                                        // Cc. The address-column path never sets it.
                                        mailmessageheader.message_cc = parsedMessage.Root().Cc.ToAddressListString();
                                    }

                                    // Bcc is handled in the same way as To.
                                    if (parsedMessage.Root().Bcc != null)
                                    {
                                        try
                                        {
                                            if (parsedMessage.Root().Bcc.Mailboxes != null)
                                            {
                                                foreach (var m in parsedMessage.Root().Bcc.Mailboxes)
                                                {
                                                    if (m != null && String.IsNullOrEmpty(m.DisplayName))
                                                    {
                                                        m.DisplayName = m.EmailAddress;
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        { }

                                        // message_bcc follows the same rule. On the address-column
                                        // path the header keeps whatever Cc and Bcc values it
                                        // already had.
                                        mailmessageheader.message_bcc = parsedMessage.Root().Bcc.ToAddressListString();
                                    }
                                }

                            }



                            // All three raw bodies are stored first. Only the first non-empty one,
                            // checked in the order HTML, RTF, text, is then decoded in place, and
                            // the others keep their raw column values. When all three are empty,
                            // the header's short_body is used as the text body.
                            msgInfo.html_body = pHTML_BODY = ReadRowValue(StringTable.GetText405(), messageHashtable);
                            // The RTF column's raw value goes into both rtf_body and pRTF_BODY
                            // before any decoding is chosen.
                            msgInfo.rtf_body = pRTF_BODY = ReadRowValue(StringTable.GetText406(), messageHashtable);
                            // The text column is read even when an HTML or RTF body exists, so
                            // txt_body can hold raw text next to a decoded body.
                            msgInfo.txt_body = pTEXT_BODY = ReadRowValue(StringTable.GetText407(), messageHashtable);

                            // When HTML is present, rtf_body and txt_body keep their raw column
                            // values even if they are filled. Only html_body is converted.
                            if (!String.IsNullOrEmpty(pHTML_BODY))
                            {
                                // The HTML column is hex-encoded text.
                                msgInfo.html_body = HexToUtf8(pHTML_BODY);
                            }
                            else if (!String.IsNullOrEmpty(pRTF_BODY))
                            {
                                // The RTF column goes through DecodeString with its flag set to
                                // false, not through HexToUtf8.
                                msgInfo.rtf_body = DecodeString(pRTF_BODY, false);
                            }
                            else if (!String.IsNullOrEmpty(pTEXT_BODY))
                            {
                                // The plain text column only has one substring removed.
                                msgInfo.txt_body = pTEXT_BODY.Replace(StringTable.GetText399(), StringTable.GetText2());
                            }
                            else
                            {
                                // short_body is copied as it is. When the header has no short body
                                // either, txt_body ends up null or empty.
                                msgInfo.txt_body = mailmessageheader.short_body;
                            }


                            // This column carries the attachment references for the item. After
                            // three substitutions the value is split on commas, and each piece of
                            // at least 16 characters gives one attachment id made of its first 16
                            // characters. For example, a piece of 20 characters keeps characters 0
                            // to 15, and a piece of 15 characters is dropped.
                            pAttachment_ids = ReadRowValue(StringTable.GetText408(), messageHashtable);

                            // message_attachments is null here on a new msgInfo, so the list is
                            // built at most once, and only when the column is not empty.
                            if (!String.IsNullOrEmpty(pAttachment_ids) && msgInfo.message_attachments == null)
                            {
                                // The three Replace calls run in this order, so text produced by
                                // one can be matched by a later one. Reordering them can change
                                // the pieces the comma split produces.
                                pAttachment_ids = pAttachment_ids.Replace(StringTable.GetText409(), StringTable.GetText410());
                                // GetText411 becomes the GetText295 entry, the same joiner used
                                // for message_to.
                                pAttachment_ids = pAttachment_ids.Replace(StringTable.GetText411(), StringTable.GetText295());
                                pAttachment_ids = pAttachment_ids.Replace(StringTable.GetText412(), StringTable.GetText413());

                                // The split is on the plain comma character and keeps empty
                                // pieces. Those fail the length test below.
                                string[] strArray = pAttachment_ids.Split(',');

                                List<clsAttachment> msgAttList = new List<clsAttachment>();
                                foreach (string att in strArray)
                                {
                                    // The length test runs on the raw piece, so any leading
                                    // characters, spaces included, count toward the 16 and end up
                                    // in the id.
                                    if (!String.IsNullOrEmpty(att) && att.Length >= 16)
                                    {
                                        // Only attachment_id is set on each new clsAttachment.
                                        clsAttachment attch = new clsAttachment();
                                        // Only the first 16 characters are used. A piece of 40
                                        // characters still gives a single id, and characters 16 to
                                        // 39 are dropped.
                                        attch.attachment_id = att.Substring(0, 16);
                                        msgAttList.Add(attch);
                                    }
                                }

                                // The list may be empty when no piece reaches 16 characters. It is
                                // still assigned, and SaveAttachments is then called with an empty
                                // list.
                                msgInfo.message_attachments = msgAttList;
                            }

                            // Appointment fields. Each one is filled from the first non-empty
                            // column in a fixed order of candidates.
                            if (mailmessageheader.message_type.ToLower() == StringTable.GetText198())
                            {
                                // This object is built only for the appointment type string. It is
                                // attached to msgInfo.calendar even when every candidate column
                                // was empty.
                                clsAppointment appointment = new clsAppointment();

                                // The timezone has five candidate columns, tried in the order
                                // written, and the raw text is kept as read.
                                appointment.appointment_timezone = pTIMEZONE = ReadRowValue(StringTable.GetText414(), messageHashtable);
                                if (String.IsNullOrEmpty(pTIMEZONE))
                                {
                                    appointment.appointment_timezone = pTIMEZONE = ReadRowValue(StringTable.GetText415(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pTIMEZONE))
                                {
                                    appointment.appointment_timezone = pTIMEZONE = ReadRowValue(StringTable.GetText416(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pTIMEZONE))
                                {
                                    appointment.appointment_timezone = pTIMEZONE = ReadRowValue(StringTable.GetText417(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pTIMEZONE))
                                {
                                    appointment.appointment_timezone = pTIMEZONE = ReadRowValue(StringTable.GetText418(), messageHashtable);
                                }

                                // The location has four candidate columns, also kept as raw text.
                                appointment.appointment_location = pLocation = ReadRowValue(StringTable.GetText419(), messageHashtable);
                                if (String.IsNullOrEmpty(pLocation))
                                {
                                    appointment.appointment_location = pLocation = ReadRowValue(StringTable.GetText420(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pLocation))
                                {
                                    appointment.appointment_location = pLocation = ReadRowValue(StringTable.GetText421(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pLocation))
                                {
                                    appointment.appointment_location = pLocation = ReadRowValue(StringTable.GetText422(), messageHashtable);
                                }

                                // The subject comes from a single column, the GetText423 column
                                // also read by the task and contact blocks. If it is empty, the
                                // header subject fills it at the end.
                                appointment.appointment_subject = ReadRowValue(StringTable.GetText423(), messageHashtable);
                                // Show-as has three candidate columns.
                                appointment.appointment_showas = pShowAs = ReadRowValue(StringTable.GetText424(), messageHashtable);
                                if (String.IsNullOrEmpty(pShowAs))
                                {
                                    appointment.appointment_showas = pShowAs = ReadRowValue(StringTable.GetText425(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pShowAs))
                                {
                                    appointment.appointment_showas = pShowAs = ReadRowValue(StringTable.GetText426(), messageHashtable);
                                }

                                // The raw value stays in the field only until the next line
                                // replaces it with the parse result. The start date has ten
                                // candidate columns in all.
                                appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText427(), messageHashtable);
                                // Each start candidate is run through ParseFileTimeValue right
                                // away. A candidate that fails to parse therefore counts as empty
                                // and moves the search on to the next column. This holds for every
                                // date in this method except birthday and anniversary.
                                appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                // The second argument to ParseFileTimeValue is the GetText428
                                // entry for every date parsed in this method.
                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText429(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText430(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText431(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText432(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText433(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    // The GetText434 column tried here is also the only column
                                    // read for a task's reminder.
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText434(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText435(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText436(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pStartDate))
                                {
                                    appointment.appointment_start = pStartDate = ReadRowValue(StringTable.GetText437(), messageHashtable);
                                    appointment.appointment_start = pStartDate = ParseFileTimeValue(pStartDate, StringTable.GetText428());
                                }

                                // The end date falls back through its candidate columns in the
                                // same way as the start date.
                                appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText438(), messageHashtable);
                                // The end date has nine candidate columns. Its second, GetText439,
                                // is the first column a task's due date reads.
                                appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText439(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText440(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText441(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText442(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText443(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText444(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText445(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                if (String.IsNullOrEmpty(pEndDate))
                                {
                                    appointment.appointment_end = pEndDate = ReadRowValue(StringTable.GetText446(), messageHashtable);
                                    appointment.appointment_end = pEndDate = ParseFileTimeValue(pEndDate, StringTable.GetText428());
                                }

                                // When no subject column is filled, the header's subject is used.
                                if (String.IsNullOrEmpty(appointment.appointment_subject))
                                {
                                    // The subject fallback runs after all other appointment
                                    // fields, so it changes none of the earlier choices.
                                    appointment.appointment_subject = mailmessageheader.message_subject;
                                }

                                // calendar is set only here. For other types it keeps its default
                                // on the new msgInfo.
                                msgInfo.calendar = appointment;
                            }

                            // Task fields. The due date reads one of the same columns that the
                            // appointment end date tries first, and the reminder reads one of the
                            // appointment start candidates.
                            if (mailmessageheader.message_type.ToLower() == StringTable.GetText199())
                            {
                                // This object is built only for the task type string, and it is
                                // attached even when every column is empty.
                                clsTask tsk = new clsTask();
                                // The owner has two candidate columns. The second, GetText448, is
                                // also one of the contact's email2 candidates.
                                tsk.task_owner = ReadRowValue(StringTable.GetText447(), messageHashtable);

                                if (String.IsNullOrEmpty(tsk.task_owner))
                                {
                                    tsk.task_owner = ReadRowValue(StringTable.GetText448(), messageHashtable);
                                }

                                // The category column, GetText449, is also read for a contact's
                                // categories.
                                tsk.task_category = ReadRowValue(StringTable.GetText449(), messageHashtable);
                                // The start has four candidate columns, each parsed right after it
                                // is read, as for appointments.
                                tsk.task_start = ReadRowValue(StringTable.GetText450(), messageHashtable);
                                tsk.task_start = ParseFileTimeValue(tsk.task_start, StringTable.GetText428());

                                if (String.IsNullOrEmpty(tsk.task_start))
                                {
                                    tsk.task_start = ReadRowValue(StringTable.GetText451(), messageHashtable);
                                    tsk.task_start = ParseFileTimeValue(tsk.task_start, StringTable.GetText428());
                                }
                                if (String.IsNullOrEmpty(tsk.task_start))
                                {
                                    tsk.task_start = ReadRowValue(StringTable.GetText452(), messageHashtable);
                                    tsk.task_start = ParseFileTimeValue(tsk.task_start, StringTable.GetText428());
                                }
                                if (String.IsNullOrEmpty(tsk.task_start))
                                {
                                    tsk.task_start = ReadRowValue(StringTable.GetText453(), messageHashtable);
                                    tsk.task_start = ParseFileTimeValue(tsk.task_start, StringTable.GetText428());
                                }

                                // The due date has two candidate columns.
                                tsk.task_due = ReadRowValue(StringTable.GetText439(), messageHashtable);
                                tsk.task_due = ParseFileTimeValue(tsk.task_due, StringTable.GetText428());
                                if (String.IsNullOrEmpty(tsk.task_due))
                                {
                                    tsk.task_due = ReadRowValue(StringTable.GetText454(), messageHashtable);
                                    tsk.task_due = ParseFileTimeValue(tsk.task_due, StringTable.GetText428());
                                }

                                // The reminder has a single column and no fallback. A failed parse
                                // leaves it with whatever ParseFileTimeValue returned.
                                tsk.task_reminder = ReadRowValue(StringTable.GetText434(), messageHashtable);
                                tsk.task_reminder = ParseFileTimeValue(tsk.task_reminder, StringTable.GetText428());

                                // The subject falls back to the header subject, as for
                                // appointments.
                                tsk.task_subject = ReadRowValue(StringTable.GetText423(), messageHashtable);
                                if (String.IsNullOrEmpty(tsk.task_subject))
                                {
                                    tsk.task_subject = mailmessageheader.message_subject;
                                }

                                // Contacts are handled in an else-if after the task check. That is
                                // fine only because the task type string differs from the two
                                // contact type strings.
                                msgInfo.task = tsk;
                            }
                            else if (mailmessageheader.message_type.ToLower() == StringTable.GetText387()
                                || mailmessageheader.message_type.ToLower() == StringTable.GetText388())
                            {
                                // Contact fields. Most of them use the first non-empty column
                                // among their candidates.
                                clsContact contact = new clsContact();
                                // The full name has two candidate columns.
                                contact.fullname = pFullName = ReadRowValue(StringTable.GetText455(), messageHashtable);

                                if (String.IsNullOrEmpty(pFullName))
                                {
                                    contact.fullname = pFullName = ReadRowValue(StringTable.GetText456(), messageHashtable);
                                }

                                // subject reads the same column as file_as2 below. When file_as1
                                // is empty, both fields can hold the same text.
                                contact.subject = ReadRowValue(StringTable.GetText423(), messageHashtable);
                                // display_as has four candidate columns.
                                contact.display_as = pDisplay_as = ReadRowValue(StringTable.GetText457(), messageHashtable);
                                if (String.IsNullOrEmpty(pDisplay_as))
                                {
                                    contact.display_as = pDisplay_as = ReadRowValue(StringTable.GetText458(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pDisplay_as))
                                {
                                    contact.display_as = pDisplay_as = ReadRowValue(StringTable.GetText459(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pDisplay_as))
                                {
                                    contact.display_as = pDisplay_as = ReadRowValue(StringTable.GetText460(), messageHashtable);
                                }

                                // file_as1 comes from a single column with no fallback.
                                contact.file_as1 = pFile_as_str1 = ReadRowValue(StringTable.GetText461(), messageHashtable);

                                // file_as2 is read from the subject column only when file_as1 is
                                // empty, so at most one of the two is set from this row.
                                if (String.IsNullOrEmpty(pFile_as_str1))
                                {
                                    contact.file_as2 = ReadRowValue(StringTable.GetText423(), messageHashtable);
                                }

                                // email1 tries GetText462 through GetText468, then two repeated
                                // columns, then GetText469. Only after that does the end of the
                                // branch turn to addressList.
                                contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText462(), messageHashtable);

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText463(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText464(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText465(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText466(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText467(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText468(), messageHashtable);
                                }

                                // These two retries read columns already tried above, so they
                                // never change pEmail1.
                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText463(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText465(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail1))
                                {
                                    contact.email1 = pEmail1 = ReadRowValue(StringTable.GetText469(), messageHashtable);
                                }

                                // email2 starts with the same column as email1's first candidate,
                                // so both can hold the same value.
                                contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText462(), messageHashtable);

                                // email2 tries eight columns in all. GetText468 and GetText467 are
                                // also email1 candidates, here in reverse order.
                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText470(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText448(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText471(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText472(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText468(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText467(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pEmail2))
                                {
                                    contact.email2 = pEmail2 = ReadRowValue(StringTable.GetText473(), messageHashtable);
                                }

                                // email3 is read here; a second column further down is read only
                                // when this one is empty.
                                contact.email3 = pEmail3 = ReadRowValue(StringTable.GetText474(), messageHashtable);

                                // birthday goes through ParseFileTimeValue only when the column is
                                // non-empty. An empty column stays as ReadRowValue returned it and
                                // never reaches the parser.
                                contact.birthday = ReadRowValue(StringTable.GetText475(), messageHashtable);
                                if (!String.IsNullOrEmpty(contact.birthday))
                                {
                                    contact.birthday = ParseFileTimeValue(contact.birthday, StringTable.GetText428());
                                }

                                // anniversary follows the same rule as birthday.
                                contact.anniversary = ReadRowValue(StringTable.GetText476(), messageHashtable);
                                if (!String.IsNullOrEmpty(contact.anniversary))
                                {
                                    contact.anniversary = ParseFileTimeValue(contact.anniversary, StringTable.GetText428());
                                }

                                // display_as2 has three candidate columns.
                                contact.display_as2 = pDisplay_as2 = ReadRowValue(StringTable.GetText477(), messageHashtable);

                                if (String.IsNullOrEmpty(pDisplay_as2))
                                {
                                    contact.display_as2 = pDisplay_as2 = ReadRowValue(StringTable.GetText478(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pDisplay_as2))
                                {
                                    contact.display_as2 = pDisplay_as2 = ReadRowValue(StringTable.GetText479(), messageHashtable);
                                }

                                // pEmail3 still holds the first email3 column's value here,
                                // because none of the reads in between assign it.
                                if (String.IsNullOrEmpty(pEmail3))
                                {
                                    contact.email3 = pEmail3 = ReadRowValue(StringTable.GetText480(), messageHashtable);
                                }

                                // displayas3, state, city, country and job title each come from a
                                // single column with no fallback.
                                contact.displayas3 = ReadRowValue(StringTable.GetText481(), messageHashtable);
                                contact.state = ReadRowValue(StringTable.GetText482(), messageHashtable);
                                contact.city = ReadRowValue(StringTable.GetText483(), messageHashtable);
                                contact.country = ReadRowValue(StringTable.GetText484(), messageHashtable);
                                contact.job_title = ReadRowValue(StringTable.GetText485(), messageHashtable);
                                contact.mobile_no = pMobile_phone = ReadRowValue(StringTable.GetText486(), messageHashtable);
                                // The retry reads the same column again, so mobile_no cannot
                                // change.
                                if (String.IsNullOrEmpty(pMobile_phone))
                                {
                                    contact.mobile_no = pMobile_phone = ReadRowValue(StringTable.GetText486(), messageHashtable);
                                }

                                // The home address has three candidate columns.
                                contact.home_address = pHome_address = ReadRowValue(StringTable.GetText487(), messageHashtable);

                                if (String.IsNullOrEmpty(pHome_address))
                                {
                                    contact.home_address = pHome_address = ReadRowValue(StringTable.GetText488(), messageHashtable);
                                }

                                if (String.IsNullOrEmpty(pHome_address))
                                {
                                    contact.home_address = pHome_address = ReadRowValue(StringTable.GetText489(), messageHashtable);
                                }

                                // The home street has two candidate columns.
                                contact.home_address_street = pHome_address_street = ReadRowValue(StringTable.GetText490(), messageHashtable);

                                if (String.IsNullOrEmpty(pHome_address_street))
                                {
                                    contact.home_address_street = pHome_address_street = ReadRowValue(StringTable.GetText491(), messageHashtable);
                                }

                                // The other home address parts each use a single column.
                                contact.home_address_state = ReadRowValue(StringTable.GetText492(), messageHashtable);
                                contact.home_address_city = ReadRowValue(StringTable.GetText493(), messageHashtable);
                                contact.home_address_postal_code = ReadRowValue(StringTable.GetText494(), messageHashtable);
                                contact.home_address_country = ReadRowValue(StringTable.GetText495(), messageHashtable);
                                // The home phone has two candidate columns.
                                contact.home_phone = pHome_phone = ReadRowValue(StringTable.GetText496(), messageHashtable);

                                if (String.IsNullOrEmpty(pHome_phone))
                                {
                                    contact.home_phone = pHome_phone = ReadRowValue(StringTable.GetText497(), messageHashtable);
                                }

                                // The business address and street each come from a single column.
                                contact.business_address = ReadRowValue(StringTable.GetText498(), messageHashtable);
                                contact.business_street = ReadRowValue(StringTable.GetText499(), messageHashtable);
                                // The business city has two candidate columns.
                                contact.business_city = pBusiness_city = ReadRowValue(StringTable.GetText500(), messageHashtable);

                                if (String.IsNullOrEmpty(pBusiness_city))
                                {
                                    contact.business_city = pBusiness_city = ReadRowValue(StringTable.GetText501(), messageHashtable);
                                }

                                // The business state has two candidate columns.
                                contact.business_state = pBusiness_state = ReadRowValue(StringTable.GetText502(), messageHashtable);

                                if (String.IsNullOrEmpty(pBusiness_state))
                                {
                                    contact.business_state = pBusiness_state = ReadRowValue(StringTable.GetText503(), messageHashtable);
                                }

                                // The business postal code has two candidate columns here and a
                                // third, read after the country.
                                contact.business_postal_code = pBusiness_postal_code = ReadRowValue(StringTable.GetText504(), messageHashtable);

                                if (String.IsNullOrEmpty(pBusiness_postal_code))
                                {
                                    contact.business_postal_code = pBusiness_postal_code = ReadRowValue(StringTable.GetText505(), messageHashtable);
                                }

                                // The business country has two candidate columns.
                                contact.business_country = pBusiness_country = ReadRowValue(StringTable.GetText506(), messageHashtable);

                                if (String.IsNullOrEmpty(pBusiness_country))
                                {
                                    contact.business_country = pBusiness_country = ReadRowValue(StringTable.GetText507(), messageHashtable);
                                }

                                // A third column for business_postal_code, read only when the
                                // two above are empty.
                                if (String.IsNullOrEmpty(pBusiness_postal_code))
                                {
                                    contact.business_postal_code = pBusiness_postal_code = ReadRowValue(StringTable.GetText508(), messageHashtable);
                                }

                                // The remaining contact fields each read a single column with no
                                // fallback.
                                contact.business_phone = ReadRowValue(StringTable.GetText509(), messageHashtable);
                                contact.business_phone2 = ReadRowValue(StringTable.GetText510(), messageHashtable);
                                contact.business_fax_number = ReadRowValue(StringTable.GetText511(), messageHashtable);
                                contact.personal_homepage = ReadRowValue(StringTable.GetText512(), messageHashtable);
                                contact.business_homepage = ReadRowValue(StringTable.GetText513(), messageHashtable);
                                contact.company_name = ReadRowValue(StringTable.GetText514(), messageHashtable);
                                contact.title_nick_name = ReadRowValue(StringTable.GetText515(), messageHashtable);
                                contact.nickname = ReadRowValue(StringTable.GetText516(), messageHashtable);
                                contact.initials = ReadRowValue(StringTable.GetText517(), messageHashtable);
                                contact.middle_name = ReadRowValue(StringTable.GetText518(), messageHashtable);
                                contact.last_name = ReadRowValue(StringTable.GetText519(), messageHashtable);
                                contact.first_name = ReadRowValue(StringTable.GetText520(), messageHashtable);
                                contact.suffix = ReadRowValue(StringTable.GetText521(), messageHashtable);
                                // categories shares the GetText449 column with the task category.
                                contact.categories = ReadRowValue(StringTable.GetText449(), messageHashtable);
                                contact.office_location = ReadRowValue(StringTable.GetText522(), messageHashtable);
                                contact.department = ReadRowValue(StringTable.GetText523(), messageHashtable);
                                contact.profession = ReadRowValue(StringTable.GetText524(), messageHashtable);
                                contact.otherphoneno = ReadRowValue(StringTable.GetText525(), messageHashtable);
                                contact.otherfaxno = ReadRowValue(StringTable.GetText526(), messageHashtable);
                                contact.homephone2 = ReadRowValue(StringTable.GetText527(), messageHashtable);
                                contact.fallowupflag = ReadRowValue(StringTable.GetText528(), messageHashtable);

                                // Empty email slots are filled from the recovered recipient
                                // addresses in order: index 0 for email1, 1 for email2, 2 for
                                // email3. This only happens when the recipients came from the
                                // address columns, because the MIME path never adds to
                                // addressList.
                                if (String.IsNullOrEmpty(pEmail1) && addressList.Count > 0)
                                {
                                    // Index 0 is the first address kept from the first address
                                    // column that gave any.
                                    contact.email1 = addressList[0];
                                }

                                // email2 takes the second address only when at least two were
                                // recovered. For example, with two addresses and email1 already
                                // filled from its columns, email2 still gets the second one, and
                                // the first address goes to no slot.
                                if (String.IsNullOrEmpty(pEmail2) && addressList.Count > 1)
                                {
                                    contact.email2 = addressList[1];
                                }

                                // email3 needs at least three recovered addresses.
                                if (String.IsNullOrEmpty(pEmail3) && addressList.Count > 2)
                                {
                                    contact.email3 = addressList[2];
                                }

                                // contact is set even when every column was empty.
                                msgInfo.contact = contact;
                            }


                            // Attachments are saved only after all type-specific fields are
                            // filled. A non-null list, even an empty one, is handed to
                            // SaveAttachments.
                            if (msgInfo.message_attachments != null)
                            {
                                // This is called once per item, after the row has been fully read.
                                // It receives the same list object that is stored on msgInfo.
                                SaveAttachments(msgInfo.message_attachments);
                            }

                        }
                    }
                }
            }

            // Always reached for a non-null header, so even an item whose row lookup failed gets
            // an empty messageInfo. A null header is left alone.
            if (mailmessageheader != null)
            {
                mailmessageheader.messageInfo = msgInfo;
            }
        }
        #endregion
    }
}
