/*
 * Turns rows from the mailbox database's message tables into MailBoxMessageHeader entries for one
 * folder, using one of two table layouts. For the newer layout, GetMessageHeaders decodes hex
 * columns and parses the transport header text with ParseMimeHeaders into a shared MimeHeader
 * list. When sender or subject are missing, ExtractSenderHeaders and ExtractSubjectHeader add
 * headers from the body, and ExtractRecipients then merges and rewrites the recipient header. For
 * the older layout, GetMessageHeadersForMailbox reads sender, subject and dates straight from
 * columns, trying fallback columns in turn. Both readers filter on folder id and message type, set
 * progress from the row count, skip failing rows and stop on cancellation.
 */
using System;
using System.Collections.Generic;
using dramezo;
using System.Linq;
using System.Collections;
using Microsoft.Isam.Esent.Interop;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {
        /// <summary>
        /// Splits raw transport header text into name/value pairs. Substitutions are applied before
        /// splitting so that the separators used by Split and the name/value divider are uniform;
        /// reordering them changes which lines form.
        /// </summary>
        private List<MimeHeader> ParseMimeHeaders(string headerText, string messageType)
        {
            // This list is filled in the order the lines appear and returned as is. If no line
            // produces a header, the caller gets this empty list, not null.
            List<MimeHeader> headers = new List<MimeHeader>();

            // These first two replacements are reversed on each property value further down, so
            // characters hidden here come back intact in the stored value.
            headerText = headerText.Replace(StringTable.GetText745(), StringTable.GetText746());
            headerText = headerText.Replace(StringTable.GetText747(), StringTable.GetText748());
            // Unlike the two replacements above, this one is not undone later, so the GetText296
            // text stays in any value that held the original marker.
            headerText = headerText.Replace(StringTable.GetText749(), StringTable.GetText296());
            // Both this and the next replacement map different markers onto the GetText381 text,
            // which is the first separator in the Split below. Both markers therefore become line
            // breaks.
            headerText = headerText.Replace(StringTable.GetText750(), StringTable.GetText381());
            headerText = headerText.Replace(StringTable.GetText626(), StringTable.GetText381());

            // StringSplitOptions.None keeps empty entries, so adjacent separators produce empty
            // lines that still pass through the tests below. When separators overlap, Split takes
            // the first one in the array that matches at a position, so reordering this array can
            // change where lines break.
            string[] lines = headerText.Split(new string[] { StringTable.GetText381(), StringTable.GetText751(), StringTable.GetText348(), StringTable.GetText752(), StringTable.GetText753(), StringTable.GetText754(), StringTable.GetText755() }, StringSplitOptions.None);

            // Each line is judged on its own, with no state carried from one line to the next. A
            // header spread over several lines is therefore seen only as separate pieces.
            foreach (string line in lines)
            {
                // For message types matching this marker, only recipient and subject lines are
                // picked out; every other type goes through the generic name/value branch below.
                if (messageType.ToLower().Contains(StringTable.GetText172()))
                {
                    // Lines containing the GetText756 marker are ignored in this branch. The
                    // generic branch below excludes them too, so they never produce a header.
                    if (!line.Contains(StringTable.GetText756()))
                    {
                        // The test runs on the lower-cased line, so the marker matches regardless
                        // of the line's case, provided the marker is itself lower case.
                        if (line.ToLower().Contains(StringTable.GetText400()))
                        {
                            // Each piece of the split is treated as a possible single recipient,
                            // so one line can add several address and name headers.
                            foreach (string part in line.Split(new string[] { StringTable.GetText757(), StringTable.GetText758(), StringTable.GetText557(), StringTable.GetText399() }, StringSplitOptions.None))
                            {
                                if (!string.IsNullOrEmpty(part))
                                {
                                    // The address and the name are taken independently from the
                                    // same piece using different marker pairs. Either one can be
                                    // empty while the other is found.
                                    string address = ExtractBetween2(part, StringTable.GetText759(), StringTable.GetText760());
                                    string name = ExtractBetween2(part, StringTable.GetText71(), StringTable.GetText572());

                                    if (!string.IsNullOrEmpty(address))
                                    {
                                        // For each piece, the address header is added before its
                                        // name header, so the two stay next to each other in the
                                        // list.
                                        MimeHeader addressHeader = new MimeHeader();
                                        addressHeader.propertyName = StringTable.GetText761();
                                        addressHeader.propertyValue = address;
                                        headers.Add(addressHeader);
                                    }

                                    // A name equal to the address, ignoring case, is dropped so
                                    // the same text is not stored twice. If no address was found,
                                    // the address is empty and any non-empty name is kept.
                                    if (!string.IsNullOrEmpty(name) && address.ToLower() != name.ToLower())
                                    {
                                        MimeHeader nameHeader = new MimeHeader();
                                        nameHeader.propertyName = StringTable.GetText762();
                                        nameHeader.propertyValue = name;
                                        headers.Add(nameHeader);
                                    }
                                }
                            }
                        }
                        else if (line.ToLower().Contains(StringTable.GetText763()))
                        {
                            // The line is copied so that the marker stripping below does not
                            // change the loop variable used by later checks.
                            string subjectLine = line;
                            // The stripped markers are removed before extraction so the subject
                            // start marker is found at its expected position.
                            subjectLine = subjectLine.Replace(StringTable.GetText764(), StringTable.GetText2());
                            subjectLine = subjectLine.Replace(StringTable.GetText765(), StringTable.GetText2());

                            // Extraction stops at the GetText399 marker. That marker is also a
                            // split separator in the recipient branch and an exclusion marker in
                            // the generic branch.
                            string subject = ExtractBetween2(subjectLine, StringTable.GetText763(), StringTable.GetText399());
                            // If the primary start marker yields nothing, the alternate start
                            // marker is tried.
                            if (string.IsNullOrEmpty(subject))
                            {
                                subject = ExtractBetween2(subjectLine, StringTable.GetText766(), StringTable.GetText399());
                            }                            

                            // Each matching line adds its own subject header, so the list can end
                            // up with more than one. The caller's lookup decides which one is
                            // used.
                            if (!string.IsNullOrEmpty(subject))
                            {
                                MimeHeader subjectHeader = new MimeHeader();
                                subjectHeader.propertyName = StringTable.GetText767();
                                subjectHeader.propertyValue = subject;
                                headers.Add(subjectHeader);
                            }
                        }
                    }
                }
                else if (!line.Contains(StringTable.GetText756())
                    && !line.Contains(StringTable.GetText399())
                    && !line.Contains(StringTable.GetText366())
                    && !line.Contains(StringTable.GetText768())
                    && !line.Contains(StringTable.GetText769())
                    && !line.Contains(StringTable.GetText757()))
                {
                    // Lines without the divider are dropped silently, so continuation lines of
                    // folded headers never reach the result.
                    if (line.Contains(StringTable.GetText770()))
                    {
                        // The generic branch is reached only by lines free of all six excluded
                        // markers. The split cuts at every occurrence of the divider. With divider
                        // D, the line "aDbDc" gives three pieces, so the else branch below
                        // rebuilds the value as "bDc".
                        string[] nameValue = line.Split(new string[] { StringTable.GetText770() }, StringSplitOptions.None);
                        MimeHeader header = new MimeHeader();

                        string propertyName = nameValue[0];
                        // Every occurrence of the GetText392 text is removed from the name, not
                        // only leading or trailing ones.
                        propertyName = propertyName.Replace(StringTable.GetText392(), StringTable.GetText2());
                        header.propertyName = propertyName;

                        // This starting value is always overwritten by one of the two branches
                        // below.
                        string propertyValue = StringTable.GetText2();

                        // If the divider appears more than once, the value is everything after the
                        // first occurrence, so values that contain the divider are kept whole
                        // instead of being cut at the second split.
                        if (nameValue.Count() == 2)
                        {
                            // In the two-piece case the value is taken untrimmed. Only the
                            // multi-divider branch trims, so surrounding whitespace is kept here.
                            propertyValue = nameValue[1];
                        }
                        else
                        {
                            // Replace removes every occurrence of name plus divider, not only the
                            // leading one. A value that repeats that prefix loses those repeats
                            // too.
                            propertyValue = line.Replace(nameValue[0] + StringTable.GetText770(), StringTable.GetText2());
                            propertyValue = propertyValue.Trim();
                        }

                        // These two lines undo the first two substitutions in reverse direction,
                        // restoring the original characters. The recipient and subject branch
                        // above has no such step, so its values keep the substituted text.
                        propertyValue = propertyValue.Replace(StringTable.GetText746(), StringTable.GetText745());
                        propertyValue = propertyValue.Replace(StringTable.GetText748(), StringTable.GetText747());
                        header.propertyValue = propertyValue;

                        // No duplicate check is made, so a header name repeated in the text
                        // appears once per occurrence in the list.
                        headers.Add(header);
                    }
                }
            }
            return headers;
        }
        /// <summary>
        /// Falls back to the message body to recover sender and recipient addresses when the
        /// transport headers had none. Any exception is swallowed and the result gathered so far is
        /// returned.
        /// </summary>
        private string ExtractSenderHeaders(string bodyText, List<MimeHeader> headers)
        {
            // The result doubles as a stop flag for the block loop and as the return value.
            string result = StringTable.GetText2();

            // The header list is changed in place, so anything added before an exception stays in
            // it even though the catch returns early.
            try
            {
                if (!string.IsNullOrEmpty(bodyText))
                {
                    // StringSplitOptions.None keeps empty blocks, which are then skipped by the
                    // emptiness test below.
                    string[] blocks = bodyText.Split(new string[] { StringTable.GetText771() }, StringSplitOptions.None);

                    foreach (string block in blocks)
                    {
                        // Once any extraction has set the result, later blocks are skipped, so
                        // only the first block that yields a value contributes headers.
                        if (!string.IsNullOrEmpty(block) && string.IsNullOrEmpty(result))
                        {
                            // A block is searched only if it contains both the GetText292 and
                            // GetText294 markers. Segments are then filtered again with their own
                            // rule.
                            if (block.Contains(StringTable.GetText292()) && block.Contains(StringTable.GetText294()))
                            {
                                foreach (string segment in block.Split(new string[] { StringTable.GetText772() }, StringSplitOptions.None))
                                {
                                    // A segment qualifies if it contains both markers without the
                                    // excluded marker, or if it contains the alternate marker on
                                    // its own.
                                    if ((!segment.Contains(StringTable.GetText773()) && segment.Contains(StringTable.GetText292()) && segment.Contains(StringTable.GetText294()))||segment.Contains(StringTable.GetText774()))
                                    {
                                        // The parts are split on the same GetText399 and
                                        // GetText557 separators that ParseMimeHeaders uses for
                                        // recipient pieces.
                                        foreach (string part in segment.Split(new string[] { StringTable.GetText399(), StringTable.GetText557() }, StringSplitOptions.None))
                                        {
                                            if (!string.IsNullOrEmpty(part))
                                            {
                                                // Only parts containing the GetText572 end marker
                                                // are tried, because each of the three extractions
                                                // below ends at that marker.
                                                if (part.Contains(StringTable.GetText572()))
                                                {
                                                    // The result is overwritten by each of the three
                                                    // extractions, and the inner loops go on to later
                                                    // parts regardless. So the value returned, and the
                                                    // value the block check sees, is the recipient
                                                    // extraction of the last qualifying part. A part
                                                    // with a sender but no recipient leaves the result
                                                    // empty, and the next block is still searched.
                                                    result = ExtractBetween2(part, StringTable.GetText302(), StringTable.GetText572());

                                                    if (!string.IsNullOrEmpty(result))
                                                    {
                                                        MimeHeader fromHeader = new MimeHeader();
                                                        // Both this extraction and the one below store under
                                                        // the GetText775 name. GetMessageHeaders reads that
                                                        // same name right after this call to fill the
                                                        // sender.
                                                        fromHeader.propertyName = StringTable.GetText775();
                                                        fromHeader.propertyValue = result;
                                                        headers.Add(fromHeader);
                                                    }

                                                    result = ExtractBetween2(part, StringTable.GetText350(), StringTable.GetText572());
                                                    if (!string.IsNullOrEmpty(result))
                                                    {
                                                        MimeHeader senderHeader = new MimeHeader();
                                                        // This second sender extraction uses a different
                                                        // start marker. A part matching both start markers
                                                        // adds two sender headers.
                                                        senderHeader.propertyName = StringTable.GetText775();
                                                        senderHeader.propertyValue = result;
                                                        headers.Add(senderHeader);
                                                    }

                                                    result = ExtractBetween2(part, StringTable.GetText351(), StringTable.GetText572());
                                                    if (!string.IsNullOrEmpty(result))
                                                    {
                                                        MimeHeader toHeader = new MimeHeader();
                                                        // This is stored under the same GetText776 name that
                                                        // ExtractRecipients looks up, so recipients found
                                                        // here are merged there later.
                                                        toHeader.propertyName = StringTable.GetText776();
                                                        toHeader.propertyValue = result;
                                                        headers.Add(toHeader);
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
            catch
            {

            }
            // GetMessageHeaders ignores this return value and reads the headers from the list
            // instead.
            return result;
        }

        /// <summary>
        /// Linear, case-sensitive duplicate check. It returns the same list it was given, so
        /// callers may reassign the result or ignore it.
        /// </summary>
        private List<string> AddIfAbsent(string value, List<string> values)
        {
            bool found = false;
            // Each call scans the whole list, so adding n entries one by one costs on the order of
            // n squared comparisons.
            foreach (string item in values)
            {
                if (item == value)
                {
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // The caller's list is changed in place, which is why assigning the return value
                // back makes no difference.
                values.Add(value);
            }
            return values;
        }

        /// <summary>
        /// Merges recipients already in the headers with those parsed from the raw recipient text,
        /// then writes the joined list back into the headers. Empty entries of the header value are
        /// skipped, so an empty header lookup starts an empty list.
        /// </summary>
        private string ExtractRecipients(string recipientText, List<MimeHeader> headers)
        {
            // The result stays at this starting value when no recipient is collected. In that case
            // the header list is left unchanged.
            string result = StringTable.GetText2();

            string existingRecipients = GetMimeHeaderValue(headers, StringTable.GetText776());
            // This flag is fixed before parsing. It decides at the end whether a new recipient
            // header is added or the existing one is overwritten.
            bool hasRecipientHeader = false;
            if (!string.IsNullOrEmpty(existingRecipients))
            {
                hasRecipientHeader = true;
            }

            List<string> recipients = new List<string>();
            // Entries are not trimmed, so an existing value of "a, b" yields "a" and " b". A later
            // " b" and "b" then count as different entries in AddIfAbsent.
            foreach (string recipient in existingRecipients.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                recipients.Add(recipient);
            }

            // An exception here stops parsing but keeps the recipients collected so far. The
            // second try block below still joins and writes them.
            try
            {
                if (!string.IsNullOrEmpty(recipientText))
                {
                    // The text is split into blocks on two separators. Only blocks that pass the
                    // exclusion and marker tests below are split further.
                    string[] blocks = recipientText.Split(new string[] { StringTable.GetText777(), StringTable.GetText626() }, StringSplitOptions.None);

                    foreach (string block in blocks)
                    {
                        // The GetText773 marker excludes a block here, just as it excludes blocks
                        // and segments in ExtractSenderHeaders.
                        if (!block.Contains(StringTable.GetText773()))
                        {
                            if (!string.IsNullOrEmpty(block))
                            {
                                // Only blocks containing the GetText778 marker are examined. All
                                // other blocks add nothing.
                                if (block.Contains(StringTable.GetText778()))
                                {
                                    foreach (string part in block.Split(new string[] { StringTable.GetText557(), StringTable.GetText779(), StringTable.GetText583(), StringTable.GetText399() }, StringSplitOptions.None))
                                    {
                                        if (!string.IsNullOrEmpty(part))
                                        {
                                            // Parts containing the GetText780 marker are skipped
                                            // before any of the three extraction paths is tried.
                                            if (!part.Contains(StringTable.GetText780()))
                                            {
                                                // The GetText617 and GetText618 pair is the same one
                                                // the join step later uses to prefer addressed
                                                // entries, so entries found on this path are the
                                                // ones that join step prefers.
                                                if (part.Contains(StringTable.GetText617()) && part.Contains(StringTable.GetText618()))
                                                {
                                                    // The whole block is re-split here, not just the
                                                    // current part, so every part that passes the check
                                                    // re-adds the same entries; AddIfAbsent keeps them
                                                    // unique.
                                                    string[] entries = block.Replace(StringTable.GetText302(), StringTable.GetText781()).Replace(StringTable.GetText376(), StringTable.GetText782()).Split(new string[] { StringTable.GetText576(), StringTable.GetText337() }, StringSplitOptions.None);

                                                    foreach (string entry in entries)
                                                    {
                                                        if (!string.IsNullOrEmpty(entry))
                                                        {
                                                            if (entry.Contains(StringTable.GetText617()) && entry.Contains(StringTable.GetText618()))
                                                            {
                                                                // An entry with both address markers is cleaned,
                                                                // then has the GetText783 text removed before the
                                                                // duplicate check. Two raw entries that clean to the
                                                                // same text are stored once.
                                                                string address = CleanMessageText(entry);
                                                                address = address.Replace(StringTable.GetText783(), StringTable.GetText2());
                                                                recipients = AddIfAbsent(address, recipients);
                                                            }
                                                            else if (!entry.Contains('�') && !entry.Contains(':'))
                                                            {
                                                                // Two end markers are tried in turn, and each
                                                                // non-empty result longer than two characters is
                                                                // added. One entry can therefore contribute two
                                                                // different names.
                                                                string name = ExtractBetween2(entry, StringTable.GetText2(), StringTable.GetText760());
                                                                if (!string.IsNullOrEmpty(name))
                                                                {
                                                                    // Candidates of two characters or fewer are
                                                                    // discarded as noise.
                                                                    if (name.Length > 2)
                                                                    {
                                                                        recipients = AddIfAbsent(name, recipients);
                                                                    }
                                                                }

                                                                name = ExtractBetween2(entry, StringTable.GetText2(), StringTable.GetText572());
                                                                if (!string.IsNullOrEmpty(name))
                                                                {
                                                                    if (name.Length > 2)
                                                                    {
                                                                        recipients = AddIfAbsent(name, recipients);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (part.Contains(StringTable.GetText763()))
                                                {
                                                    // For parts holding the GetText763 marker, the
                                                    // GetText302 to GetText760 pair is tried first. Only
                                                    // when that is empty is text after GetText763 taken.
                                                    string recipient = ExtractBetween2(part, StringTable.GetText302(), StringTable.GetText760());
                                                    if (string.IsNullOrEmpty(recipient))
                                                    {
                                                        recipient = ExtractBetween2(part, StringTable.GetText763(), StringTable.GetText2());
                                                    }

                                                    if (!string.IsNullOrEmpty(recipient))
                                                    {
                                                        recipients = AddIfAbsent(recipient, recipients);
                                                    }
                                                }
                                                else
                                                {
                                                    // Parts with neither marker set try two start
                                                    // markers before the same GetText760 end marker. The
                                                    // GetText351 marker is the one ExtractSenderHeaders
                                                    // uses for recipients.
                                                    string recipient = ExtractBetween2(part, StringTable.GetText302(), StringTable.GetText760());
                                                    if (string.IsNullOrEmpty(recipient))
                                                    {
                                                        recipient = ExtractBetween2(part, StringTable.GetText351(), StringTable.GetText760());
                                                    }

                                                    if (!string.IsNullOrEmpty(recipient))
                                                    {
                                                        recipients = AddIfAbsent(recipient, recipients);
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
            catch
            {

            }

            try
            {
                // This block runs even when parsing failed, so headers already present are
                // re-joined and written back on their own.
                if (recipients != null)
                {
                    if (recipients.Count > 0)
                    {
                        foreach (string recipient in recipients)
                        {
                            // Entries with address markers are preferred. Display-name-only
                            // entries are used only when no addressed entry exists.
                            if (recipient.Contains(StringTable.GetText617()) && recipient.Contains(StringTable.GetText618()))
                            {
                                // Each addressed entry is followed by the GetText295 separator.
                                // With addressed entries A and B, the text is A, separator, B,
                                // separator before the trimming below.
                                result = result + recipient + StringTable.GetText295();
                            }
                        }
                        if (string.IsNullOrEmpty(result))
                        {
                            // Join puts separators only between entries, so this branch needs no
                            // trimming. Entries N1 and N2 become N1, separator, N2.
                            result = string.Join(StringTable.GetText295(), recipients.ToArray());
                        }
                        else
                        {
                            // Drops the trailing separator added after the last address. This
                            // assumes the separator is one character long.
                            result = result.Substring(0, result.Length - 1);
                        }

                        // Updates the first header whose trimmed, lower-cased name matches, rather
                        // than adding a second recipient header.
                        if (!hasRecipientHeader)
                        {
                            // The new header goes at the end of the list, after any headers added
                            // by ParseMimeHeaders and the body fallbacks.
                            MimeHeader toHeader = new MimeHeader();
                            toHeader.propertyName = StringTable.GetText776();
                            toHeader.propertyValue = result;
                            headers.Add(toHeader);
                        }
                        else
                        {
                            foreach (MimeHeader toHeader in headers)
                            {
                                // The match uses the GetText784 text, not the GetText776 name used
                                // for the lookup. If no header name matches, no header is changed,
                                // while the merged text is still returned.
                                if (toHeader.propertyName.ToLower().Trim() == StringTable.GetText784())
                                {
                                    toHeader.propertyValue = result;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // GetMessageHeaders uses this return value as the recipient field. It falls back to
            // the header value only when this is empty.
            return result;
        }
        /// <summary>
        /// Recovers a subject from body text when the headers gave none. The first block that
        /// yields a value wins, and the header is added at most once.
        /// </summary>
        private string ExtractSubjectHeader(string bodyText, List<MimeHeader> headers)
        {
            // An empty result keeps the block loop going. Any value found stops it and becomes the
            // return value.
            string result = StringTable.GetText2();
            try
            {
                if (!string.IsNullOrEmpty(bodyText))
                {
                    // The body is normalized before the GetText399 text is removed everywhere.
                    // That marker therefore never appears in the lines searched below.
                    bodyText = NormalizeText(bodyText);
                    bodyText = bodyText.Replace(StringTable.GetText399(), StringTable.GetText2());
                    // Unlike ExtractSenderHeaders, empty blocks are removed here by
                    // RemoveEmptyEntries, so every block reaching the loop has content.
                    String[] blocks = bodyText.Split(new string[] { StringTable.GetText771() }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string block in blocks)
                    {
                        if (string.IsNullOrEmpty(result))
                        {
                            // Blocks with the GetText773 marker are not skipped here, unlike in
                            // the sender and recipient parsers. They go to the else branch, which
                            // searches only the GetText326 and GetText787 pair.
                            if (!block.Contains(StringTable.GetText773()))
                            {
                                {
                                    // Blocks are split into lines on GetText395. A line must
                                    // contain both GetText572 and GetText302 before any extraction
                                    // is tried.
                                    foreach (string line in block.Split(new string[] { StringTable.GetText395() }, StringSplitOptions.None))
                                    {
                                        if (!string.IsNullOrEmpty(line))
                                        {
                                            if (line.Contains(StringTable.GetText572()))
                                            {
                                                if (line.Contains(StringTable.GetText302()))
                                                {
                                                    // Three end markers are tried in this order, and the
                                                    // first non-empty result is kept. GetText572 is last
                                                    // because every line reaching here already contains
                                                    // it.
                                                    result = ExtractBetween2(line, StringTable.GetText302(), StringTable.GetText785());
                                                    if (string.IsNullOrEmpty(result))
                                                    {
                                                        result = ExtractBetween2(line, StringTable.GetText302(), StringTable.GetText786());
                                                    }

                                                    if (string.IsNullOrEmpty(result))
                                                    {
                                                        result = ExtractBetween2(line, StringTable.GetText302(), StringTable.GetText572());
                                                    }

                                                    if (string.IsNullOrEmpty(result))
                                                    {
                                                        // Last resort: a marker pair is searched across the
                                                        // whole block instead of the current line.
                                                        result = ExtractBetween2(block, StringTable.GetText326(), StringTable.GetText787());
                                                    }

                                                    // Strips leading segments up to the last occurrence
                                                    // of the start marker, leaving only the text after
                                                    // it.
                                                    while (result.Contains(StringTable.GetText302()))
                                                    {
                                                        // Each pass keeps only the text after the next
                                                        // GetText302 marker, so the loop ends once no marker
                                                        // is left.
                                                        result = ExtractBetween2(result, StringTable.GetText302(), StringTable.GetText2());
                                                    }
                                                    // All occurrences of the GetText788 text are
                                                    // removed. A result made only of that text becomes
                                                    // empty, and the line loop then moves on.
                                                    result = result.Replace(StringTable.GetText788(), StringTable.GetText2());

                                                    if (!string.IsNullOrEmpty(result))
                                                    {
                                                        MimeHeader subjectHeader = new MimeHeader();
                                                        // The header name matches the one GetMessageHeaders
                                                        // reads right after this call, which is how the
                                                        // recovered subject reaches the message.
                                                        subjectHeader.propertyName = StringTable.GetText789();
                                                        subjectHeader.propertyValue = result;
                                                        headers.Add(subjectHeader);
                                                        // This break leaves only the line loop. The outer
                                                        // block loop then stops through the result check at
                                                        // its top.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only a non-empty result ends the block loop. Otherwise the next
                                // block is tried.
                                result = ExtractBetween2(block, StringTable.GetText326(), StringTable.GetText787());

                                if (!string.IsNullOrEmpty(result))
                                {
                                    MimeHeader subjectHeader = new MimeHeader();
                                    subjectHeader.propertyName = StringTable.GetText789();
                                    subjectHeader.propertyValue = result;
                                    headers.Add(subjectHeader);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            // The return value is ignored by GetMessageHeaders, which reads the subject from the
            // header list instead.
            return result;
        }
        /// <summary>
        /// Builds the list of message headers for one folder from the newer table layout. Rows
        /// belonging to other folders or to excluded message types are skipped, and a failing row
        /// is skipped without stopping the loop.
        /// </summary>
        public List<MailBoxMessageHeader> GetMessageHeaders(MailboxFolder folder)
        {
            // Every early exit below falls through to return this list, so a missing folder,
            // table, columns or rows gives an empty list, not null.
            List<MailBoxMessageHeader> messageHeaders = new List<MailBoxMessageHeader>();
            if (folder != null)
            {
                // For the newer layout the table name is always the GetText546 prefix plus the
                // folder's table name. No second lookup key is passed.
                string tableName = StringTable.GetText546() + folder.table_name;
                Esedb_table_info tableInfo = FindTableInfo(tableName, StringTable.GetText2());

                if (tableInfo != null)
                {
                    // Only the columns named in the comma-separated HEADER_2013_COLUMN list are
                    // requested. A null column list skips the whole folder.
                    List<ColumnInfo> columns = GetTableColumns(tableInfo.Table_Name, DatabaseHeaderInfo.HEADER_2013_COLUMN.Split(new char[] { ',' }));
                    if (columns != null)
                    {

                        ShowStatus(StringTable.GetText641());
                        // The folder id is passed to the row reader as a filter, yet each row's
                        // folder id is still compared below before it is used.
                        List<Esedb_Data_Rows> rows = ReadAllRows(tableInfo.Table_Name, columns, true, StringTable.GetText790(), folder.folder_id);

                        // A null row set ends the method with an empty list, and the progress
                        // range is not set.
                        if (rows != null)
                        {
                            try
                            {
                                // The progress range is set from the total row count, including
                                // rows that will be filtered out. Any error from the progress
                                // object is ignored.
                                if (GetProgress() != null)
                                {
                                    GetProgress().Update(0, rows.Count);
                                }
                            }
                            catch
                            { }

                            int messageIndex = 0;

                            foreach (Esedb_Data_Rows row in rows)
                            {
                                // An exception anywhere in a row skips that row. Because the
                                // cancellation check sits inside this try, a failing row also
                                // skips that check.
                                try
                                {
                                    // A header object is built for every row, but only rows
                                    // passing both filters are added to the list.
                                    MailBoxMessageHeader messageHeader = new MailBoxMessageHeader();

                                    List<Hashtable> values = row.Rows;

                                    if (values != null)
                                    {
                                        string folderId = ReadRowValue(StringTable.GetText713(), values);

                                        // The folder id comparison is an exact, case-sensitive
                                        // string match against the folder's id.
                                        if (folder.folder_id == folderId)
                                        {
                                            string messageType = ReadRowValue(StringTable.GetText791(), values);

                                            // The excluded types are matched exactly, plus any
                                            // type containing either of the last two fragments;
                                            // only the rows left over become list entries.
                                            if (messageType != StringTable.GetText657()
                                                && messageType != StringTable.GetText658()
                                                && messageType != StringTable.GetText659()
                                                && messageType != StringTable.GetText660()
                                                && messageType != StringTable.GetText661()
                                                && messageType != StringTable.GetText662()
                                                && messageType != StringTable.GetText663()
                                                && messageType != StringTable.GetText664()
                                                && messageType != StringTable.GetText665()
                                                && messageType != StringTable.GetText666()
                                                && messageType != StringTable.GetText667()
                                                && messageType != StringTable.GetText668()
                                                && messageType != StringTable.GetText669()
                                                && messageType != StringTable.GetText686()
                                                && messageType != StringTable.GetText792()
                                                && messageType != StringTable.GetText793()
                                                && messageType != StringTable.GetText672()
                                                && messageType != StringTable.GetText794()
                                                && messageType != StringTable.GetText671()
                                                && messageType != StringTable.GetText795()
                                                && messageType != StringTable.GetText796()
                                                && messageType != StringTable.GetText673()
                                                && messageType != StringTable.GetText670()
                                                && !messageType.Contains(StringTable.GetText797())
                                                && !messageType.Contains(StringTable.GetText798()))
                                            {
                                                // These columns are read only for rows that passed
                                                // both filters, so filtered rows cost only the two
                                                // lookups above.
                                                string headerId = ReadRowValue(StringTable.GetText799(), values);
                                                string hasAttachment = ReadRowValue(StringTable.GetText800(), values);
                                                string bodyText = ReadRowValue(StringTable.GetText555(), values);
                                                string subjectPrefix = ReadRowValue(StringTable.GetText801(), values);
                                                string recipientText = ReadRowValue(StringTable.GetText802(), values);

                                                // Recipient and body columns are hex-encoded, so
                                                // they are decoded before any marker matching.
                                                recipientText = HexToUtf8(recipientText);
                                                bodyText = HexToUtf8(bodyText);

                                                // These starting values are overwritten by the
                                                // header lookups below. cc and bcc keep whatever the
                                                // lookup returns.
                                                string from = StringTable.GetText2();
                                                string subject = StringTable.GetText2();
                                                string to = StringTable.GetText2();
                                                string cc = StringTable.GetText2();
                                                string bcc = StringTable.GetText2();

                                                string transportHeaders = ReadRowValue(StringTable.GetText556(), values);
                                                transportHeaders = HexToUtf8(transportHeaders);
                                                // The message type chosen above is passed in because
                                                // it decides which parsing branch ParseMimeHeaders
                                                // uses for every line.
                                                List<MimeHeader> mimeHeaders = this.ParseMimeHeaders(transportHeaders, messageType);

                                                from = GetMimeHeaderValue(mimeHeaders, StringTable.GetText775());
                                                subject = GetMimeHeaderValue(mimeHeaders, StringTable.GetText789());
                                                to = GetMimeHeaderValue(mimeHeaders, StringTable.GetText776());

                                                // cc and bcc come only from the transport headers.
                                                // Unlike sender, subject and recipients, they have
                                                // no body fallback.
                                                cc = GetMimeHeaderValue(mimeHeaders, StringTable.GetText803());
                                                bcc = GetMimeHeaderValue(mimeHeaders, StringTable.GetText804());

                                                // The sender fallback adds headers to the list, and
                                                // the sender is read back under the same name.
                                                if (string.IsNullOrEmpty(from))
                                                {
                                                    this.ExtractSenderHeaders(bodyText, mimeHeaders);
                                                    from = GetMimeHeaderValue(mimeHeaders, StringTable.GetText775());
                                                }

                                                if (string.IsNullOrEmpty(subject))
                                                {
                                                    this.ExtractSubjectHeader(bodyText, mimeHeaders);
                                                    subject = GetMimeHeaderValue(mimeHeaders, StringTable.GetText789());
                                                    // The body fallback can pick up the sender line as a
                                                    // subject; when the two match, the subject is
                                                    // cleared.
                                                    if (from == subject)
                                                    {
                                                        subject = StringTable.GetText2();
                                                    }
                                                }

                                                // The three replacements apply only to subjects
                                                // whose lower-cased text contains the GetText805
                                                // marker. Other subjects are left as they are.
                                                if (subject.ToLower().Contains(StringTable.GetText805()))
                                                {
                                                    subject = subject.Replace(StringTable.GetText806(), StringTable.GetText296());
                                                    subject = subject.Replace(StringTable.GetText807(), StringTable.GetText2());
                                                    subject = subject.Replace(StringTable.GetText808(), StringTable.GetText2());
                                                }

                                                // ExtractRecipients rewrites the recipient header in
                                                // the list, so it has to run after the sender and
                                                // subject fallbacks, which read the same list.
                                                to = this.ExtractRecipients(recipientText, mimeHeaders);
                                                // ExtractRecipients writes the header only when it
                                                // has at least one entry. With no entries, this
                                                // reads the value the transport headers gave.
                                                if (string.IsNullOrEmpty(to) && !string.IsNullOrEmpty(recipientText))
                                                {
                                                    to = GetMimeHeaderValue(mimeHeaders, StringTable.GetText776());
                                                }
                                                // The prefix column is prepended as-is, with no
                                                // separator added.
                                                if (!string.IsNullOrEmpty(subjectPrefix))
                                                {
                                                    // The prefix is added after the subject fallback and
                                                    // the sender comparison, so the comparison with the
                                                    // sender sees the subject without its prefix.
                                                    subject = subjectPrefix + subject;
                                                }

                                                #region Message Date
                                                // Dates are parsed with the GetText810 format. A
                                                // value that fails to parse is treated as empty by
                                                // the checks that follow.
                                                string messageDate = ReadRowValue(StringTable.GetText809(), values);
                                                if (!string.IsNullOrEmpty(messageDate))
                                                {
                                                    messageDate = ParseFileTimeValue(messageDate, StringTable.GetText810());
                                                }

                                                // The same date column is read again if the first
                                                // parse fails. Only the second column gives a real
                                                // alternative, so the third read repeats the first.
                                                if (string.IsNullOrEmpty(messageDate))
                                                {
                                                    // The GetText811 column is the only real alternative
                                                    // date source in this layout.
                                                    messageDate = ReadRowValue(StringTable.GetText811(), values);
                                                    if (!string.IsNullOrEmpty(messageDate))
                                                    {
                                                        messageDate = ParseFileTimeValue(messageDate, StringTable.GetText810());
                                                    }
                                                }

                                                if (string.IsNullOrEmpty(messageDate))
                                                {
                                                    messageDate = ReadRowValue(StringTable.GetText809(), values);
                                                    if (!string.IsNullOrEmpty(messageDate))
                                                    {
                                                        messageDate = ParseFileTimeValue(messageDate, StringTable.GetText810());
                                                    }
                                                }

                                                // The created date has no fallback column, so it
                                                // stays empty or unparsed if its column is missing.
                                                string createdDate = ReadRowValue(StringTable.GetText812(), values);
                                                if (!string.IsNullOrEmpty(createdDate))
                                                {
                                                    createdDate = ParseFileTimeValue(createdDate, StringTable.GetText810());
                                                }
                                                #endregion

                                                // The stored folder id is the row's value, which
                                                // equals the folder's own id because of the check
                                                // above.
                                                messageHeader.message_folder_id = folderId;
                                                messageHeader.message_header_id = headerId;
                                                messageHeader.message_type = messageType;
                                                messageHeader.message_from = from;
                                                messageHeader.message_hasattachment = hasAttachment;
                                                messageHeader.message_subject = subject;
                                                messageHeader.message_date = messageDate;
                                                // The full parsed header list is kept, including
                                                // headers added by the body fallbacks and the
                                                // rewritten recipient header.
                                                messageHeader.Header2013Info = mimeHeaders;
                                                messageHeader.message_cc = cc;
                                                messageHeader.message_bcc = bcc;
                                                messageHeader.message_to = to;
                                                messageHeader.message_createddate = createdDate;

                                                messageHeaders.Add(messageHeader);
                                                // The index counts only messages that were added,
                                                // not rows that were read, so it can fall behind the
                                                // progress range set from the row count.
                                                this.LogMessage(StringTable.GetText688() + subject, messageIndex);
                                                // The index goes up only after a successful add, so
                                                // log positions count added messages, not rows read.
                                                messageIndex++;
                                            }
                                        }
                                    }

                                    // Cancellation is checked after each row, including skipped
                                    // rows, so stopping leaves a partial list that is still
                                    // returned.
                                    try
                                    {
                                        if (GetProgress() != null)
                                        {
                                            if (GetProgress().IsCancelled())
                                            {
                                                // This break leaves the row loop, and the list built
                                                // so far is returned.
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    { }
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            // The list is in row order as returned by ReadAllRows, limited to messages that passed
            // both filters.
            return messageHeaders;
        }
        /// <summary>
        /// Older table layout. Unlike the newer path, the subject and sender come straight from
        /// columns, no row filter is passed to the reader, and so the folder id check is the only
        /// folder filter.
        /// </summary>
        public List<MailBoxMessageHeader> GetMessageHeadersForMailbox(MailboxFolder folder, Mailbox mailbox)
        {
            // As in the newer path, each early exit returns this empty list, not null.
            List<MailBoxMessageHeader> messageHeaders = new List<MailBoxMessageHeader>();
            if (folder != null)
            {
                string tableName = StringTable.GetText2();
                Esedb_table_info tableInfo = null;

                // The table lookup depends on the temp path setting: either the table name is
                // appended to the prefix, or it is passed as a separate lookup key.
                if (GetTempPath() == StringTable.GetText286())
                {
                    // In this branch the table name carries the folder's table name, and the
                    // second lookup key is the GetText2 text.
                    tableName = StringTable.GetText813() + folder.table_name;
                    tableInfo = FindTableInfo(tableName, StringTable.GetText2());
                }
                else
                {
                    // Here the table name is only the prefix, and the folder's table name is
                    // passed as the second lookup key.
                    tableName = StringTable.GetText813();
                    tableInfo = FindTableInfo(tableName, folder.table_name);
                }

                if (tableInfo != null)
                {
                    // The older layout requests the HEADER_2010_COLUMN list, so the column names
                    // read below differ from those in the newer path.
                    List<ColumnInfo> columns = GetTableColumns(tableInfo.Table_Name, DatabaseHeaderInfo.HEADER_2010_COLUMN.Split(new char[] { ',' }));
                    if (columns != null)
                    {

                        ShowStatus(StringTable.GetText641());

                        // The false flag and the GetText2 arguments mean no folder filter is
                        // passed to the reader, so rows from every folder come back.
                        List<Esedb_Data_Rows> rows = ReadAllRows(tableInfo.Table_Name, columns, false, StringTable.GetText2(), StringTable.GetText2());

                        if (rows != null)
                        {
                            try
                            {
                                if (GetProgress() != null)
                                {
                                    GetProgress().Update(0, rows.Count);
                                }
                            }
                            catch
                            { }

                            int messageIndex = 0;

                            // Unlike the newer path, every column below is read before the folder
                            // and type check. Rows that are later dropped still pay for all the
                            // lookups.
                            foreach (Esedb_Data_Rows row in rows)
                            {
                                try
                                {
                                    MailBoxMessageHeader messageHeader = new MailBoxMessageHeader();

                                    List<Hashtable> values = row.Rows;

                                    if (values != null)
                                    {
                                        // The folder id comes from the GetText724 column, not the
                                        // GetText713 column used in the newer layout.
                                        string folderId = ReadRowValue(StringTable.GetText724(), values);
                                        string headerId = ReadRowValue(StringTable.GetText642(), values);
                                        string messageType = ReadRowValue(StringTable.GetText643(), values);
                                        string from = ReadRowValue(StringTable.GetText644(), values);
                                        string senderAddress = ReadRowValue(StringTable.GetText645(), values);
                                        string hasAttachment = ReadRowValue(StringTable.GetText646(), values);
                                        // Only the fallback sender column is hex-decoded. The
                                        // primary column is used as read.
                                        if (string.IsNullOrEmpty(from))
                                        {
                                            from = ReadRowValue(StringTable.GetText647(), values);
                                            if (!string.IsNullOrEmpty(from))
                                            {
                                                // The fallback value is decoded only when it is
                                                // non-empty, so an empty fallback leaves the sender
                                                // empty.
                                                from = DecodeHexUtf8Text(from);
                                            }
                                        }
                                        // The sender address is replaced by later columns until it
                                        // contains the address marker. A value lacking that marker
                                        // counts as missing.
                                        if (string.IsNullOrEmpty(senderAddress) || !senderAddress.Contains(StringTable.GetText617()))
                                        {
                                            // The second column is tried only when the first
                                            // address was empty or lacked the GetText617 marker.
                                            // The third is tried on the same test.
                                            senderAddress = ReadRowValue(StringTable.GetText648(), values);
                                            if (!string.IsNullOrEmpty(senderAddress))
                                            {
                                                senderAddress = DecodeHexUtf8Text(senderAddress);
                                            }
                                        }

                                        if (string.IsNullOrEmpty(senderAddress) || !senderAddress.Contains(StringTable.GetText617()))
                                        {
                                            senderAddress = ReadRowValue(StringTable.GetText649(), values);
                                            if (!string.IsNullOrEmpty(senderAddress))
                                            {
                                                senderAddress = DecodeHexUtf8Text(senderAddress);
                                            }
                                        }

                                        // Three different date columns are tried in order with the
                                        // GetText428 format. The first one that parses to a
                                        // non-empty value wins.
                                        string messageDate = ReadRowValue(StringTable.GetText454(), values);
                                        if (!string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                        }
                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText650(), values);

                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }
                                        if (string.IsNullOrEmpty(messageDate))
                                        {
                                            messageDate = ReadRowValue(StringTable.GetText651(), values);

                                            if (!string.IsNullOrEmpty(messageDate))
                                            {
                                                messageDate = ParseFileTimeValue(messageDate, StringTable.GetText428());
                                            }
                                        }

                                        // The subject is taken from the first non-empty of three
                                        // columns. The GetText656 text column is then appended to
                                        // it.
                                        string subject = ReadRowValue(StringTable.GetText655(), values);

                                        if (string.IsNullOrEmpty(subject))
                                        {
                                            subject = ReadRowValue(StringTable.GetText532(), values);
                                        }

                                        if (string.IsNullOrEmpty(subject))
                                        {
                                            subject = ReadRowValue(StringTable.GetText543(), values);
                                        }

                                        // The short body is kept as read, with no decoding, and is
                                        // stored only for this layout.
                                        string shortBody = ReadRowValue(StringTable.GetText814(), values);

                                        string subjectText = ReadRowValue(StringTable.GetText656(), values);

                                        string fallbackSubject = ReadRowValue(StringTable.GetText423(), values);

                                        // The address is appended in brackets only when the name
                                        // does not already contain the opening bracket, so
                                        // existing "name <address>" values are not doubled.
                                        if (!string.IsNullOrEmpty(senderAddress)
                                            && !from.Contains(StringTable.GetText291())
                                            && senderAddress.Contains(StringTable.GetText617()))
                                        {
                                            // With name N and address A, the sender becomes N, the
                                            // GetText291 text, A, then the GetText293 text. The
                                            // address must contain the GetText617 marker to be
                                            // appended.
                                            from = from + StringTable.GetText291() + senderAddress + StringTable.GetText293();
                                        }

                                        // The separator is added only when a subject already
                                        // exists, so a subject built only from the text column has
                                        // no leading separator.
                                        if (!string.IsNullOrEmpty(subject))
                                        {
                                            // With subject S and text T, the result is S, the
                                            // GetText296 separator, then T. With an empty subject
                                            // it is just T.
                                            subject += StringTable.GetText296();
                                        }

                                        // The text column is appended even when it is empty. A
                                        // subject without text still ends with the separator added
                                        // above.
                                        subject += subjectText;

                                        // The fallback column is used only when both subject parts
                                        // were empty.
                                        if (string.IsNullOrEmpty(subject))
                                        {
                                            // The fallback column replaces the subject only when
                                            // both parts were empty. It is then used as read.
                                            subject = fallbackSubject;
                                        }

                                        // Only the first fourteen excluded types of the newer path
                                        // are checked here; the other exclusions do not apply to
                                        // this layout.
                                        if (messageType != StringTable.GetText657()
                                            && messageType != StringTable.GetText658()
                                            && messageType != StringTable.GetText659()
                                            && messageType != StringTable.GetText660()
                                            && messageType != StringTable.GetText661()
                                            && messageType != StringTable.GetText662()
                                            && messageType != StringTable.GetText663()
                                            && messageType != StringTable.GetText664()
                                            && messageType != StringTable.GetText665()
                                            && messageType != StringTable.GetText666()
                                            && messageType != StringTable.GetText667()
                                            && messageType != StringTable.GetText668()
                                            && messageType != StringTable.GetText669()
                                            && messageType != StringTable.GetText686()
                                            && folder.folder_id == folderId)
                                        {
                                            // This layout fills no recipient, cc, bcc, created
                                            // date or parsed header list, so those fields keep
                                            // their defaults.
                                            messageHeader.message_folder_id = folderId;
                                            messageHeader.message_header_id = headerId;
                                            messageHeader.message_type = messageType;
                                            messageHeader.message_from = from;
                                            messageHeader.message_hasattachment = hasAttachment;
                                            messageHeader.message_subject = subject;
                                            messageHeader.message_date = messageDate;
                                            messageHeader.short_body = shortBody;

                                            messageHeaders.Add(messageHeader);
                                            // As in the newer path, the log index counts only
                                            // added messages.
                                            this.LogMessage(StringTable.GetText688() + subject, messageIndex);
                                            messageIndex++;
                                        }
                                    }

                                    // The cancellation check runs after every row, including rows
                                    // dropped by the filters, so a cancel takes effect within one
                                    // row.
                                    try
                                    {
                                        if (GetProgress() != null)
                                        {
                                            if (GetProgress().IsCancelled())
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    { }
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
            }
            // The returned list holds only rows of this folder that passed the type filter, in the
            // order ReadAllRows gave them.
            return messageHeaders;
        }
    }
}
