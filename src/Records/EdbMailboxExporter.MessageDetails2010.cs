/*
 * Fills in one message header's details from a database table. PopulateMessage finds the folder's
 * item table and picks a column list by the header's message type. It then seeks the rows keyed by
 * the header's id and turns them into a dramezo.ESEmessageInfo that is attached to the header.
 * When the row holds MIME text, that text is written to a file under the export path and reloaded
 * as a Document, which supplies To, Cc and Bcc. Otherwise recipients are rebuilt from up to three
 * recipient columns, each passed through HexToUtf8. Bodies, attachment ids and, by type, an
 * appointment, task or contact record are then read through ordered column fallbacks, and
 * attachments are saved last through SaveAttachmentsByTable.
 */
using Aspose.Email.Mapi;
using Microsoft.Isam.Esent.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using dramezo;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {
        /// <summary>
        /// Reads the stored row for header.message_header_id and writes the results back into
        /// header: message_to, message_cc, message_bcc, message_emlPath and messageInfo. A null
        /// header skips all work, including the table lookup. The method returns nothing. A missing
        /// table, a null column list, null rows or a null row list each end the reading early, and
        /// the header then gets an ESEmessageInfo with no fields read.
        /// </summary>
        public void PopulateMessage(MailBoxMessageHeader header, MailboxFolder folder, dramezo.Mailbox mailbox)
        {
            // The three raw body strings are kept in locals as well as on messageInfo, because the
            // decode step below tests the raw column values after messageInfo has already been
            // given them.
            string htmlBody = null;
            string rtfBody = null;
            string textBody = null;
            // Each of these locals starts at the StringTable.GetText2 value and is overwritten by
            // the reads further down. In the branches that use them, the same assignment also
            // fills the matching model field, and the local then drives the emptiness test that
            // decides whether the next fallback column is tried.
            var attachmentIds = StringTable.GetText2();
            var fullName = StringTable.GetText2();
            var displayAs = StringTable.GetText2();
            var fileAs1 = StringTable.GetText2();
            var fileAs2 = StringTable.GetText2();
            var email1 = StringTable.GetText2();
            var email2 = StringTable.GetText2();
            var displayAs2 = StringTable.GetText2();
            var state = StringTable.GetText2();
            var city = StringTable.GetText2();
            var country = StringTable.GetText2();
            var jobTitle = StringTable.GetText2();
            var mobileNo = StringTable.GetText2();
            var homeAddress = StringTable.GetText2();
            var businessStreet = StringTable.GetText2();
            var businessCountry = StringTable.GetText2();
            var businessPostalCode = StringTable.GetText2();
            var businessFaxNumber = StringTable.GetText2();
            var homePhone = StringTable.GetText2();
            var personalHomepage = StringTable.GetText2();
            var businessHomepage = StringTable.GetText2();
            var companyName = StringTable.GetText2();
            var businessAddress = StringTable.GetText2();
            var middleName = StringTable.GetText2();
            var lastName = StringTable.GetText2();
            var firstName = StringTable.GetText2();
            var businessPhone = StringTable.GetText2();
            var businessState = StringTable.GetText2();
            var businessCity = StringTable.GetText2();
            var initials = StringTable.GetText2();
            var homeStreet = StringTable.GetText2();
            var homeState = StringTable.GetText2();
            var homeCity = StringTable.GetText2();
            var homePostalCode = StringTable.GetText2();
            var homeCountry = StringTable.GetText2();
            var businessPhone2 = StringTable.GetText2();
            var categories = StringTable.GetText2();
            var titleNickName = StringTable.GetText2();
            var officeLocation = StringTable.GetText2();
            var nickname = StringTable.GetText2();
            var department = StringTable.GetText2();
            var suffix = StringTable.GetText2();
            var profession = StringTable.GetText2();
            var otherPhoneNo = StringTable.GetText2();
            var otherFaxNo = StringTable.GetText2();
            var homePhone2 = StringTable.GetText2();
            var followUpFlag = StringTable.GetText2();
            var email3 = StringTable.GetText2();
            var displayAs3 = StringTable.GetText2();
            var contactSubject = StringTable.GetText2();
            var showAs = StringTable.GetText2();
            var appointmentSubject = StringTable.GetText2();
            var timeZone = StringTable.GetText2();
            var location = StringTable.GetText2();
            var startTime = StringTable.GetText2();
            var endTime = StringTable.GetText2();
            // Set only in the branch that finds MIME text and loads it back from disk; it stays
            // null on every other path.
            Document mimeMessage = null;
            // Holds the recipient addresses gathered on the path without MIME text. Insertion
            // order matters, because the contact branch takes entries 0, 1 and 2 as fallbacks for
            // email1, email2 and email3.
            List<string> LstemailAddress = new List<string>();
            // Created before the header check, so a non-null header's messageInfo is always
            // assigned a fresh object at the end, even when no row is read.
            var messageInfo = new dramezo.ESEmessageInfo();
            if (header != null)
            {
                // tableName starts at the GetText2 value. When the lookup succeeds it is replaced
                // by mailItemTableInfo.Table_Name, so the seek, the indexed export and the
                // attachment saving all use the name the lookup returned, not the one built here.
                var tableName = StringTable.GetText2();
                Esedb_table_info mailItemTableInfo = null;
                // The form of the lookup depends on whether GetTempPath() equals the
                // StringTable.GetText286 value. If it does, the GetText529 prefix and the folder's
                // table_name are joined into one name and passed with the GetText2 value as the
                // second argument. Otherwise the prefix and the folder name are passed to
                // FindTableInfo as two separate arguments.
                if (GetTempPath() == StringTable.GetText286())
                {
                    tableName = StringTable.GetText529() + folder.table_name;
                    mailItemTableInfo = FindTableInfo(tableName, StringTable.GetText2());
                }
                else
                {
                    mailItemTableInfo = FindTableInfo(StringTable.GetText529(), folder.table_name);
                }

                // A null result from FindTableInfo ends the reading for this header; nothing but
                // the fresh messageInfo is attached at the end.
                if (mailItemTableInfo != null)
                {
                    tableName = mailItemTableInfo.Table_Name;
                    List<ColumnInfo> msgColInfo = null;
                    // The column list is chosen by comparing the lower-cased message_type with
                    // four StringTable values. A type that matches none of them gets the same list
                    // as the GetText385 case. ToLower throws on a null string, so every header
                    // reaching this point must carry a message_type.
                    if(header.message_type.ToLower()==StringTable.GetText385())
                    {
                        // Split(',') turns the comma-separated constant into separate column
                        // names. No trimming is done, so any spaces around the commas stay part of
                        // the names handed to GetTableColumns.
                        msgColInfo = GetTableColumns(tableName, DatabaseHeaderInfo.MESSAGE_20032007_COLUMN.Split(','));
                    }
                    else if (header.message_type.ToLower() == StringTable.GetText387())
                    {
                        msgColInfo = GetTableColumns(tableName, DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_CONTACT.Split(','));
                    }
                    else if (header.message_type.ToLower() == StringTable.GetText198())
                    {
                        msgColInfo = GetTableColumns(tableName, DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_APPOINTMENT.Split(','));
                    }
                    else if(header.message_type.ToLower() == StringTable.GetText199())
                    {
                        msgColInfo = GetTableColumns(tableName, DatabaseHeaderInfo.MESSAGE_20032007_COLUMN_TASK.Split(','));
                    }
                    else
                    {
                        // Default column list for types outside the four compared values; it is
                        // the same list used for the GetText385 type.
                        msgColInfo = GetTableColumns(tableName, DatabaseHeaderInfo.MESSAGE_20032007_COLUMN.Split(','));
                    }

                    // GetTableColumns may return null, in which case no row is sought and
                    // header.messageInfo ends up with no fields read.
                    if (msgColInfo != null)
                    {
                        // Reads the rows whose GetText530 key equals header.message_header_id,
                        // limited to the columns in msgColInfo. The Rows of the result feed every
                        // ReadRowValue call below.
                        Esedb_Data_Rows msgData = SeekRows(tableName, msgColInfo, true, StringTable.GetText530(), header.message_header_id);

                        // Runs right after the seek and before msgData is checked, so it is called
                        // for this header even when SeekRows returned null. It gets the current
                        // session and database id, the same table name, key column and id, and the
                        // GetText531 value.
                        ExportIndexedRecords(GetSession(), GetDatabaseId(), tableName, StringTable.GetText531(), header.message_header_id, StringTable.GetText530());

                        // Both msgData and its Rows list must be non-null before any field is
                        // read; if either is null, messageInfo stays without field values.
                        if (msgData != null)
                        {
                            List<Hashtable> table_rows = msgData.Rows;
                            if (table_rows != null)
                            {
                                // A non-empty value in the GetText390 column selects the MIME path
                                // in the else branch. An empty or missing value selects the
                                // rebuilding of recipients from separate columns in the first
                                // branch.
                                string mimeText = ReadRowValue(StringTable.GetText390(), table_rows);
                                if (string.IsNullOrEmpty(mimeText))
                                {
                                    // First recipient source. Its value goes through HexToUtf8
                                    // before splitting, and the converted string is checked for
                                    // emptiness again before it is used.
                                    string emailto = ReadRowValue(StringTable.GetText391(), table_rows);
                                    if (!string.IsNullOrEmpty(emailto))
                                    {
                                        emailto = HexToUtf8(emailto);
                                        if (!string.IsNullOrEmpty(emailto))
                                        {
                                            // The string is cut at four StringTable separators
                                            // with StringSplitOptions.None. Adjacent separators
                                            // therefore produce empty pieces, and the emptiness
                                            // check on the next step skips them.
                                            string[] eto = emailto.Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);
                                            foreach (string etoStr in eto)
                                            {
                                                if (!string.IsNullOrEmpty(etoStr))
                                                {
                                                    // Each piece is normalised in a fixed order. The
                                                    // GetText396 text becomes GetText397. Then, if the
                                                    // piece contains the GetText398 text, GetText399
                                                    // occurrences are replaced with the GetText2 value;
                                                    // otherwise they are replaced with the GetText296
                                                    // value. Only after this does ExtractMatches pull
                                                    // address strings out of the result.
                                                    var exchangeAdd = etoStr.Replace(StringTable.GetText396(), StringTable.GetText397());
                                                    if (exchangeAdd.Contains(StringTable.GetText398()))
                                                    {
                                                        exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText2());
                                                    }
                                                    else
                                                    {
                                                        exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText296());
                                                    }

                                                    if (!string.IsNullOrEmpty(exchangeAdd))
                                                    {

                                                        // ExtractMatches may return null or an empty list;
                                                        // both cases add nothing and the loop moves on to
                                                        // the next piece.
                                                        List<string> addresses = ExtractMatches(exchangeAdd);
                                                        if (addresses != null && addresses.Count > 0)
                                                        {
                                                            foreach (string address in addresses)
                                                            {
                                                                if (!string.IsNullOrEmpty(address))
                                                                {
                                                                    // ContainsAddress is consulted before every add, so
                                                                    // an address already collected from an earlier
                                                                    // piece, or from an earlier source when the later
                                                                    // sources run, is not added twice.
                                                                    if (!ContainsAddress(LstemailAddress, address))
                                                                    {
                                                                        // An address whose lower-cased form contains the
                                                                        // GetText400 text is rewritten. GetText397 and
                                                                        // GetText400 are both replaced with the GetText291
                                                                        // value, and the GetText293 value is appended unless
                                                                        // the last character already equals GetText294.
                                                                        // Addresses without that text are added exactly as
                                                                        // ExtractMatches returned them.
                                                                        if (address.ToLower().Contains(StringTable.GetText400()))
                                                                        {
                                                                            var convertE = address.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                                            convertE = convertE.Replace(StringTable.GetText400(), StringTable.GetText291());
                                                                            // Substring(Length - 1, 1) takes the final character
                                                                            // as a one-character string for comparison with the
                                                                            // GetText294 value.
                                                                            if (convertE.Substring(convertE.Length - 1, 1) != StringTable.GetText294())
                                                                            {
                                                                                convertE += StringTable.GetText293();
                                                                            }

                                                                            LstemailAddress.Add(convertE);
                                                                        }
                                                                        else
                                                                        {
                                                                            LstemailAddress.Add(address);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Second recipient source, read only when the first one
                                    // produced no addresses at all. The HexToUtf8 conversion,
                                    // splitting, normalising, dedup and rewriting steps are the
                                    // same as for the first source.
                                    if (LstemailAddress.Count == 0)
                                    {
                                        string emailtoStd = ReadRowValue(StringTable.GetText401(), table_rows);
                                        if (!string.IsNullOrEmpty(emailtoStd))
                                        {
                                            emailtoStd = HexToUtf8(emailtoStd);
                                            if (!string.IsNullOrEmpty(emailtoStd))
                                            {
                                                // Same four separators as the first source, so
                                                // pieces are cut the same way whichever column
                                                // supplied the string.
                                                string[] etoS = emailtoStd.Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);
                                                foreach (string etoSStr in etoS)
                                                {
                                                    if (!string.IsNullOrEmpty(etoSStr))
                                                    {
                                                        var exchangeAdd = etoSStr.Replace(StringTable.GetText396(), StringTable.GetText397());
                                                        if (exchangeAdd.Contains(StringTable.GetText398()))
                                                        {
                                                            exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText2());
                                                        }
                                                        else
                                                        {
                                                            exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText296());
                                                        }

                                                        if (!string.IsNullOrEmpty(exchangeAdd))
                                                        {
                                                            List<string> addresses = ExtractMatches(exchangeAdd);
                                                            if (addresses != null && addresses.Count > 0)
                                                            {
                                                                foreach (string address in addresses)
                                                                {
                                                                    if (!string.IsNullOrEmpty(address))
                                                                    {
                                                                        if (!ContainsAddress(LstemailAddress, address))
                                                                        {
                                                                            if (address.ToLower().Contains(StringTable.GetText400()))
                                                                            {
                                                                                var convertE = address.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                                                convertE = convertE.Replace(StringTable.GetText400(), StringTable.GetText291());

                                                                                if (convertE.Substring(convertE.Length - 1, 1) != StringTable.GetText294())
                                                                                {
                                                                                    convertE += StringTable.GetText293();
                                                                                }

                                                                                LstemailAddress.Add(convertE);
                                                                            }
                                                                            else
                                                                            {
                                                                                LstemailAddress.Add(address);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Third recipient source, used only when neither earlier
                                    // source produced an address. The three blocks repeat
                                    // identical steps, so a change to the normalising or rewriting
                                    // must be made in all three, or results will differ by the
                                    // column an address came from.
                                    if (LstemailAddress.Count == 0)
                                    {
                                        string emailccStd = ReadRowValue(StringTable.GetText402(), table_rows);
                                        if (!string.IsNullOrEmpty(emailccStd))
                                        {
                                            emailccStd = HexToUtf8(emailccStd);
                                            if (!string.IsNullOrEmpty(emailccStd))
                                            {
                                                string[] etoS = emailccStd.Split(new string[] { StringTable.GetText392(), StringTable.GetText393(), StringTable.GetText394(), StringTable.GetText395() }, StringSplitOptions.None);
                                                foreach (string etoSStr in etoS)
                                                {
                                                    if (!string.IsNullOrEmpty(etoSStr))
                                                    {
                                                        var exchangeAdd = etoSStr.Replace(StringTable.GetText396(), StringTable.GetText397());
                                                        if (exchangeAdd.Contains(StringTable.GetText398()))
                                                        {
                                                            exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText2());
                                                        }
                                                        else
                                                        {
                                                            exchangeAdd = exchangeAdd.Replace(StringTable.GetText399(), StringTable.GetText296());
                                                        }

                                                        if (!string.IsNullOrEmpty(exchangeAdd))
                                                        {
                                                            List<string> addresses = ExtractMatches(exchangeAdd);
                                                            if (addresses != null && addresses.Count > 0)
                                                            {
                                                                foreach (string address in addresses)
                                                                {
                                                                    if (!string.IsNullOrEmpty(address))
                                                                    {
                                                                        if (!ContainsAddress(LstemailAddress, address))
                                                                        {
                                                                            if (address.ToLower().Contains(StringTable.GetText400()))
                                                                            {
                                                                                var convertE = address.Replace(StringTable.GetText397(), StringTable.GetText291());
                                                                                convertE = convertE.Replace(StringTable.GetText400(), StringTable.GetText291());

                                                                                if (convertE.Substring(convertE.Length - 1, 1) != StringTable.GetText294())
                                                                                {
                                                                                    convertE += StringTable.GetText293();
                                                                                }

                                                                                LstemailAddress.Add(convertE);
                                                                            }
                                                                            else
                                                                            {
                                                                                LstemailAddress.Add(address);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // message_to is overwritten only when at least one address was
                                    // found, with the entries joined by the GetText295 value.
                                    // Otherwise any value already on the header stays. Cc and Bcc
                                    // are not set on this path.
                                    if (LstemailAddress.Count > 0)
                                    {
                                        header.message_to = String.Join(StringTable.GetText295(), LstemailAddress.ToArray());
                                    }
                                }
                                else
                                {
                                    // The export directory is created on demand before the file is
                                    // written; Directory.CreateDirectory also creates any missing
                                    // parent folders.
                                    if (!Directory.Exists(GetExportPath()))
                                    {
                                        Directory.CreateDirectory(GetExportPath());
                                    }

                                    // The file name carries the message's id, so each header's
                                    // path keeps its own message text.
                                    var emailSavedPath = Path.ChangeExtension(GetExportPath() + StringTable.GetText404(), header.message_header_id + Path.GetExtension(StringTable.GetText404()));

                                    // Path.ChangeExtension takes header.message_header_id plus the
                                    // extension of GetText404 as the new extension, so the id
                                    // lands between the base name and the extension. For example,
                                    // a joined path ending in m.x with id 42 gives m.42.x.
                                    // GetExportPath() and GetText404 are joined with plain
                                    // concatenation, so the directory separator must come from one
                                    // of them. Any existing file with that name is removed before
                                    // writing.
                                    if (File.Exists(emailSavedPath))
                                    {
                                        File.Delete(emailSavedPath);
                                    }

                                    // WriteAllText uses the default UTF-8 encoding, and Document.FromFile
                                    // reads the text back from this path.
                                    File.WriteAllText(emailSavedPath, mimeText);

                                    // Document.FromFile parses the file just written. A null
                                    // result leaves emlPath, MimeMessage and the three address
                                    // fields unset, and the body and type reads below still run.
                                    mimeMessage = Document.FromFile(emailSavedPath);
                                    if (mimeMessage != null)
                                    {
                                        // message_emlPath records where the MIME text was written;
                                        // this method does not delete the file, so it stays on
                                        // disk after the method returns.
                                        header.message_emlPath = emailSavedPath;
                                        messageInfo.MimeMessage = mimeMessage;

                                        // To, Cc and Bcc are each copied only when the root part
                                        // has that list, so a missing list leaves the header's
                                        // earlier value in place. LstemailAddress stays empty on
                                        // this path, so the contact email fallbacks further down
                                        // add nothing for rows that carry MIME text.
                                        if (mimeMessage.Root().To != null)
                                        {
                                            header.message_to = mimeMessage.Root().To.ToAddressListString();
                                        }

                                        if (mimeMessage.Root().Cc != null)
                                        {
                                            header.message_cc = mimeMessage.Root().Cc.ToAddressListString();
                                        }

                                        if (mimeMessage.Root().Bcc != null)
                                        {
                                            header.message_bcc = mimeMessage.Root().Bcc.ToAddressListString();
                                        }
                                    }
                                }


                                // All three raw bodies are stored first. Then only the first
                                // non-empty one, in html, rtf, text order, is decoded, and the
                                // other two keep their raw column values. Example: with html empty
                                // and rtf and text both present, rtf_body is replaced by the
                                // DecodeString output, while txt_body keeps the raw text exactly
                                // as it was read.
                                messageInfo.html_body = htmlBody = ReadRowValue(StringTable.GetText405(), table_rows);
                                messageInfo.rtf_body = rtfBody = ReadRowValue(StringTable.GetText406(), table_rows);
                                messageInfo.txt_body = textBody = ReadRowValue(StringTable.GetText407(), table_rows);

                                if (!string.IsNullOrEmpty(htmlBody))
                                {
                                    // The HTML column value is passed through HexToUtf8 before it
                                    // is stored, replacing the raw value set just above.
                                    messageInfo.html_body = HexToUtf8(htmlBody);
                                }
                                else if (!string.IsNullOrEmpty(rtfBody))
                                {
                                    // The RTF column value is passed through DecodeString with
                                    // false as its second argument; this branch runs only when the
                                    // HTML value is empty.
                                    messageInfo.rtf_body = DecodeString(rtfBody, false);
                                }
                                else if (!string.IsNullOrEmpty(textBody))
                                {
                                    // The plain-text body is used as stored, except that
                                    // GetText399 occurrences are replaced with the GetText2 value,
                                    // the same replacement used on recipient pieces that contain
                                    // GetText398.
                                    messageInfo.txt_body = textBody.Replace(StringTable.GetText399(), StringTable.GetText2());
                                }
                                else
                                {
                                    // When all three body columns are empty, txt_body falls back
                                    // to header.short_body, so the message keeps the short body
                                    // that was read before this method ran.
                                    messageInfo.txt_body = header.short_body;
                                }


                                // The null check on message_attachments keeps an attachment list
                                // already present on messageInfo from being rebuilt. An empty or
                                // missing column value leaves message_attachments untouched, and
                                // the saving step below is then skipped.
                                attachmentIds = ReadRowValue(StringTable.GetText408(), table_rows);
                                if (!string.IsNullOrEmpty(attachmentIds) && messageInfo.message_attachments == null)
                                {
                                    // Three replacements run in a fixed order before the split on
                                    // commas: GetText409 becomes GetText410, GetText411 becomes
                                    // GetText295, and GetText412 becomes GetText413. Reordering
                                    // them can change the result when one replacement's output
                                    // contains another's search text.
                                    attachmentIds = attachmentIds.Replace(StringTable.GetText409(), StringTable.GetText410());
                                    attachmentIds = attachmentIds.Replace(StringTable.GetText411(), StringTable.GetText295());
                                    attachmentIds = attachmentIds.Replace(StringTable.GetText412(), StringTable.GetText413());

                                    // Only pieces of at least 16 characters become attachments,
                                    // and each keeps only its first 16 characters as
                                    // attachment_id. A 20-character piece loses its last 4
                                    // characters, and a 10-character piece is skipped. If no piece
                                    // qualifies, the list stays empty but is still assigned to
                                    // messageInfo.
                                    string[] attachmentIdParts = attachmentIds.Split(',');
                                    List<clsAttachment> attachments = new List<clsAttachment>();
                                    foreach (string idPart in attachmentIdParts)
                                    {
                                        if (!string.IsNullOrEmpty(idPart) && idPart.Length >= 16)
                                        {
                                            clsAttachment attachment = new clsAttachment();
                                            attachment.attachment_id = idPart.Substring(0, 16);
                                            attachments.Add(attachment);
                                        }
                                    }
                                    messageInfo.message_attachments = attachments;
                                }


                                // The appointment check is a separate if rather than part of the
                                // task and contact chain below. Timezone candidates are the five
                                // columns GetText414 to GetText418, tried in order until one
                                // returns a non-empty value.
                                if (header.message_type.ToLower() == StringTable.GetText198())
                                {
                                    clsAppointment appointment_NEW = new clsAppointment();
                                    appointment_NEW.appointment_timezone = timeZone = ReadRowValue(StringTable.GetText414(), table_rows);
                                    if (string.IsNullOrEmpty(timeZone))
                                    {
                                        appointment_NEW.appointment_timezone = timeZone = ReadRowValue(StringTable.GetText415(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(timeZone))
                                    {
                                        appointment_NEW.appointment_timezone = timeZone = ReadRowValue(StringTable.GetText416(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(timeZone))
                                    {
                                        appointment_NEW.appointment_timezone = timeZone = ReadRowValue(StringTable.GetText417(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(timeZone))
                                    {
                                        appointment_NEW.appointment_timezone = timeZone = ReadRowValue(StringTable.GetText418(), table_rows);
                                    }
                                    // Location is tried in four columns, GetText419 to GetText422,
                                    // in order; the first non-empty value is kept.
                                    appointment_NEW.appointment_location = location = ReadRowValue(StringTable.GetText419(), table_rows);
                                    if (string.IsNullOrEmpty(location))
                                    {
                                        appointment_NEW.appointment_location = location = ReadRowValue(StringTable.GetText420(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(location))
                                    {
                                        appointment_NEW.appointment_location = location = ReadRowValue(StringTable.GetText421(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(location))
                                    {
                                        appointment_NEW.appointment_location = location = ReadRowValue(StringTable.GetText422(), table_rows);
                                    }
                                    // The subject comes from the single GetText423 column; if that
                                    // is empty, the fallback to header.message_subject further
                                    // down applies. Show-as is tried in three columns, GetText424
                                    // to GetText426.
                                    appointment_NEW.appointment_subject = appointmentSubject = ReadRowValue(StringTable.GetText423(), table_rows);
                                    appointment_NEW.appointment_showas = showAs = ReadRowValue(StringTable.GetText424(), table_rows);
                                    if (string.IsNullOrEmpty(showAs))
                                    {
                                        appointment_NEW.appointment_showas = showAs = ReadRowValue(StringTable.GetText425(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(showAs))
                                    {
                                        appointment_NEW.appointment_showas = showAs = ReadRowValue(StringTable.GetText426(), table_rows);
                                    }
                                    // Each start-time candidate is read and at once passed through
                                    // ParseFileTimeValue with the GetText428 value. The emptiness
                                    // test then runs on the parsed result, so a column whose
                                    // parsed result is empty lets the next one be tried. Ten
                                    // columns are tried in all: GetText427, then GetText429
                                    // through GetText437.
                                    appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText427(), table_rows);
                                    appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText429(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText430(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText431(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText432(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText433(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText434(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText435(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText436(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(startTime))
                                    {
                                        appointment_NEW.appointment_start = startTime = ReadRowValue(StringTable.GetText437(), table_rows);
                                        appointment_NEW.appointment_start = startTime = ParseFileTimeValue(startTime, StringTable.GetText428());
                                    }
                                    // The end time follows the same read-then-parse pattern over
                                    // nine columns, GetText438 through GetText446. GetText439 is
                                    // also the first due-date column in the task branch, and
                                    // GetText434 serves both as a start candidate here and as the
                                    // task reminder column.
                                    appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText438(), table_rows);
                                    appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText439(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText440(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText441(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText442(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText443(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText444(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText445(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(endTime))
                                    {
                                        appointment_NEW.appointment_end = endTime = ReadRowValue(StringTable.GetText446(), table_rows);
                                        appointment_NEW.appointment_end = endTime = ParseFileTimeValue(endTime, StringTable.GetText428());
                                    }
                                    // An appointment with no subject column value takes the
                                    // header's subject, so the calendar entry has a subject
                                    // whenever the header has one.
                                    if (string.IsNullOrEmpty(appointment_NEW.appointment_subject))
                                    {
                                        appointment_NEW.appointment_subject = header.message_subject;
                                    }
                                    // The finished appointment is stored as messageInfo.calendar;
                                    // its fields hold whatever the fallback chains found, and a
                                    // field whose chain found nothing stays empty.
                                    messageInfo.calendar = appointment_NEW;
                                }

                                // Task and contact form one if/else-if chain, so at most one of
                                // them is built for a header. message_type is lower-cased again
                                // for each comparison.
                                if (header.message_type.ToLower() == StringTable.GetText199())
                                {
                                    clsTask task_NEW = new clsTask();
                                    // The owner comes first from header.message_from, then from
                                    // the columns GetText447, GetText448 and GetText532, in that
                                    // order, stopping at the first non-empty value.
                                    task_NEW.task_owner = header.message_from;
                                    if (string.IsNullOrEmpty(task_NEW.task_owner))
                                    {
                                        task_NEW.task_owner = ReadRowValue(StringTable.GetText447(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_owner))
                                    {
                                        task_NEW.task_owner = ReadRowValue(StringTable.GetText448(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_owner))
                                    {
                                        task_NEW.task_owner = ReadRowValue(StringTable.GetText532(), table_rows);
                                    }
                                    // Category comes from the single GetText449 column, the same
                                    // column the contact branch reads for categories.
                                    task_NEW.task_category = ReadRowValue(StringTable.GetText449(), table_rows);
                                    // Task start uses the read-then-parse pattern over eight
                                    // columns: GetText450 to GetText453, then GetText533 to
                                    // GetText536. The parsed value decides whether the next column
                                    // is tried.
                                    task_NEW.task_start = ReadRowValue(StringTable.GetText450(), table_rows);
                                    task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText451(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText452(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText453(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText533(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText534(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText535(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_start))
                                    {
                                        task_NEW.task_start = ReadRowValue(StringTable.GetText536(), table_rows);
                                        task_NEW.task_start = ParseFileTimeValue(task_NEW.task_start, StringTable.GetText428());
                                    }
                                    // The due date is tried in five columns: GetText439,
                                    // GetText454, then GetText537 to GetText539. Each is parsed
                                    // with the same GetText428 value as the start times.
                                    task_NEW.task_due = ReadRowValue(StringTable.GetText439(), table_rows);
                                    task_NEW.task_due = ParseFileTimeValue(task_NEW.task_due, StringTable.GetText428());
                                    if (string.IsNullOrEmpty(task_NEW.task_due))
                                    {
                                        task_NEW.task_due = ReadRowValue(StringTable.GetText454(), table_rows);
                                        task_NEW.task_due = ParseFileTimeValue(task_NEW.task_due, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_due))
                                    {
                                        task_NEW.task_due = ReadRowValue(StringTable.GetText537(), table_rows);
                                        task_NEW.task_due = ParseFileTimeValue(task_NEW.task_due, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_due))
                                    {
                                        task_NEW.task_due = ReadRowValue(StringTable.GetText538(), table_rows);
                                        task_NEW.task_due = ParseFileTimeValue(task_NEW.task_due, StringTable.GetText428());
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_due))
                                    {
                                        task_NEW.task_due = ReadRowValue(StringTable.GetText539(), table_rows);
                                        task_NEW.task_due = ParseFileTimeValue(task_NEW.task_due, StringTable.GetText428());
                                    }
                                    // The reminder comes from the single GetText434 column, parsed
                                    // like the dates, and has no fallback column.
                                    task_NEW.task_reminder = ReadRowValue(StringTable.GetText434(), table_rows);
                                    task_NEW.task_reminder = ParseFileTimeValue(task_NEW.task_reminder, StringTable.GetText428());
                                    // Subject order: the GetText423 column, then
                                    // header.message_subject, then GetText540, and finally
                                    // GetText541 and GetText543 joined by the GetText542 value. C#
                                    // string concatenation treats null operands as empty, so the
                                    // last step does not throw when those columns are missing.
                                    task_NEW.task_subject = ReadRowValue(StringTable.GetText423(), table_rows);
                                    if (string.IsNullOrEmpty(task_NEW.task_subject))
                                    {
                                        task_NEW.task_subject = header.message_subject;
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_subject))
                                    {
                                        task_NEW.task_subject = ReadRowValue(StringTable.GetText540(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(task_NEW.task_subject))
                                    {
                                        task_NEW.task_subject = ReadRowValue(StringTable.GetText541(), table_rows) + StringTable.GetText542() + ReadRowValue(StringTable.GetText543(), table_rows);
                                    }
                                    // The task is stored on messageInfo.task. Owner and subject
                                    // may still be empty when none of their sources held a value.
                                    messageInfo.task = task_NEW;
                                }
                                else if (header.message_type.ToLower() == StringTable.GetText387())
                                {
                                    // The contact's fields are each filled from one or more
                                    // columns, tried in order until a non-empty value appears.
                                    // Each local is kept so that the email checks at the end can
                                    // test what the columns gave.
                                    clsContact contact_NEW = new clsContact();
                                    // Full name is tried in two columns, GetText455 then
                                    // GetText456.
                                    contact_NEW.fullname = fullName = ReadRowValue(StringTable.GetText455(), table_rows);
                                    if (string.IsNullOrEmpty(fullName))
                                    {
                                        contact_NEW.fullname = fullName = ReadRowValue(StringTable.GetText456(), table_rows);
                                    }
                                    // The contact subject reads GetText423, the same column used
                                    // for the appointment and task subjects. Display-as is tried
                                    // in GetText457, GetText458, GetText459 and GetText489 here,
                                    // with one more column later.
                                    contact_NEW.subject = contactSubject = ReadRowValue(StringTable.GetText423(), table_rows);
                                    contact_NEW.display_as = displayAs = ReadRowValue(StringTable.GetText457(), table_rows);
                                    if (string.IsNullOrEmpty(displayAs))
                                    {
                                        contact_NEW.display_as = displayAs = ReadRowValue(StringTable.GetText458(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(displayAs))
                                    {
                                        contact_NEW.display_as = displayAs = ReadRowValue(StringTable.GetText459(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(displayAs))
                                    {
                                        contact_NEW.display_as = displayAs = ReadRowValue(StringTable.GetText489(), table_rows);
                                    }
                                    // file_as1 comes from GetText461. Only when it is empty is
                                    // file_as2 filled, from the GetText423 subject column, so this
                                    // method sets at most one of the two.
                                    contact_NEW.file_as1 = fileAs1 = ReadRowValue(StringTable.GetText461(), table_rows);
                                    if (string.IsNullOrEmpty(fileAs1))
                                    {
                                        contact_NEW.file_as2 = fileAs2 = ReadRowValue(StringTable.GetText423(), table_rows);
                                    }
                                    // email1 is tried through a chain of column reads, starting
                                    // with GetText462 and ending with GetText544, stopping at the
                                    // first non-empty value. If all are empty, the LstemailAddress
                                    // fallback at the end may still fill it.
                                    contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText462(), table_rows);
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText463(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText464(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText465(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText466(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText467(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText468(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText463(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText465(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText469(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email1))
                                    {
                                        contact_NEW.email1 = email1 = ReadRowValue(StringTable.GetText544(), table_rows);
                                    }
                                    // One more display-name column, read only when no display
                                    // name was found above.
                                    if (string.IsNullOrEmpty(displayAs))
                                    {
                                        contact_NEW.display_as = displayAs = ReadRowValue(StringTable.GetText460(), table_rows);
                                    }
                                    // email2 is tried through its own chain, starting with
                                    // GetText462 and ending with GetText473, and it has the same
                                    // positional fallback at the end.
                                    contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText462(), table_rows);
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText470(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText448(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText471(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText472(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText468(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText467(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email2))
                                    {
                                        contact_NEW.email2 = email2 = ReadRowValue(StringTable.GetText473(), table_rows);
                                    }
                                    // email3 is read here; a second column further down is read
                                    // only when this one is empty.
                                    contact_NEW.email3 = email3 = ReadRowValue(StringTable.GetText474(), table_rows);
                                    // Birthday and anniversary are passed to ParseFileTimeValue
                                    // only when the column is non-empty, unlike the appointment
                                    // and task times, which pass every read value through it.
                                    contact_NEW.birthday = ReadRowValue(StringTable.GetText475(), table_rows);
                                    if (!string.IsNullOrEmpty(contact_NEW.birthday))
                                    {
                                        contact_NEW.birthday = ParseFileTimeValue(contact_NEW.birthday, StringTable.GetText428());
                                    }
                                    contact_NEW.anniversary = ReadRowValue(StringTable.GetText476(), table_rows);
                                    if (!string.IsNullOrEmpty(contact_NEW.anniversary))
                                    {
                                        contact_NEW.anniversary = ParseFileTimeValue(contact_NEW.anniversary, StringTable.GetText428());
                                    }
                                    // The second display name is tried in three columns,
                                    // GetText477 to GetText479, with no further fallback.
                                    contact_NEW.display_as2 = displayAs2 = ReadRowValue(StringTable.GetText477(), table_rows);
                                    if (string.IsNullOrEmpty(displayAs2))
                                    {
                                        contact_NEW.display_as2 = displayAs2 = ReadRowValue(StringTable.GetText478(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(displayAs2))
                                    {
                                        contact_NEW.display_as2 = displayAs2 = ReadRowValue(StringTable.GetText479(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(email3))
                                    {
                                        contact_NEW.email3 = email3 = ReadRowValue(StringTable.GetText480(), table_rows);
                                    }
                                    // These fields each come from a single column and keep the
                                    // read value as it is, empty or not.
                                    contact_NEW.displayas3 = displayAs3 = ReadRowValue(StringTable.GetText481(), table_rows);
                                    contact_NEW.state = state = ReadRowValue(StringTable.GetText482(), table_rows);
                                    contact_NEW.city = city = ReadRowValue(StringTable.GetText483(), table_rows);
                                    contact_NEW.country = country = ReadRowValue(StringTable.GetText484(), table_rows);
                                    contact_NEW.job_title = jobTitle = ReadRowValue(StringTable.GetText485(), table_rows);
                                    contact_NEW.mobile_no = mobileNo = ReadRowValue(StringTable.GetText486(), table_rows);
                                    if (string.IsNullOrEmpty(mobileNo))
                                    {
                                        contact_NEW.mobile_no = mobileNo = ReadRowValue(StringTable.GetText486(), table_rows);
                                    }
                                    // The home address is tried in three columns, GetText487,
                                    // GetText488 and GetText489, in that order.
                                    contact_NEW.home_address = homeAddress = ReadRowValue(StringTable.GetText487(), table_rows);
                                    if (string.IsNullOrEmpty(homeAddress))
                                    {
                                        contact_NEW.home_address = homeAddress = ReadRowValue(StringTable.GetText488(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(homeAddress))
                                    {
                                        contact_NEW.home_address = homeAddress = ReadRowValue(StringTable.GetText489(), table_rows);
                                    }
                                    // The home street is tried in two columns; the home state,
                                    // city, postal code and country that follow each read one
                                    // column.
                                    contact_NEW.home_address_street = homeStreet = ReadRowValue(StringTable.GetText490(), table_rows);
                                    if (string.IsNullOrEmpty(homeStreet))
                                    {
                                        contact_NEW.home_address_street = homeStreet = ReadRowValue(StringTable.GetText491(), table_rows);
                                    }
                                    contact_NEW.home_address_state = homeState = ReadRowValue(StringTable.GetText492(), table_rows);
                                    contact_NEW.home_address_city = homeCity = ReadRowValue(StringTable.GetText493(), table_rows);
                                    contact_NEW.home_address_postal_code = homePostalCode = ReadRowValue(StringTable.GetText494(), table_rows);
                                    contact_NEW.home_address_country = homeCountry = ReadRowValue(StringTable.GetText495(), table_rows);
                                    // The home phone falls back from GetText496 to GetText497.
                                    contact_NEW.home_phone = homePhone = ReadRowValue(StringTable.GetText496(), table_rows);
                                    if (string.IsNullOrEmpty(homePhone))
                                    {
                                        contact_NEW.home_phone = homePhone = ReadRowValue(StringTable.GetText497(), table_rows);
                                    }
                                    // The business address and street each read one column; the
                                    // business city and state each have one fallback column.
                                    contact_NEW.business_address = businessAddress = ReadRowValue(StringTable.GetText498(), table_rows);
                                    contact_NEW.business_street = businessStreet = ReadRowValue(StringTable.GetText499(), table_rows);
                                    contact_NEW.business_city = businessCity = ReadRowValue(StringTable.GetText500(), table_rows);
                                    if (string.IsNullOrEmpty(businessCity))
                                    {
                                        contact_NEW.business_city = businessCity = ReadRowValue(StringTable.GetText501(), table_rows);
                                    }
                                    contact_NEW.business_state = businessState = ReadRowValue(StringTable.GetText502(), table_rows);
                                    if (string.IsNullOrEmpty(businessState))
                                    {
                                        contact_NEW.business_state = businessState = ReadRowValue(StringTable.GetText503(), table_rows);
                                    }
                                    // The business postal code is read with a fallback here, and
                                    // from a third column below when both are empty.
                                    contact_NEW.business_postal_code = businessPostalCode = ReadRowValue(StringTable.GetText504(), table_rows);
                                    if (string.IsNullOrEmpty(businessPostalCode))
                                    {
                                        contact_NEW.business_postal_code = businessPostalCode = ReadRowValue(StringTable.GetText505(), table_rows);
                                    }
                                    // The business country falls back from GetText506 to
                                    // GetText507. The third business postal code column is read
                                    // right after this.
                                    contact_NEW.business_country = businessCountry = ReadRowValue(StringTable.GetText506(), table_rows);
                                    if (string.IsNullOrEmpty(businessCountry))
                                    {
                                        contact_NEW.business_country = businessCountry = ReadRowValue(StringTable.GetText507(), table_rows);
                                    }
                                    if (string.IsNullOrEmpty(businessPostalCode))
                                    {
                                        contact_NEW.business_postal_code = businessPostalCode = ReadRowValue(StringTable.GetText508(), table_rows);
                                    }
                                    // These phone, web and name fields each come from one column
                                    // with no fallback; categories reuses the GetText449 column
                                    // read for tasks.
                                    contact_NEW.business_phone = businessPhone = ReadRowValue(StringTable.GetText509(), table_rows);
                                    contact_NEW.business_phone2 = businessPhone2 = ReadRowValue(StringTable.GetText510(), table_rows);
                                    contact_NEW.business_fax_number = businessFaxNumber = ReadRowValue(StringTable.GetText511(), table_rows);
                                    contact_NEW.personal_homepage = personalHomepage = ReadRowValue(StringTable.GetText512(), table_rows);
                                    contact_NEW.business_homepage = businessHomepage = ReadRowValue(StringTable.GetText513(), table_rows);
                                    contact_NEW.company_name = companyName = ReadRowValue(StringTable.GetText514(), table_rows);
                                    contact_NEW.title_nick_name = titleNickName = ReadRowValue(StringTable.GetText515(), table_rows);
                                    contact_NEW.nickname = nickname = ReadRowValue(StringTable.GetText516(), table_rows);
                                    contact_NEW.initials = initials = ReadRowValue(StringTable.GetText517(), table_rows);
                                    contact_NEW.middle_name = middleName = ReadRowValue(StringTable.GetText518(), table_rows);
                                    contact_NEW.last_name = lastName = ReadRowValue(StringTable.GetText519(), table_rows);
                                    contact_NEW.first_name = firstName = ReadRowValue(StringTable.GetText520(), table_rows);
                                    contact_NEW.suffix = suffix = ReadRowValue(StringTable.GetText521(), table_rows);
                                    contact_NEW.categories = categories = ReadRowValue(StringTable.GetText449(), table_rows);
                                    contact_NEW.office_location = officeLocation = ReadRowValue(StringTable.GetText522(), table_rows);
                                    contact_NEW.department = department = ReadRowValue(StringTable.GetText523(), table_rows);
                                    contact_NEW.profession = profession = ReadRowValue(StringTable.GetText524(), table_rows);
                                    contact_NEW.otherphoneno = otherPhoneNo = ReadRowValue(StringTable.GetText525(), table_rows);
                                    contact_NEW.otherfaxno = otherFaxNo = ReadRowValue(StringTable.GetText526(), table_rows);
                                    // Other fax falls back from GetText526 to GetText545; the
                                    // second home phone and the follow-up flag that follow each
                                    // read one column.
                                    if (string.IsNullOrEmpty(otherFaxNo))
                                    {
                                        contact_NEW.otherfaxno = otherFaxNo = ReadRowValue(StringTable.GetText545(), table_rows);
                                    }
                                    contact_NEW.homephone2 = homePhone2 = ReadRowValue(StringTable.GetText527(), table_rows);
                                    contact_NEW.fallowupflag = followUpFlag = ReadRowValue(StringTable.GetText528(), table_rows);

                                    // Empty email slots are filled from LstemailAddress by
                                    // position: entry 0 for email1, 1 for email2 and 2 for email3.
                                    // Example: with two collected addresses and email1 and email3
                                    // empty, email1 gets entry 0, while email3 stays empty because
                                    // Count is not above 2.
                                    if (string.IsNullOrEmpty(email1) && LstemailAddress.Count > 0)
                                    {
                                        contact_NEW.email1 = LstemailAddress[0];
                                    }

                                    if (string.IsNullOrEmpty(email2) && LstemailAddress.Count > 1)
                                    {
                                        contact_NEW.email2 = LstemailAddress[1];
                                    }

                                    // email3 is checked against the value kept from its two
                                    // columns.
                                    if (string.IsNullOrEmpty(email3) && LstemailAddress.Count > 2)
                                    {
                                        contact_NEW.email3 = LstemailAddress[2];
                                    }

                                    // The contact is stored on messageInfo.contact after all the
                                    // fallbacks have run.
                                    messageInfo.contact = contact_NEW;
                                }

                                // Attachments are saved last, against the same table name used for
                                // the seek, whenever the list exists, even when it holds no
                                // entries. This step runs for every message type once the row list
                                // was read.
                                if (messageInfo.message_attachments != null)
                                {
                                    SaveAttachmentsByTable(messageInfo.message_attachments, tableName);
                                }

                            }
                        }

                    }
                }


            }

            // A non-null header always receives messageInfo. When no row was read, messageInfo
            // still carries its default values.
            if (header != null)
            {
                header.messageInfo = messageInfo;
            }
        }
    }
}
