/*
 * Converts XML item files held in a 7-Zip archive into Aspose MAPI objects: messages, contacts,
 * calendar items, tasks and notes. LoadArchiveEntry or LoadMessageFile reads a file, cleans it
 * with NormalizeXml and passes the root to ParseDocument. ParseDocument sends each child element
 * to a parser for its kind, which fills a plain record. The To* methods then turn those records
 * into MAPI items, passing stored text through DecodeText and dates through ParseDate. The output
 * folder, extractor and archive index must be set first, because temporary message files and
 * attachment extraction both go through them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using App;
using App.Records;
using Aspose.Email;
using Aspose.Email.Calendar;
using Aspose.Email.Mapi;
using SevenZip;
using Ui;

namespace MailImport
{
    /// <summary>
    /// Each instance carries the state for one conversion run: the folder everything is written to,
    /// the extractor and the archive index. The two static fields are shared by every instance and
    /// are filled once by the static constructor.
    /// </summary>
    internal class MailConverter
    {
        /// <summary>
        /// Base folder for the message files ToMapiMessage builds, for extracted attachments and
        /// for entry copies. Paths are built by plain concatenation, with StringTable.GetText185()
        /// between folder and name (GetText1289() in LoadArchiveEntry), so the value is used
        /// exactly as set.
        /// </summary>
        private string outputFolder;

        /// <summary>
        /// Archive reader used by ExtractAttachment, which calls ExtractFiles into the output
        /// folder, and by LoadArchiveEntry, which calls ExtractFile into a stream. It must be set
        /// before either runs. A null value throws inside their try blocks, and the catch there
        /// absorbs the exception.
        /// </summary>
        private SevenZipExtractor extractor;

        private List<ArchiveNodeData> extraItems;

        /// <summary>
        /// Entries that ExtractAttachment searches when it resolves an attachment's source name;
        /// ToMapiMessage and LoadArchiveEntry both pass this list in. If the list is null, the loop
        /// in ExtractAttachment throws, the catch absorbs it and the output folder is returned,
        /// which callers then treat as "not a file".
        /// </summary>
        private List<ArchiveEntryInfo> archiveIndex;

        /// <summary>
        /// Long-time pattern loaded once by the static constructor. ParseDate writes it into
        /// dateFormat before every parse.
        /// </summary>
        private static string timePattern;

        /// <summary>
        /// A single format object shared by all instances and reused by every ParseDate call. It
        /// starts as a new DateTimeFormatInfo, which is culture-independent, so parsing does not
        /// follow the machine's regional settings.
        /// </summary>
        private static DateTimeFormatInfo dateFormat;

        public string GetOutputFolder()
        {
            return outputFolder;
        }

        public void SetOutputFolder(string value)
        {
            outputFolder = value;
        }

        public SevenZipExtractor GetExtractor()
        {
            return extractor;
        }

        public void SetExtractor(SevenZipExtractor value)
        {
            extractor = value;
        }

        public List<ArchiveNodeData> GetExtraItems()
        {
            return extraItems;
        }

        public void SetExtraItems(List<ArchiveNodeData> value)
        {
            extraItems = value;
        }

        public List<ArchiveEntryInfo> GetArchiveIndex()
        {
            return archiveIndex;
        }

        public void SetArchiveIndex(List<ArchiveEntryInfo> value)
        {
            archiveIndex = value;
        }

        /// <summary>
        /// Builds a note from a LabelSet by copying Subject and Body, each passed through
        /// DecodeText. A null note still returns an empty MapiNote. If copying fails after Subject
        /// is set, Subject stays and Body is left unset.
        /// </summary>
        public MapiNote ToMapiNote(LabelSet note)
        {
            MapiNote mapiNote = new MapiNote();
            if (note != null)
            {
                try
                {
                    // Empty fields are skipped rather than decoded, because DecodeText would turn
                    // them into StringTable.GetText2() and overwrite the MapiNote default.
                    if (!string.IsNullOrEmpty(note.Subject))
                    {
                        mapiNote.Subject = DecodeText(note.Subject);
                    }
                    if (!string.IsNullOrEmpty(note.Body))
                    {
                        mapiNote.Body = DecodeText(note.Body);
                    }
                }
                catch
                {
                }
            }
            return mapiNote;
        }

        /// <summary>
        /// Builds a task from a TextRecord made by ParseTask. StartDate feeds both ReminderTime and
        /// StartDate, Title and Subject both feed Subject, and Body and DueDate are copied last. A
        /// null task returns an empty MapiTask.
        /// </summary>
        public MapiTask ToMapiTask(TextRecord task)
        {
            MapiTask mapiTask = new MapiTask();
            if (task != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(task.StartDate))
                    {
                        // This inner try keeps a bad start date from stopping the subject, body
                        // and due date below. If the first ParseDate throws, neither ReminderTime
                        // nor StartDate is set, since both parse the same text.
                        try
                        {
                            mapiTask.ReminderTime = ParseDate(task.StartDate);
                            mapiTask.StartDate = ParseDate(task.StartDate);
                        }
                        catch
                        {
                        }
                    }
                    // Subject is written twice. When Title and Subject are both present, Subject
                    // wins because it is written second, so Title shows only when Subject is
                    // empty.
                    if (!string.IsNullOrEmpty(task.Title))
                    {
                        mapiTask.Subject = DecodeText(task.Title);
                    }
                    if (!string.IsNullOrEmpty(task.Subject))
                    {
                        mapiTask.Subject = DecodeText(task.Subject);
                    }
                    if (!string.IsNullOrEmpty(task.Body))
                    {
                        mapiTask.Body = DecodeText(task.Body);
                    }
                    // DueDate is guarded only by the outer try. Because it is the last step, a
                    // parse failure here loses only the due date.
                    if (!string.IsNullOrEmpty(task.DueDate))
                    {
                        mapiTask.DueDate = ParseDate(task.DueDate);
                    }
                }
                catch
                {
                }
            }
            return mapiTask;
        }

        /// <summary>
        /// Builds a calendar item from a RecordFields made by ParseCalendar. When Field18 holds
        /// appointment text, it is loaded first and becomes the base object. Each later step then
        /// overrides or adds to it: attendees, originator recipient, body, end and start dates,
        /// reminder values, subject and location. Most optional steps have their own try, so one
        /// bad value does not stop the rest. The two ParseDate calls and the Field10, Field11 and
        /// Field24 assignments are guarded only by the outer try.
        /// </summary>
        public MapiCalendar ToMapiCalendar(RecordFields record)
        {
            MapiCalendar mapiCalendar = new MapiCalendar();
            if (record != null)
            {
                try
                {
                    if (!string.IsNullOrEmpty(record.Field18))
                    {
                        try
                        {
                            // The appointment text is read from its UTF-8 bytes, added as a
                            // request view to a blank MailMessage, and converted through
                            // MapiMessage into a MAPI item. The cast throws if that item is not a
                            // MapiCalendar. In that case, as with any other failure here, the new
                            // MapiCalendar created above is kept.
                            Appointment appointment = Appointment.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(record.Field18)));
                            MailMessage mailMessage = new MailMessage();
                            mailMessage.AddAlternateView(appointment.RequestApointment());
                            mapiCalendar = (MapiCalendar)MapiMessage.FromMailMessage(mailMessage).ToMapiMessageItem();
                        }
                        catch
                        {
                        }
                    }
                    // The attendee collection is filled completely and only then assigned, which
                    // replaces any attendees from the loaded appointment. If an Add throws partway
                    // through, the assignment is skipped and the earlier attendees stay.
                    if (record.Items != null)
                    {
                        try
                        {
                            MapiCalendarAttendees mapiCalendarAttendees = new MapiCalendarAttendees();
                            foreach (AddressRecord attendee in record.Items)
                            {
                                mapiCalendarAttendees.AppointmentRecipients.Add(attendee.EmailAddress, attendee.DisplayName, MapiRecipientType.MAPI_TO);
                            }
                            mapiCalendar.Attendees = mapiCalendarAttendees;
                        }
                        catch
                        {
                        }
                    }
                    if (!string.IsNullOrEmpty(record.Field17))
                    {
                        try
                        {
                            // The single Field17 string is used as both address and display name,
                            // and is added as the originator (MAPI_ORIG) recipient.
                            mapiCalendar.Recipients.Add(record.Field17, record.Field17, MapiRecipientType.MAPI_ORIG);
                        }
                        catch
                        {
                        }
                    }
                    // Field28 sets the body as plain text. Field29 below writes Body only while
                    // BodyHtml is still null, so an HTML body already on the item is kept.
                    if (!string.IsNullOrEmpty(record.Field28))
                    {
                        try
                        {
                            mapiCalendar.SetBodyContent(DecodeText(record.Field28), BodyContentType.PlainText);
                        }
                        catch
                        {
                        }
                    }
                    if (!string.IsNullOrEmpty(record.Field29))
                    {
                        try
                        {
                            if (mapiCalendar.BodyHtml == null)
                            {
                                mapiCalendar.Body = DecodeText(record.Field29);
                            }
                        }
                        catch
                        {
                        }
                    }
                    // This ParseDate has no try of its own. If Field04 does not parse, the outer
                    // catch ends the method before Field08 through Field24 are applied, and the
                    // item built so far is returned. Field09 below behaves the same way.
                    if (!string.IsNullOrEmpty(record.Field04))
                    {
                        mapiCalendar.EndDate = ParseDate(record.Field04);
                    }
                    if (!string.IsNullOrEmpty(record.Field08))
                    {
                        try
                        {
                            // int.Parse reads the decoded text as a whole number. For example,
                            // decoded text 15 gives a ReminderDelta of 15. A fraction such as 15.5
                            // throws, and only this value is skipped.
                            mapiCalendar.ReminderDelta = int.Parse(DecodeText(record.Field08));
                        }
                        catch
                        {
                        }
                    }
                    if (!string.IsNullOrEmpty(record.Field09))
                    {
                        mapiCalendar.StartDate = ParseDate(record.Field09);
                    }
                    if (!string.IsNullOrEmpty(record.Field10))
                    {
                        // ReminderFileParameter receives the decoded Field10 text unchanged.
                        mapiCalendar.ReminderFileParameter = DecodeText(record.Field10);
                    }
                    if (!string.IsNullOrEmpty(record.Field11))
                    {
                        mapiCalendar.Subject = DecodeText(record.Field11);
                    }
                    if (!string.IsNullOrEmpty(record.Field16))
                    {
                        // ReminderSet is true only when the decoded Field16 equals
                        // StringTable.GetText1102() exactly, using an ordinal, case-sensitive
                        // comparison. Any other text sets it to false. ToMapiMessage compares its
                        // body flags against the same constant.
                        mapiCalendar.ReminderSet = DecodeText(record.Field16) == StringTable.GetText1102();
                    }
                    if (!string.IsNullOrEmpty(record.Field24))
                    {
                        mapiCalendar.Location = DecodeText(record.Field24);
                    }
                }
                catch
                {
                }
            }
            return mapiCalendar;
        }

        /// <summary>
        /// Maps a RecordBundle made by ParseContact onto a MapiContact. Four of the address lists
        /// each supply one e-mail slot, using only the first address in the list. The TextNN values
        /// are copied into phone, address, name and work properties, and only Text04 and Text07 go
        /// through DecodeText. Unlike the other converters this method has no outer try, so a
        /// failure in an unguarded step escapes to the caller.
        /// </summary>
        public MapiContact ToMapiContact(RecordBundle contact)
        {
            MapiContact mapiContact = new MapiContact();
            if (contact != null)
            {
                // A list is used only when it is non-null and JoinAddresses renders it to a
                // non-empty string; an empty list joins to an empty string and is skipped. The
                // mapping is: first list to Email1, second to DefaultEmailAddress, fourth to
                // Email2, fifth to Email3.
                if (contact.GetFirstList() != null && !string.IsNullOrEmpty(JoinAddresses(contact.GetFirstList())))
                {
                    try
                    {
                        // ToMailAddresses drops any record it cannot build, so the count check
                        // covers the case where every record failed. Index 0 is then the first
                        // record that did build.
                        MailAddressCollection firstAddresses = ToMailAddresses(contact.GetFirstList());
                        if (firstAddresses != null && firstAddresses.Count > 0)
                        {
                            mapiContact.ElectronicAddresses.Email1.DisplayName = firstAddresses[0].DisplayName;
                            mapiContact.ElectronicAddresses.Email1.EmailAddress = firstAddresses[0].Address;
                        }
                    }
                    catch
                    {
                    }
                }
                if (contact.GetSecondList() != null && !string.IsNullOrEmpty(JoinAddresses(contact.GetSecondList())))
                {
                    try
                    {
                        MailAddressCollection secondAddresses = ToMailAddresses(contact.GetSecondList());
                        if (secondAddresses != null && secondAddresses.Count > 0)
                        {
                            mapiContact.ElectronicAddresses.DefaultEmailAddress.DisplayName = secondAddresses[0].DisplayName;
                            mapiContact.ElectronicAddresses.DefaultEmailAddress.EmailAddress = secondAddresses[0].Address;
                        }
                    }
                    catch
                    {
                    }
                }
                if (contact.GetFourthList() != null && !string.IsNullOrEmpty(JoinAddresses(contact.GetFourthList())))
                {
                    try
                    {
                        MailAddressCollection fourthAddresses = ToMailAddresses(contact.GetFourthList());
                        if (fourthAddresses != null && fourthAddresses.Count > 0)
                        {
                            mapiContact.ElectronicAddresses.Email2.DisplayName = fourthAddresses[0].DisplayName;
                            mapiContact.ElectronicAddresses.Email2.EmailAddress = fourthAddresses[0].Address;
                        }
                    }
                    catch
                    {
                    }
                }
                if (contact.GetFifthList() != null && !string.IsNullOrEmpty(JoinAddresses(contact.GetFifthList())))
                {
                    try
                    {
                        MailAddressCollection fifthAddresses = ToMailAddresses(contact.GetFifthList());
                        if (fifthAddresses != null && fifthAddresses.Count > 0)
                        {
                            mapiContact.ElectronicAddresses.Email3.DisplayName = fifthAddresses[0].DisplayName;
                            mapiContact.ElectronicAddresses.Email3.EmailAddress = fifthAddresses[0].Address;
                        }
                    }
                    catch
                    {
                    }
                }
                // ParseDate runs here without a try. Text that does not parse throws out of
                // ToMapiContact, and no contact is returned. Text13 below, for Birthday, is
                // handled the same way.
                if (!string.IsNullOrEmpty(contact.GetText03()))
                {
                    mapiContact.Events.WeddingAnniversary = ParseDate(contact.GetText03());
                }
                if (!string.IsNullOrEmpty(contact.GetText04()))
                {
                    // Only Text04 and Text07 are decoded. The other text fields below are stored
                    // exactly as read from the XML element values.
                    mapiContact.Telephones.AssistantTelephoneNumber = DecodeText(contact.GetText04());
                }
                if (!string.IsNullOrEmpty(contact.GetText07()))
                {
                    mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = DecodeText(contact.GetText07());
                }
                if (!string.IsNullOrEmpty(contact.GetText08()))
                {
                    mapiContact.PersonalInfo.BusinessHomePage = contact.GetText08();
                }
                if (!string.IsNullOrEmpty(contact.GetText09()))
                {
                    mapiContact.Telephones.Business2TelephoneNumber = contact.GetText09();
                }
                if (!string.IsNullOrEmpty(contact.GetText13()))
                {
                    mapiContact.Events.Birthday = ParseDate(contact.GetText13());
                }
                if (!string.IsNullOrEmpty(contact.GetText14()))
                {
                    mapiContact.PhysicalAddresses.WorkAddress.City = contact.GetText14();
                }
                if (!string.IsNullOrEmpty(contact.GetText15()))
                {
                    mapiContact.ProfessionalInfo.CompanyName = contact.GetText15();
                }
                if (!string.IsNullOrEmpty(contact.GetText16()))
                {
                    mapiContact.Telephones.BusinessTelephoneNumber = contact.GetText16();
                }
                if (!string.IsNullOrEmpty(contact.GetText17()))
                {
                    mapiContact.Telephones.MobileTelephoneNumber = contact.GetText17();
                }
                if (!string.IsNullOrEmpty(contact.GetText18()))
                {
                    mapiContact.PhysicalAddresses.WorkAddress.Country = contact.GetText18();
                }
                if (!string.IsNullOrEmpty(contact.GetText19()))
                {
                    mapiContact.ProfessionalInfo.DepartmentName = contact.GetText19();
                }
                if (!string.IsNullOrEmpty(contact.GetText20()))
                {
                    mapiContact.ProfessionalInfo.OfficeLocation = contact.GetText20();
                }
                if (!string.IsNullOrEmpty(contact.GetText21()))
                {
                    mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince = contact.GetText21();
                }
                if (!string.IsNullOrEmpty(contact.GetText22()))
                {
                    mapiContact.PhysicalAddresses.WorkAddress.Street = contact.GetText22();
                }
                // Title is written from Text23 here and again from Text72 at the end, so Text72
                // wins when both are present.
                if (!string.IsNullOrEmpty(contact.GetText23()))
                {
                    mapiContact.ProfessionalInfo.Title = contact.GetText23();
                }
                if (!string.IsNullOrEmpty(contact.GetText24()))
                {
                    mapiContact.PhysicalAddresses.WorkAddress.PostalCode = contact.GetText24();
                }
                if (!string.IsNullOrEmpty(contact.GetText26()))
                {
                    mapiContact.NameInfo.DisplayName = contact.GetText26();
                }
                if (!string.IsNullOrEmpty(contact.GetText27()))
                {
                    mapiContact.NameInfo.GivenName = contact.GetText27();
                }
                if (!string.IsNullOrEmpty(contact.GetText28()))
                {
                    mapiContact.NameInfo.Surname = contact.GetText28();
                }
                // Body is also written twice: Text31 replaces Text30 when both are non-empty.
                if (!string.IsNullOrEmpty(contact.GetText30()))
                {
                    mapiContact.Body = contact.GetText30();
                }
                if (!string.IsNullOrEmpty(contact.GetText31()))
                {
                    mapiContact.Body = contact.GetText31();
                }
                if (!string.IsNullOrEmpty(contact.GetText35()))
                {
                    mapiContact.PhysicalAddresses.HomeAddress.City = contact.GetText35();
                }
                if (!string.IsNullOrEmpty(contact.GetText37()))
                {
                    mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince = contact.GetText37();
                }
                if (!string.IsNullOrEmpty(contact.GetText38()))
                {
                    mapiContact.PhysicalAddresses.HomeAddress.Street = contact.GetText38();
                }
                if (!string.IsNullOrEmpty(contact.GetText39()))
                {
                    mapiContact.PhysicalAddresses.HomeAddress.PostalCode = contact.GetText39();
                }
                if (!string.IsNullOrEmpty(contact.GetText40()))
                {
                    // The single Text40 value becomes a one-element Children array; it is not
                    // split.
                    mapiContact.PersonalInfo.Children = new string[] { contact.GetText40() };
                }
                if (!string.IsNullOrEmpty(contact.GetText54()))
                {
                    mapiContact.ElectronicAddresses.HomeFax.FaxNumber = contact.GetText54();
                }
                if (!string.IsNullOrEmpty(contact.GetText55()))
                {
                    mapiContact.Telephones.HomeTelephoneNumber = contact.GetText55();
                }
                if (!string.IsNullOrEmpty(contact.GetText56()))
                {
                    mapiContact.Telephones.Home2TelephoneNumber = contact.GetText56();
                }
                if (!string.IsNullOrEmpty(contact.GetText57()))
                {
                    mapiContact.PersonalInfo.PersonalHomePage = contact.GetText57();
                }
                if (!string.IsNullOrEmpty(contact.GetText59()))
                {
                    mapiContact.NameInfo.MiddleName = contact.GetText59();
                }
                if (!string.IsNullOrEmpty(contact.GetText60()))
                {
                    mapiContact.NameInfo.Nickname = contact.GetText60();
                }
                if (!string.IsNullOrEmpty(contact.GetText61()))
                {
                    mapiContact.PhysicalAddresses.OtherAddress.City = contact.GetText61();
                }
                if (!string.IsNullOrEmpty(contact.GetText62()))
                {
                    mapiContact.PhysicalAddresses.OtherAddress.Country = contact.GetText62();
                }
                if (!string.IsNullOrEmpty(contact.GetText63()))
                {
                    mapiContact.ElectronicAddresses.PrimaryFax.FaxNumber = contact.GetText63();
                }
                if (!string.IsNullOrEmpty(contact.GetText64()))
                {
                    mapiContact.Telephones.CompanyMainTelephoneNumber = contact.GetText64();
                }
                if (!string.IsNullOrEmpty(contact.GetText65()))
                {
                    mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince = contact.GetText65();
                }
                if (!string.IsNullOrEmpty(contact.GetText66()))
                {
                    mapiContact.PhysicalAddresses.OtherAddress.Street = contact.GetText66();
                }
                if (!string.IsNullOrEmpty(contact.GetText67()))
                {
                    mapiContact.PhysicalAddresses.OtherAddress.PostalCode = contact.GetText67();
                }
                if (!string.IsNullOrEmpty(contact.GetText68()))
                {
                    mapiContact.Telephones.PagerTelephoneNumber = contact.GetText68();
                }
                if (!string.IsNullOrEmpty(contact.GetText69()))
                {
                    mapiContact.Telephones.RadioTelephoneNumber = contact.GetText69();
                }
                if (!string.IsNullOrEmpty(contact.GetText70()))
                {
                    mapiContact.NameInfo.Initials = contact.GetText70();
                }
                if (!string.IsNullOrEmpty(contact.GetText71()))
                {
                    mapiContact.PersonalInfo.SpouseName = contact.GetText71();
                }
                if (!string.IsNullOrEmpty(contact.GetText72()))
                {
                    mapiContact.ProfessionalInfo.Title = contact.GetText72();
                }
            }
            return mapiContact;
        }

        /// <summary>
        /// Writes a message file at path, using the Document and Node API, with From, To, Bcc and
        /// Cc lists, an optional date and an optional subject; no body or attachments are written.
        /// Each list is replaced by a new AddressList even when its input is null. All failures are
        /// swallowed, and path is returned whether or not SaveToFile succeeded. ToMapiMessage loads
        /// that path next.
        /// </summary>
        private string BuildMessageFile(string path, List<AddressRecord> fromAddresses, List<AddressRecord> toAddresses, List<AddressRecord> bccAddresses, List<AddressRecord> ccAddresses, string dateText, string subject)
        {
            try
            {
                Document document = new Document();
                Node root = document.Root();
                root.From = new AddressList();
                if (fromAddresses != null)
                {
                    // The try wraps the whole loop, so an address that fails to build ends this
                    // list at that point. Addresses already added stay, and the other lists are
                    // unaffected. Null entries are skipped.
                    try
                    {
                        foreach (AddressRecord address in fromAddresses)
                        {
                            if (address != null)
                            {
                                root.From.Add(new MailboxAddress(address.DisplayName, address.EmailAddress));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                root.To = new AddressList();
                if (toAddresses != null)
                {
                    try
                    {
                        foreach (AddressRecord address in toAddresses)
                        {
                            if (address != null)
                            {
                                root.To.Add(new MailboxAddress(address.DisplayName, address.EmailAddress));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                root.Bcc = new AddressList();
                if (bccAddresses != null)
                {
                    try
                    {
                        foreach (AddressRecord address in bccAddresses)
                        {
                            if (address != null)
                            {
                                root.Bcc.Add(new MailboxAddress(address.DisplayName, address.EmailAddress));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                root.Cc = new AddressList();
                if (ccAddresses != null)
                {
                    try
                    {
                        foreach (AddressRecord address in ccAddresses)
                        {
                            if (address != null)
                            {
                                root.Cc.Add(new MailboxAddress(address.DisplayName, address.EmailAddress));
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The date is parsed only when dateText is non-null and differs from
                // StringTable.GetText2(). DateTime.Parse here uses the current culture, unlike
                // ParseDate, and a failure leaves Date unset.
                if (dateText != null && dateText != StringTable.GetText2())
                {
                    try
                    {
                        root.Date = DateTime.Parse(dateText);
                    }
                    catch
                    {
                    }
                }
                if (subject != null)
                {
                    root.Subject = subject;
                }
                document.SaveToFile(path);
            }
            catch
            {
            }
            return path;
        }

        /// <summary>
        /// Deletes a folder's files, then its subfolders by recursion when recursive is true, and
        /// finally the folder itself with a non-recursive Directory.Delete. Every individual
        /// failure is swallowed, so true only means the folder existed at the start; undeletable
        /// files can leave it in place. Returns false when the folder does not exist.
        /// </summary>
        public static bool DeleteDirectory(string path, bool recursive)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    return false;
                }
                try
                {
                    string[] files = Directory.GetFiles(path);
                    foreach (string file in files)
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
                // Subfolders are visited only when recursive is true. With false, a folder that
                // has subfolders is not empty, so the final Delete throws and the folder remains.
                if (recursive)
                {
                    try
                    {
                        string[] directories = Directory.GetDirectories(path);
                        foreach (string directory in directories)
                        {
                            try
                            {
                                // The result of the recursive call is ignored; each level swallows
                                // its own failures.
                                DeleteDirectory(directory, recursive);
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
                    // Directory.Delete without the recursive flag removes only an empty folder,
                    // which is why the contents are cleared first. If anything remains, the call
                    // throws and the exception is ignored.
                    Directory.Delete(path);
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
        /// Folds the 16 bytes of a new GUID into 32 bits by XOR-ing its four 4-byte words, then
        /// formats the number with the format string from StringTable.GetText183(). For example,
        /// words 0x1, 0x2, 0x4 and 0x8 fold to 0xF, which is 15. ToMapiMessage uses the result as a
        /// file name in the output folder.
        /// </summary>
        public string CreateRandomName()
        {
            byte[] byteArray = Guid.NewGuid().ToByteArray();
            uint num = BitConverter.ToUInt32(byteArray, 0) ^ BitConverter.ToUInt32(byteArray, 4) ^ BitConverter.ToUInt32(byteArray, 8) ^ BitConverter.ToUInt32(byteArray, 12);
            return num.ToString(StringTable.GetText183());
        }

        /// <summary>
        /// Turns a parsed message into a MapiMessage. It writes a header file with
        /// BuildMessageFile, loads it back as a MailMessage, and adds each attachment that can be
        /// extracted and copied. It then sets the body, converts the message and stamps the MAPI
        /// class and times. GetOutputFolder(), GetArchiveIndex() and message.GetProperties() must
        /// all be set, because their calls are unguarded. A failure to load the header file
        /// propagates to the caller.
        /// </summary>
        public MapiMessage ToMapiMessage(MessageRecord message)
        {
            // The header file gets a random name in the output folder, built from the folder,
            // StringTable.GetText185(), CreateRandomName() and GetText182() in that order. The
            // file is left on disk after loading.
            string messagePath = GetOutputFolder() + StringTable.GetText185() + CreateRandomName() + StringTable.GetText182();
            // Argument order matters: Addresses1 fills From, Addresses2 fills To, Addresses4 fills
            // Bcc and Addresses3 fills Cc. This follows BuildMessageFile's parameter order, not
            // the numbering of the getters.
            BuildMessageFile(messagePath, message.GetProperties().GetAddresses1(), message.GetProperties().GetAddresses2(), message.GetProperties().GetAddresses4(), message.GetProperties().GetAddresses3(), message.GetProperties().GetDateText(), message.GetProperties().GetSubject());
            MailMessage mailMessage = MailMessage.Load(messagePath);
            // Attachments are processed only when the list exists and is not empty.
            if (message.GetProperties().GetAttachments() != null && message.GetProperties().GetAttachments().Count > 0)
            {
                foreach (ItemGroup group in message.GetProperties().GetAttachments())
                {
                    try
                    {
                        string attachmentName = StringTable.GetText2();
                        string sourceName = StringTable.GetText2();
                        string extractedPath = StringTable.GetText2();
                        // Attribute names are lowercased before comparing, so their case in the
                        // XML does not matter. GetText1104() supplies the attachment file name,
                        // and GetText1105() supplies its source, which is decoded before matching.
                        // If either attribute is missing, the initial StringTable.GetText2() value
                        // is used.
                        foreach (AttributeRecord attribute in group.GetAttributes())
                        {
                            if (attribute.Name.ToLower() == StringTable.GetText1104())
                            {
                                attachmentName = attribute.Value.ToString();
                            }
                            else if (attribute.Name.ToLower() == StringTable.GetText1105())
                            {
                                sourceName = DecodeText(attribute.Value.ToString());
                            }
                        }
                        extractedPath = ExtractAttachment(attachmentName, sourceName, GetArchiveIndex());
                        // When no archive entry matched, ExtractAttachment returns the output
                        // folder itself. That is a directory, so File.Exists is false and the
                        // attachment is skipped.
                        if (!File.Exists(extractedPath))
                        {
                            continue;
                        }
                        // The copy is named after only the last path part of the attachment name,
                        // so a name that includes folders still lands directly in the output
                        // folder. CopyFile overwrites any file with the same name there.
                        string targetPath = GetOutputFolder() + StringTable.GetText185() + Path.GetFileName(attachmentName);
                        targetPath = CopyFile(extractedPath, targetPath);
                        if (File.Exists(targetPath))
                        {
                            mailMessage.Attachments.Add(new Attachment(targetPath));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one attachment shows its message in a dialog, which waits
                        // for the user, and then the loop moves to the next attachment.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            // The HTML flag is checked first. When it equals StringTable.GetText1102(), only
            // HtmlBody is set. Otherwise the plain-text body is decoded into Body, whatever the
            // plain flag holds.
            if (message.GetProperties().GetHtmlFlag() == StringTable.GetText1102())
            {
                mailMessage.HtmlBody = DecodeText(message.GetProperties().GetBodyHtml());
            }
            else if (message.GetProperties().GetPlainFlag() == StringTable.GetText1102())
            {
                mailMessage.Body = DecodeText(message.GetProperties().GetBodyText());
            }
            else
            {
                mailMessage.Body = DecodeText(message.GetProperties().GetBodyText());
            }
            MapiMessage mapiMessage = MapiMessage.FromMailMessage(mailMessage);
            // MessageClass comes from StringTable.GetText181(). Both delivery and submit times
            // copy the Date read back from the header file, which is the value BuildMessageFile
            // set when its date parse succeeded.
            mapiMessage.MessageClass = StringTable.GetText181();
            mapiMessage.DeliveryTime = mailMessage.Date;
            mapiMessage.ClientSubmitTime = mailMessage.Date;
            return mapiMessage;
        }

        /// <summary>
        /// Copies sourcePath to targetPath by reading the whole file into one byte array and
        /// writing it with FileMode.Create, which replaces an existing target. Any failure is
        /// swallowed and targetPath is returned either way, so callers must check File.Exists, as
        /// ToMapiMessage does.
        /// </summary>
        public string CopyFile(string sourcePath, string targetPath)
        {
            try
            {
                using (FileStream sourceStream = new FileStream(sourcePath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // The buffer is sized from the stream's reported Length, cast to int, so
                        // the whole file is held in memory at once.
                        byte[] buffer = new byte[sourceStream.Length];
                        int remaining = (int)sourceStream.Length;
                        int offset = 0;
                        // Stream.Read may return fewer bytes than requested, so the loop advances
                        // offset by each read until the length is covered; a zero read means the
                        // stream ended early. For a 10-byte file that returns 4 and then 6 bytes,
                        // offset goes 0, 4, 10 while remaining goes 10, 6, 0.
                        while (remaining > 0)
                        {
                            int read = sourceStream.Read(buffer, offset, remaining);
                            if (read == 0)
                            {
                                break;
                            }
                            offset += read;
                            remaining -= read;
                        }
                        remaining = buffer.Length;
                        // The target is opened only after the whole source has been read, so a
                        // failure while reading leaves an existing target untouched.
                        using (FileStream targetStream = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
                        {
                            targetStream.Write(buffer, 0, remaining);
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
            return targetPath;
        }

        /// <summary>
        /// Finds the first archive entry whose Sender matches sourceName after both are normalised,
        /// extracts that entry into the output folder unless a file of that name is already there,
        /// and returns the file's path. It returns the output folder path instead when nothing
        /// matches, when the list is null, or when a failure occurs before the path is updated.
        /// Callers treat that return value as "not found".
        /// </summary>
        public string ExtractAttachment(string attachmentName, string sourceName, List<ArchiveEntryInfo> entries)
        {
            string path = GetOutputFolder();
            try
            {
                foreach (ArchiveEntryInfo entry in entries)
                {
                    // On both sides, every GetText185() and GetText184() is replaced with
                    // GetText2() before the comparison. The comparison itself is ordinal and
                    // case-sensitive.
                    if (!(entry.Sender.Replace(StringTable.GetText185(), StringTable.GetText2()).Replace(StringTable.GetText184(), StringTable.GetText2()) == sourceName.Replace(StringTable.GetText185(), StringTable.GetText2()).Replace(StringTable.GetText184(), StringTable.GetText2())))
                    {
                        continue;
                    }
                    try
                    {
                        // A folder with the entry's name would block the file, so it is removed
                        // first. The non-recursive Delete only succeeds on an empty folder. If it
                        // throws, the path is not updated, but the loop still ends at the break
                        // below.
                        if (Directory.Exists(path + StringTable.GetText185() + entry.Source.FileName))
                        {
                            Directory.Delete(path + StringTable.GetText185() + entry.Source.FileName);
                        }
                        // A file that has already been extracted is reused, so several attachments
                        // pointing at the same entry cause only one extraction.
                        if (!File.Exists(path + StringTable.GetText185() + entry.Source.FileName))
                        {
                            GetExtractor().ExtractFiles(GetOutputFolder(), entry.Source.FileName);
                        }
                        path = path + StringTable.GetText185() + entry.Source.FileName;
                    }
                    catch (Exception)
                    {
                    }
                    // The break runs after the first matching entry whether or not extraction
                    // worked, so later entries with the same sender are never tried.
                    break;
                }
            }
            catch (Exception)
            {
            }
            return path;
        }

        /// <summary>
        /// Parses a date string with the shared dateFormat after replacing every
        /// StringTable.GetText563() with GetText296(). A null or empty string returns DateTime.Now
        /// instead of throwing. Text that still does not parse throws FormatException, and each
        /// caller decides whether to catch it.
        /// </summary>
        public DateTime ParseDate(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value = value.Replace(StringTable.GetText563(), StringTable.GetText296());
                // The pattern is written back into the shared format object before each parse.
                dateFormat.LongTimePattern = timePattern;
                return DateTime.Parse(value, dateFormat);
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Collects one ItemGroup for each direct child named StringTable.GetText1106(), holding
        /// all of that child's attributes; other children and nested content are ignored.
        /// ParseMessageProperties stores the result as the attachment list that ToMapiMessage and
        /// LoadArchiveEntry read.
        /// </summary>
        public List<ItemGroup> ParseItemGroups(XElement node)
        {
            List<ItemGroup> list = new List<ItemGroup>();
            foreach (XElement element in node.Elements())
            {
                // Element names are compared through XName.ToString, which includes the namespace
                // in braces when there is one, so an element in a namespace does not match. Every
                // parser in this class compares names this way.
                if (element.Name.ToString() == StringTable.GetText1106())
                {
                    List<AttributeRecord> attributes = ReadAttributes(element);
                    ItemGroup group = new ItemGroup();
                    group.SetAttributes(attributes);
                    list.Add(group);
                }
            }
            return list;
        }

        /// <summary>
        /// Copies each attribute's local name and value in document order. The namespace part of
        /// the name is dropped, so prefixed and unprefixed attributes with the same local name look
        /// the same to callers. Namespace declarations are attributes in LINQ to XML, so they are
        /// included as well.
        /// </summary>
        public List<AttributeRecord> ReadAttributes(XElement node)
        {
            List<AttributeRecord> list = new List<AttributeRecord>();
            foreach (XAttribute xmlAttribute in node.Attributes())
            {
                AttributeRecord attribute = new AttributeRecord();
                attribute.Name = xmlAttribute.Name.LocalName;
                attribute.Value = xmlAttribute.Value;
                list.Add(attribute);
            }
            return list;
        }

        /// <summary>
        /// Builds an AddressRecord for each direct child whose name matches one of three element
        /// names; other children are skipped. For the first two names, the address type, e-mail and
        /// display name come from attributes GetText1108() to GetText1110(); for the third, from
        /// GetText1113() to GetText1115(). An element without those attributes still produces a
        /// record whose fields keep their defaults. Records stay in document order.
        /// </summary>
        public List<AddressRecord> ReadRecipients(XElement node)
        {
            List<AddressRecord> list = new List<AddressRecord>();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (name == StringTable.GetText1107())
                {
                    List<AttributeRecord> attributes = ReadAttributes(element);
                    AddressRecord address = new AddressRecord();
                    foreach (AttributeRecord attribute in attributes)
                    {
                        if (attribute.Name == StringTable.GetText1108())
                        {
                            address.AddressType = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1109())
                        {
                            address.EmailAddress = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1110())
                        {
                            address.DisplayName = attribute.Value;
                        }
                    }
                    list.Add(address);
                }
                else if (name == StringTable.GetText1111())
                {
                    List<AttributeRecord> attributes = ReadAttributes(element);
                    AddressRecord address = new AddressRecord();
                    foreach (AttributeRecord attribute in attributes)
                    {
                        if (attribute.Name == StringTable.GetText1108())
                        {
                            address.AddressType = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1109())
                        {
                            address.EmailAddress = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1110())
                        {
                            address.DisplayName = attribute.Value;
                        }
                    }
                    list.Add(address);
                }
                else if (name == StringTable.GetText1112())
                {
                    List<AttributeRecord> attributes = ReadAttributes(element);
                    AddressRecord address = new AddressRecord();
                    foreach (AttributeRecord attribute in attributes)
                    {
                        if (attribute.Name == StringTable.GetText1113())
                        {
                            address.AddressType = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1114())
                        {
                            address.EmailAddress = attribute.Value;
                        }
                        else if (attribute.Name == StringTable.GetText1115())
                        {
                            address.DisplayName = attribute.Value;
                        }
                    }
                    list.Add(address);
                }
            }
            return list;
        }

        /// <summary>
        /// Fills a MessagePropertiesRecord by matching each child element's name against a fixed
        /// set of StringTable names. List elements are read only when they have child elements, so
        /// an empty list element leaves its setter uncalled. Every other match stores the element's
        /// text, meaning all descendant text concatenated, unchanged. Unknown names are ignored,
        /// and when a name repeats, the later element overwrites the earlier value.
        /// </summary>
        public MessagePropertiesRecord ParseMessageProperties(XElement node)
        {
            MessagePropertiesRecord properties = new MessagePropertiesRecord();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (name == StringTable.GetText1116())
                {
                    if (element.HasElements)
                    {
                        // The attachment list is set only here. A message with no attachment
                        // element keeps whatever MessagePropertiesRecord starts with, and
                        // ToMapiMessage checks that value for null.
                        properties.SetAttachments(ParseItemGroups(element));
                    }
                }
                else if (name == StringTable.GetText1117())
                {
                    properties.SetText02(element.Value);
                }
                else if (name == StringTable.GetText1118())
                {
                    if (element.HasElements)
                    {
                        properties.SetRecipients(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1119())
                {
                    properties.SetText03(element.Value);
                }
                else if (name == StringTable.GetText1120())
                {
                    properties.SetText04(element.Value);
                }
                else if (name == StringTable.GetText1121())
                {
                    properties.SetText05(element.Value);
                }
                else if (name == StringTable.GetText1122())
                {
                    properties.SetText06(element.Value);
                }
                else if (name == StringTable.GetText1123())
                {
                    properties.SetText07(element.Value);
                }
                else if (name == StringTable.GetText1124())
                {
                    properties.SetText08(element.Value);
                }
                else if (name == StringTable.GetText1125())
                {
                    properties.SetText09(element.Value);
                }
                else if (name == StringTable.GetText1126())
                {
                    properties.SetText10(element.Value);
                }
                else if (name == StringTable.GetText1127())
                {
                    properties.SetText11(element.Value);
                }
                else if (name == StringTable.GetText1128())
                {
                    properties.SetText12(element.Value);
                }
                else if (name == StringTable.GetText1129())
                {
                    properties.SetText13(element.Value);
                }
                else if (name == StringTable.GetText1130())
                {
                    properties.SetText14(element.Value);
                }
                else if (name == StringTable.GetText1131())
                {
                    if (element.HasElements)
                    {
                        properties.SetAddresses2(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1132())
                {
                    if (element.HasElements)
                    {
                        properties.SetAddresses1(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1133())
                {
                    if (element.HasElements)
                    {
                        properties.SetAddresses3(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1134())
                {
                    if (element.HasElements)
                    {
                        properties.SetAddresses4(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1135())
                {
                    if (element.HasElements)
                    {
                        properties.SetAddresses5(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1136())
                {
                    properties.SetText16(element.Value);
                }
                else if (name == StringTable.GetText1137())
                {
                    properties.SetText01(element.Value);
                }
                else if (name == StringTable.GetText1138())
                {
                    // For this value only, every StringTable.GetText1148() and GetText1149() is
                    // replaced with GetText2() before it is stored as Text15.
                    string value = element.Value;
                    value = value.Replace(StringTable.GetText1148(), StringTable.GetText2());
                    value = value.Replace(StringTable.GetText1149(), StringTable.GetText2());
                    properties.SetText15(value);
                }
                else if (name == StringTable.GetText1139())
                {
                    properties.SetText17(element.Value);
                }
                else if (name == StringTable.GetText1140())
                {
                    properties.SetText18(element.Value);
                }
                else if (name == StringTable.GetText1141())
                {
                    properties.SetText19(element.Value);
                }
                else if (name == StringTable.GetText1142())
                {
                    properties.SetText20(element.Value);
                }
                else if (name == StringTable.GetText1143())
                {
                    properties.SetText21(element.Value);
                }
                else if (name == StringTable.GetText1144())
                {
                    properties.SetText22(element.Value);
                }
                else if (name == StringTable.GetText1145())
                {
                    properties.SetText23(element.Value);
                }
                else if (name == StringTable.GetText1146())
                {
                    properties.SetText24(element.Value);
                }
                else if (name == StringTable.GetText1147())
                {
                    properties.SetText25(element.Value);
                }
            }
            return properties;
        }

        /// <summary>
        /// Reads a contact element into a RecordBundle: six recipient lists through ReadRecipients,
        /// plus Text01 to Text77 from child elements in a fixed mapping. Empty element text is
        /// stored as null rather than an empty string. Unknown child elements are ignored, and a
        /// repeated name keeps the last value.
        /// </summary>
        public RecordBundle ParseContact(XElement node)
        {
            RecordBundle contact = new RecordBundle();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (name == StringTable.GetText1150())
                {
                    if (element.HasElements)
                    {
                        contact.SetFirstList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1151())
                {
                    if (element.HasElements)
                    {
                        contact.SetSecondList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1152())
                {
                    if (element.HasElements)
                    {
                        contact.SetThirdList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1153())
                {
                    if (element.HasElements)
                    {
                        contact.SetFourthList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1154())
                {
                    if (element.HasElements)
                    {
                        contact.SetFifthList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1155())
                {
                    if (element.HasElements)
                    {
                        contact.SetSixthList(ReadRecipients(element));
                    }
                }
                else if (name == StringTable.GetText1156())
                {
                    // The value is stored, read back and replaced with null when empty. The same
                    // three steps repeat for every text field below.
                    contact.SetText01(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText01()))
                    {
                        contact.SetText01(null);
                    }
                }
                else if (name == StringTable.GetText1157())
                {
                    contact.SetText02(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText02()))
                    {
                        contact.SetText02(null);
                    }
                }
                else if (name == StringTable.GetText1158())
                {
                    contact.SetText03(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText03()))
                    {
                        contact.SetText03(null);
                    }
                }
                else if (name == StringTable.GetText1159())
                {
                    contact.SetText04(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText04()))
                    {
                        contact.SetText04(null);
                    }
                }
                else if (name == StringTable.GetText1160())
                {
                    contact.SetText05(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText05()))
                    {
                        contact.SetText05(null);
                    }
                }
                else if (name == StringTable.GetText1161())
                {
                    contact.SetText06(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText06()))
                    {
                        contact.SetText06(null);
                    }
                }
                else if (name == StringTable.GetText1162())
                {
                    contact.SetText07(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText07()))
                    {
                        contact.SetText07(null);
                    }
                }
                else if (name == StringTable.GetText1163())
                {
                    contact.SetText08(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText08()))
                    {
                        contact.SetText08(null);
                    }
                }
                else if (name == StringTable.GetText1164())
                {
                    contact.SetText09(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText09()))
                    {
                        contact.SetText09(null);
                    }
                }
                else if (name == StringTable.GetText1165())
                {
                    contact.SetText10(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText10()))
                    {
                        contact.SetText10(null);
                    }
                }
                else if (name == StringTable.GetText1166())
                {
                    contact.SetText11(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText11()))
                    {
                        contact.SetText11(null);
                    }
                }
                else if (name == StringTable.GetText1167())
                {
                    contact.SetText12(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText12()))
                    {
                        contact.SetText12(null);
                    }
                }
                else if (name == StringTable.GetText1168())
                {
                    contact.SetText13(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText13()))
                    {
                        contact.SetText13(null);
                    }
                }
                else if (name == StringTable.GetText1169())
                {
                    contact.SetText14(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText14()))
                    {
                        contact.SetText14(null);
                    }
                }
                else if (name == StringTable.GetText1170())
                {
                    contact.SetText15(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText15()))
                    {
                        contact.SetText15(null);
                    }
                }
                else if (name == StringTable.GetText1171())
                {
                    contact.SetText16(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText16()))
                    {
                        contact.SetText16(null);
                    }
                }
                else if (name == StringTable.GetText1172())
                {
                    contact.SetText17(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText17()))
                    {
                        contact.SetText17(null);
                    }
                }
                else if (name == StringTable.GetText1173())
                {
                    contact.SetText18(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText18()))
                    {
                        contact.SetText18(null);
                    }
                }
                else if (name == StringTable.GetText1174())
                {
                    contact.SetText19(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText19()))
                    {
                        contact.SetText19(null);
                    }
                }
                else if (name == StringTable.GetText1175())
                {
                    contact.SetText20(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText20()))
                    {
                        contact.SetText20(null);
                    }
                }
                else if (name == StringTable.GetText1176())
                {
                    contact.SetText21(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText21()))
                    {
                        contact.SetText21(null);
                    }
                }
                else if (name == StringTable.GetText1177())
                {
                    contact.SetText22(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText22()))
                    {
                        contact.SetText22(null);
                    }
                }
                else if (name == StringTable.GetText1178())
                {
                    contact.SetText23(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText23()))
                    {
                        contact.SetText23(null);
                    }
                }
                else if (name == StringTable.GetText1179())
                {
                    contact.SetText24(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText24()))
                    {
                        contact.SetText24(null);
                    }
                }
                else if (name == StringTable.GetText1180())
                {
                    contact.SetText25(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText25()))
                    {
                        contact.SetText25(null);
                    }
                }
                else if (name == StringTable.GetText1181())
                {
                    contact.SetText26(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText26()))
                    {
                        contact.SetText26(null);
                    }
                }
                else if (name == StringTable.GetText1182())
                {
                    contact.SetText27(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText27()))
                    {
                        contact.SetText27(null);
                    }
                }
                else if (name == StringTable.GetText1183())
                {
                    contact.SetText28(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText28()))
                    {
                        contact.SetText28(null);
                    }
                }
                else if (name == StringTable.GetText1184())
                {
                    contact.SetText29(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText29()))
                    {
                        contact.SetText29(null);
                    }
                }
                else if (name == StringTable.GetText1185())
                {
                    contact.SetText30(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText30()))
                    {
                        contact.SetText30(null);
                    }
                }
                else if (name == StringTable.GetText1186())
                {
                    contact.SetText31(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText31()))
                    {
                        contact.SetText31(null);
                    }
                }
                else if (name == StringTable.GetText1187())
                {
                    contact.SetText32(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText32()))
                    {
                        contact.SetText32(null);
                    }
                }
                else if (name == StringTable.GetText1188())
                {
                    contact.SetText33(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText33()))
                    {
                        contact.SetText33(null);
                    }
                }
                else if (name == StringTable.GetText1189())
                {
                    contact.SetText34(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText34()))
                    {
                        contact.SetText34(null);
                    }
                }
                else if (name == StringTable.GetText1190())
                {
                    contact.SetText35(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText35()))
                    {
                        contact.SetText35(null);
                    }
                }
                else if (name == StringTable.GetText1191())
                {
                    contact.SetText36(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText36()))
                    {
                        contact.SetText36(null);
                    }
                }
                else if (name == StringTable.GetText1192())
                {
                    contact.SetText37(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText37()))
                    {
                        contact.SetText37(null);
                    }
                }
                else if (name == StringTable.GetText1193())
                {
                    contact.SetText38(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText38()))
                    {
                        contact.SetText38(null);
                    }
                }
                else if (name == StringTable.GetText1194())
                {
                    contact.SetText39(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText39()))
                    {
                        contact.SetText39(null);
                    }
                }
                else if (name == StringTable.GetText1195())
                {
                    contact.SetText40(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText40()))
                    {
                        contact.SetText40(null);
                    }
                }
                else if (name == StringTable.GetText1196())
                {
                    contact.SetText41(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText41()))
                    {
                        contact.SetText41(null);
                    }
                }
                else if (name == StringTable.GetText1197())
                {
                    contact.SetText42(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText42()))
                    {
                        contact.SetText42(null);
                    }
                }
                else if (name == StringTable.GetText1198())
                {
                    contact.SetText43(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText43()))
                    {
                        contact.SetText43(null);
                    }
                }
                else if (name == StringTable.GetText1199())
                {
                    contact.SetText44(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText44()))
                    {
                        contact.SetText44(null);
                    }
                }
                else if (name == StringTable.GetText1200())
                {
                    contact.SetText45(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText45()))
                    {
                        contact.SetText45(null);
                    }
                }
                else if (name == StringTable.GetText1201())
                {
                    contact.SetText46(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText46()))
                    {
                        contact.SetText46(null);
                    }
                }
                else if (name == StringTable.GetText1202())
                {
                    contact.SetText47(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText47()))
                    {
                        contact.SetText47(null);
                    }
                }
                else if (name == StringTable.GetText1203())
                {
                    contact.SetText48(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText48()))
                    {
                        contact.SetText48(null);
                    }
                }
                else if (name == StringTable.GetText1204())
                {
                    contact.SetText49(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText49()))
                    {
                        contact.SetText49(null);
                    }
                }
                else if (name == StringTable.GetText1205())
                {
                    contact.SetText50(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText50()))
                    {
                        contact.SetText50(null);
                    }
                }
                else if (name == StringTable.GetText1206())
                {
                    contact.SetText51(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText51()))
                    {
                        contact.SetText51(null);
                    }
                }
                else if (name == StringTable.GetText1207())
                {
                    contact.SetText52(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText52()))
                    {
                        contact.SetText52(null);
                    }
                }
                else if (name == StringTable.GetText1208())
                {
                    contact.SetText53(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText53()))
                    {
                        contact.SetText53(null);
                    }
                }
                else if (name == StringTable.GetText1209())
                {
                    contact.SetText54(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText54()))
                    {
                        contact.SetText54(null);
                    }
                }
                else if (name == StringTable.GetText1210())
                {
                    contact.SetText55(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText55()))
                    {
                        contact.SetText55(null);
                    }
                }
                else if (name == StringTable.GetText1211())
                {
                    contact.SetText56(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText56()))
                    {
                        contact.SetText56(null);
                    }
                }
                else if (name == StringTable.GetText1212())
                {
                    contact.SetText57(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText57()))
                    {
                        contact.SetText57(null);
                    }
                }
                else if (name == StringTable.GetText1213())
                {
                    contact.SetText58(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText58()))
                    {
                        contact.SetText58(null);
                    }
                }
                else if (name == StringTable.GetText1214())
                {
                    contact.SetText59(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText59()))
                    {
                        contact.SetText59(null);
                    }
                }
                else if (name == StringTable.GetText1215())
                {
                    contact.SetText60(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText60()))
                    {
                        contact.SetText60(null);
                    }
                }
                else if (name == StringTable.GetText1216())
                {
                    contact.SetText61(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText61()))
                    {
                        contact.SetText61(null);
                    }
                }
                else if (name == StringTable.GetText1217())
                {
                    contact.SetText62(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText62()))
                    {
                        contact.SetText62(null);
                    }
                }
                else if (name == StringTable.GetText1218())
                {
                    contact.SetText63(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText63()))
                    {
                        contact.SetText63(null);
                    }
                }
                else if (name == StringTable.GetText1219())
                {
                    contact.SetText64(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText64()))
                    {
                        contact.SetText64(null);
                    }
                }
                else if (name == StringTable.GetText1220())
                {
                    contact.SetText65(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText65()))
                    {
                        contact.SetText65(null);
                    }
                }
                else if (name == StringTable.GetText1221())
                {
                    contact.SetText66(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText66()))
                    {
                        contact.SetText66(null);
                    }
                }
                else if (name == StringTable.GetText1222())
                {
                    contact.SetText67(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText67()))
                    {
                        contact.SetText67(null);
                    }
                }
                else if (name == StringTable.GetText1223())
                {
                    contact.SetText68(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText68()))
                    {
                        contact.SetText68(null);
                    }
                }
                else if (name == StringTable.GetText1224())
                {
                    contact.SetText69(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText69()))
                    {
                        contact.SetText69(null);
                    }
                }
                else if (name == StringTable.GetText1225())
                {
                    contact.SetText70(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText70()))
                    {
                        contact.SetText70(null);
                    }
                }
                else if (name == StringTable.GetText1226())
                {
                    contact.SetText71(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText71()))
                    {
                        contact.SetText71(null);
                    }
                }
                else if (name == StringTable.GetText1227())
                {
                    contact.SetText72(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText72()))
                    {
                        contact.SetText72(null);
                    }
                }
                else if (name == StringTable.GetText1228())
                {
                    contact.SetText73(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText73()))
                    {
                        contact.SetText73(null);
                    }
                }
                else if (name == StringTable.GetText1229())
                {
                    contact.SetText74(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText74()))
                    {
                        contact.SetText74(null);
                    }
                }
                else if (name == StringTable.GetText1230())
                {
                    contact.SetText75(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText75()))
                    {
                        contact.SetText75(null);
                    }
                }
                else if (name == StringTable.GetText1231())
                {
                    contact.SetText76(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText76()))
                    {
                        contact.SetText76(null);
                    }
                }
                else if (name == StringTable.GetText1232())
                {
                    contact.SetText77(element.Value);
                    if (string.IsNullOrEmpty(contact.GetText77()))
                    {
                        contact.SetText77(null);
                    }
                }
            }
            return contact;
        }

        /// <summary>
        /// Reads a calendar element into RecordFields: the attendee list goes into Items and text
        /// goes into Field01 to Field29, with empty text stored as null. The element names are not
        /// in field order; for example, GetText1254() fills Field18 and GetText1252() fills
        /// Field19. Edits should therefore follow the name, not the position. Field18 is the text
        /// ToMapiCalendar tries to load as an appointment.
        /// </summary>
        public RecordFields ParseCalendar(XElement node)
        {
            RecordFields calendar = new RecordFields();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                // Attendees are read only when the element has children. Otherwise Items keeps its
                // default, and ToMapiCalendar's null check decides whether attendees are set.
                if (name == StringTable.GetText1233())
                {
                    if (element.HasElements)
                    {
                        calendar.Items = ReadRecipients(element);
                    }
                }
                else if (name == StringTable.GetText1234())
                {
                    calendar.Field17 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field17))
                    {
                        calendar.Field17 = null;
                    }
                }
                else if (name == StringTable.GetText1235())
                {
                    calendar.Field28 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field28))
                    {
                        calendar.Field28 = null;
                    }
                }
                else if (name == StringTable.GetText1236())
                {
                    calendar.Field29 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field29))
                    {
                        calendar.Field29 = null;
                    }
                }
                else if (name == StringTable.GetText1232())
                {
                    calendar.Field01 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field01))
                    {
                        calendar.Field01 = null;
                    }
                }
                else if (name == StringTable.GetText1237())
                {
                    calendar.Field02 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field02))
                    {
                        calendar.Field02 = null;
                    }
                }
                else if (name == StringTable.GetText1238())
                {
                    calendar.Field03 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field03))
                    {
                        calendar.Field03 = null;
                    }
                }
                else if (name == StringTable.GetText1239())
                {
                    calendar.Field04 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field04))
                    {
                        calendar.Field04 = null;
                    }
                }
                else if (name == StringTable.GetText1240())
                {
                    calendar.Field05 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field05))
                    {
                        calendar.Field05 = null;
                    }
                }
                else if (name == StringTable.GetText1241())
                {
                    calendar.Field06 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field06))
                    {
                        calendar.Field06 = null;
                    }
                }
                else if (name == StringTable.GetText1242())
                {
                    calendar.Field07 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field07))
                    {
                        calendar.Field07 = null;
                    }
                }
                else if (name == StringTable.GetText1243())
                {
                    calendar.Field08 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field08))
                    {
                        calendar.Field08 = null;
                    }
                }
                else if (name == StringTable.GetText1244())
                {
                    calendar.Field09 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field09))
                    {
                        calendar.Field09 = null;
                    }
                }
                else if (name == StringTable.GetText1245())
                {
                    calendar.Field10 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field10))
                    {
                        calendar.Field10 = null;
                    }
                }
                else if (name == StringTable.GetText1246())
                {
                    calendar.Field11 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field11))
                    {
                        calendar.Field11 = null;
                    }
                }
                else if (name == StringTable.GetText1247())
                {
                    calendar.Field12 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field12))
                    {
                        calendar.Field12 = null;
                    }
                }
                else if (name == StringTable.GetText1248())
                {
                    calendar.Field13 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field13))
                    {
                        calendar.Field13 = null;
                    }
                }
                else if (name == StringTable.GetText1249())
                {
                    calendar.Field14 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field14))
                    {
                        calendar.Field14 = null;
                    }
                }
                else if (name == StringTable.GetText1250())
                {
                    calendar.Field15 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field15))
                    {
                        calendar.Field15 = null;
                    }
                }
                else if (name == StringTable.GetText1251())
                {
                    calendar.Field16 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field16))
                    {
                        calendar.Field16 = null;
                    }
                }
                else if (name == StringTable.GetText1252())
                {
                    calendar.Field19 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field19))
                    {
                        calendar.Field19 = null;
                    }
                }
                else if (name == StringTable.GetText1253())
                {
                    calendar.Field20 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field20))
                    {
                        calendar.Field20 = null;
                    }
                }
                else if (name == StringTable.GetText1254())
                {
                    calendar.Field18 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field18))
                    {
                        calendar.Field18 = null;
                    }
                }
                else if (name == StringTable.GetText1255())
                {
                    calendar.Field21 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field21))
                    {
                        calendar.Field21 = null;
                    }
                }
                else if (name == StringTable.GetText1256())
                {
                    calendar.Field22 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field22))
                    {
                        calendar.Field22 = null;
                    }
                }
                else if (name == StringTable.GetText1257())
                {
                    calendar.Field23 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field23))
                    {
                        calendar.Field23 = null;
                    }
                }
                else if (name == StringTable.GetText1258())
                {
                    calendar.Field24 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field24))
                    {
                        calendar.Field24 = null;
                    }
                }
                else if (name == StringTable.GetText1259())
                {
                    calendar.Field25 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field25))
                    {
                        calendar.Field25 = null;
                    }
                }
                else if (name == StringTable.GetText1260())
                {
                    calendar.Field26 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field26))
                    {
                        calendar.Field26 = null;
                    }
                }
                else if (name == StringTable.GetText1261())
                {
                    calendar.Field27 = element.Value;
                    if (string.IsNullOrEmpty(calendar.Field27))
                    {
                        calendar.Field27 = null;
                    }
                }
            }
            return calendar;
        }

        /// <summary>
        /// Reads a task element into a TextRecord, storing empty text as null. StartDate, Title,
        /// Subject, Body and DueDate are the values ToMapiTask uses later.
        /// </summary>
        public TextRecord ParseTask(XElement node)
        {
            TextRecord task = new TextRecord();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (name == StringTable.GetText1262())
                {
                    task.StartDate = element.Value;
                    if (string.IsNullOrEmpty(task.StartDate))
                    {
                        task.StartDate = null;
                    }
                }
                else if (name == StringTable.GetText1263())
                {
                    task.Value2 = element.Value;
                    if (string.IsNullOrEmpty(task.Value2))
                    {
                        task.Value2 = null;
                    }
                }
                else if (name == StringTable.GetText1264())
                {
                    task.Value3 = element.Value;
                    if (string.IsNullOrEmpty(task.Value3))
                    {
                        task.Value3 = null;
                    }
                }
                else if (name == StringTable.GetText1265())
                {
                    task.Title = element.Value;
                    if (string.IsNullOrEmpty(task.Title))
                    {
                        task.Title = null;
                    }
                }
                else if (name == StringTable.GetText1266())
                {
                    task.Subject = element.Value;
                    if (string.IsNullOrEmpty(task.Subject))
                    {
                        task.Subject = null;
                    }
                }
                else if (name == StringTable.GetText1267())
                {
                    task.Body = element.Value;
                    if (string.IsNullOrEmpty(task.Body))
                    {
                        task.Body = null;
                    }
                }
                else if (name == StringTable.GetText1268())
                {
                    task.Value7 = element.Value;
                    if (string.IsNullOrEmpty(task.Value7))
                    {
                        task.Value7 = null;
                    }
                }
                else if (name == StringTable.GetText1269())
                {
                    task.DueDate = element.Value;
                    if (string.IsNullOrEmpty(task.DueDate))
                    {
                        task.DueDate = null;
                    }
                }
            }
            return task;
        }

        /// <summary>
        /// Reads a note element into a LabelSet with the same empty-to-null rule. ToMapiNote later
        /// uses only Subject and Body.
        /// </summary>
        public LabelSet ParseNote(XElement node)
        {
            LabelSet note = new LabelSet();
            foreach (XElement element in node.Elements())
            {
                string name = element.Name.ToString();
                if (name == StringTable.GetText1270())
                {
                    note.Value1 = element.Value;
                    if (string.IsNullOrEmpty(note.Value1))
                    {
                        note.Value1 = null;
                    }
                }
                else if (name == StringTable.GetText1271())
                {
                    note.Value2 = element.Value;
                    if (string.IsNullOrEmpty(note.Value2))
                    {
                        note.Value2 = null;
                    }
                }
                else if (name == StringTable.GetText1272())
                {
                    note.Body = element.Value;
                    if (string.IsNullOrEmpty(note.Body))
                    {
                        note.Body = null;
                    }
                }
                else if (name == StringTable.GetText1273())
                {
                    note.Subject = element.Value;
                    if (string.IsNullOrEmpty(note.Subject))
                    {
                        note.Subject = null;
                    }
                }
            }
            return note;
        }

        /// <summary>
        /// Prepares raw file text for XmlReader. Four StringTable replacements run first, and
        /// DecodeText reverses each of them. Several control characters then become spaces, and
        /// every GetText399() is removed. XML 1.0 forbids most characters below U+0020, so leaving
        /// them in would make XDocument.Load fail.
        /// </summary>
        public string NormalizeXml(string text)
        {
            text = text.Replace(StringTable.GetText1274(), StringTable.GetText1275());
            text = text.Replace(StringTable.GetText1276(), StringTable.GetText1277());
            text = text.Replace(StringTable.GetText1278(), StringTable.GetText1279());
            text = text.Replace(StringTable.GetText1280(), StringTable.GetText1281());
            // The characters replaced here are U+0000 to U+0008, tab and U+0010. Line feed,
            // carriage return and the other characters below U+0020 are left alone. Tab is legal
            // in XML but is still turned into a space.
            text = text.Replace('\0', ' ');
            text = text.Replace('\u0001', ' ');
            text = text.Replace('\u0002', ' ');
            text = text.Replace('\u0003', ' ');
            text = text.Replace('\u0004', ' ');
            text = text.Replace('\u0005', ' ');
            text = text.Replace('\u0006', ' ');
            text = text.Replace('\a', ' ');
            text = text.Replace('\b', ' ');
            text = text.Replace('\t', ' ');
            text = text.Replace('\u0010', ' ');
            text = text.Replace(StringTable.GetText399(), string.Empty);
            return text;
        }

        /// <summary>
        /// Reverses NormalizeXml's four StringTable swaps, then applies five more replacements
        /// (GetText1282() to GetText1287()) to values taken from the XML. A null or empty input
        /// returns StringTable.GetText2(), which is why the To* methods test IsNullOrEmpty before
        /// calling it. The replacements run in sequence, so text produced by an earlier one can be
        /// matched again by a later one.
        /// </summary>
        public string DecodeText(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                text = text.Replace(StringTable.GetText1275(), StringTable.GetText1274());
                text = text.Replace(StringTable.GetText1279(), StringTable.GetText1278());
                text = text.Replace(StringTable.GetText1281(), StringTable.GetText1280());
                text = text.Replace(StringTable.GetText1277(), StringTable.GetText1276());
                text = text.Replace(StringTable.GetText1282(), StringTable.GetText1283());
                text = text.Replace(StringTable.GetText1284(), StringTable.GetText338());
                text = text.Replace(StringTable.GetText1285(), StringTable.GetText1276());
                text = text.Replace(StringTable.GetText1286(), StringTable.GetText292());
                text = text.Replace(StringTable.GetText1287(), StringTable.GetText294());
            }
            else
            {
                text = StringTable.GetText2();
            }
            return text;
        }

        /// <summary>
        /// Builds an Aspose MailAddressCollection from address records, using
        /// StringTable.GetText2() for a missing display name or e-mail. A null record, or one whose
        /// MailAddress cannot be built, is skipped by the per-record catch, so the result can hold
        /// fewer entries than the input. A null list gives an empty collection.
        /// </summary>
        public MailAddressCollection ToMailAddresses(List<AddressRecord> addresses)
        {
            MailAddressCollection mailAddressCollection = new MailAddressCollection();
            if (addresses != null)
            {
                foreach (AddressRecord address in addresses)
                {
                    try
                    {
                        string displayName = StringTable.GetText2();
                        string emailAddress = StringTable.GetText2();
                        if (!string.IsNullOrEmpty(address.DisplayName))
                        {
                            displayName = address.DisplayName;
                        }
                        if (!string.IsNullOrEmpty(address.EmailAddress))
                        {
                            emailAddress = address.EmailAddress;
                        }
                        // Aspose's MailAddress takes the address first and the display name
                        // second.
                        MailAddress mailAddress = new MailAddress(emailAddress, displayName);
                        mailAddressCollection.Add(mailAddress);
                    }
                    catch
                    {
                    }
                }
            }
            return mailAddressCollection;
        }

        /// <summary>
        /// Renders a list of records as one string. Each piece starts with the record's display
        /// name, or its e-mail when there is no name. When an e-mail exists, GetText1288(), the
        /// e-mail and GetText293() are appended. For name N and e-mail E the piece is N,
        /// GetText1288(), E, GetText293(); with only E it is E, GetText1288(), E, GetText293().
        /// Pieces are joined with GetText295(). A null list returns GetText2(), and an empty list
        /// returns an empty string.
        /// </summary>
        public string JoinAddresses(List<AddressRecord> addresses)
        {
            List<string> list = new List<string>();
            string result = StringTable.GetText2();
            if (addresses != null)
            {
                foreach (AddressRecord address in addresses)
                {
                    string text = StringTable.GetText2();
                    if (!string.IsNullOrEmpty(address.DisplayName))
                    {
                        text += address.DisplayName;
                    }
                    else if (!string.IsNullOrEmpty(address.EmailAddress))
                    {
                        text += address.EmailAddress;
                    }
                    if (!string.IsNullOrEmpty(address.EmailAddress))
                    {
                        text = text + StringTable.GetText1288() + address.EmailAddress + StringTable.GetText293();
                    }
                    list.Add(text);
                }
                // string.Join of an empty array returns an empty string, which ToMapiContact
                // relies on to skip empty lists.
                result = string.Join(StringTable.GetText295(), list.ToArray());
            }
            return result;
        }

        /// <summary>
        /// Extracts one archive entry into a subfolder of the output folder and parses it as XML
        /// through ParseDocument. It then resolves each attachment of the parsed message to a file
        /// path through ExtractAttachment, and stores the path and name on its ItemGroup. A null
        /// entryPath skips loading and leaves an empty record. Any load failure is swallowed the
        /// same way.
        /// </summary>
        public MessageRecord LoadArchiveEntry(ArchiveFileInfo entry, string entryPath)
        {
            MessageRecord message = new MessageRecord();
            if (entryPath != null)
            {
                try
                {
                    // The subfolder path is GetOutputFolder() followed directly by
                    // StringTable.GetText1289(), and the file uses only the last part of
                    // entryPath. The folder is created if needed.
                    string directoryName = GetOutputFolder() + StringTable.GetText1289();
                    Directory.CreateDirectory(directoryName);
                    string filePath = directoryName + Path.GetFileName(entryPath);
                    // An existing file is reused rather than extracted again, so an entry that is
                    // read twice is extracted only once.
                    if (!File.Exists(filePath))
                    {
                        try
                        {
                            FileStream fileStream = new FileStream(filePath, FileMode.Create);
                            GetExtractor().ExtractFile(entry.FileName, fileStream);
                            fileStream.Close();
                        }
                        catch
                        {
                        }
                    }
                    if (File.Exists(filePath))
                    {
                        StreamReader streamReader = new StreamReader(filePath);
                        string content = streamReader.ReadToEnd();
                        // The cleaned text overwrites the extracted file before parsing, because
                        // XmlReader reads from the path, not from the string.
                        content = NormalizeXml(content);
                        streamReader.Close();
                        File.WriteAllText(filePath, content);
                        XmlReader xmlReader = XmlReader.Create(filePath);
                        XDocument document = XDocument.Load(xmlReader);
                        xmlReader.Close();
                        message = ParseDocument(document.Root);
                    }
                }
                catch (Exception)
                {
                }
            }
            // If GetProperties() or GetAttachments() returns null, the foreach throws and this
            // outer catch returns the message as parsed. When no entry matched, ExtractAttachment
            // returns the output folder, and that value is stored as the file path unchanged.
            try
            {
                foreach (ItemGroup group in message.GetProperties().GetAttachments())
                {
                    try
                    {
                        string attachmentName = StringTable.GetText2();
                        string sourceName = StringTable.GetText2();
                        string attachmentPath = StringTable.GetText2();
                        foreach (AttributeRecord attribute in group.GetAttributes())
                        {
                            if (attribute.Name.ToLower() == StringTable.GetText1104())
                            {
                                attachmentName = attribute.Value.ToString();
                            }
                            else if (attribute.Name.ToLower() == StringTable.GetText1105())
                            {
                                sourceName = DecodeText(attribute.Value.ToString());
                            }
                        }
                        attachmentPath = ExtractAttachment(attachmentName, sourceName, GetArchiveIndex());
                        group.SetFilePath(attachmentPath);
                        group.SetFileName(attachmentName);
                    }
                    catch (Exception ex)
                    {
                        // A failure on one attachment is shown in a dialog, and the next
                        // attachment is still processed.
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            catch
            {
            }
            return message;
        }

        /// <summary>
        /// Reads an entry that must already exist at GetOutputFolder() plus
        /// StringTable.GetText185() plus entry.FileName. Unlike LoadArchiveEntry, it extracts
        /// nothing and does not resolve attachments. The file is cleaned with NormalizeXml and
        /// rewritten in place before parsing. Any failure, including a missing file, returns an
        /// empty MessageRecord.
        /// </summary>
        public MessageRecord LoadMessageFile(ArchiveFileInfo entry)
        {
            MessageRecord result = new MessageRecord();
            try
            {
                string content = StringTable.GetText2();
                string filePath = GetOutputFolder() + StringTable.GetText185() + entry.FileName;
                StreamReader streamReader = new StreamReader(filePath);
                content = streamReader.ReadToEnd();
                content = NormalizeXml(content);
                streamReader.Close();
                File.WriteAllText(filePath, content);
                XmlReader xmlReader = XmlReader.Create(filePath);
                XDocument document = XDocument.Load(xmlReader);
                result = ParseDocument(document.Root);
                xmlReader.Close();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Walks the root's direct children and dispatches each by name. The message element fills
        /// the properties, while contact, calendar, task and note elements are parsed into their
        /// own lists, so one file may hold several of each. SetKind is called for every recognised
        /// element, so the record keeps the kind of the last recognised child. The four lists are
        /// always set, possibly empty.
        /// </summary>
        public MessageRecord ParseDocument(XElement root)
        {
            MessageRecord message = new MessageRecord();
            List<RecordBundle> contacts = new List<RecordBundle>();
            List<RecordFields> calendars = new List<RecordFields>();
            List<TextRecord> tasks = new List<TextRecord>();
            List<LabelSet> notes = new List<LabelSet>();
            foreach (XElement element in root.Elements())
            {
                string name = element.Name.ToString();
                if (name == null)
                {
                    continue;
                }
                if (name == StringTable.GetText1290())
                {
                    message.SetKind(StringTable.GetText1290());
                    // A recognised element with no children still sets the kind but adds no item.
                    // For the message element, GetProperties() then keeps whatever MessageRecord
                    // starts with.
                    if (element.HasElements)
                    {
                        message.SetProperties(ParseMessageProperties(element));
                    }
                }
                else if (name == StringTable.GetText172())
                {
                    message.SetKind(StringTable.GetText172());
                    if (element.HasElements)
                    {
                        RecordBundle contact = ParseContact(element);
                        contacts.Add(contact);
                    }
                }
                else if (name == StringTable.GetText174())
                {
                    message.SetKind(StringTable.GetText174());
                    if (element.HasElements)
                    {
                        RecordFields calendar = ParseCalendar(element);
                        calendars.Add(calendar);
                    }
                }
                else if (name == StringTable.GetText177())
                {
                    message.SetKind(StringTable.GetText177());
                    if (element.HasElements)
                    {
                        TextRecord task = ParseTask(element);
                        tasks.Add(task);
                    }
                }
                else if (name == StringTable.GetText1091())
                {
                    message.SetKind(StringTable.GetText1091());
                    if (element.HasElements)
                    {
                        LabelSet note = ParseNote(element);
                        notes.Add(note);
                    }
                }
                else
                {
                    // Unrecognised children only write the fixed text from GetText1291() to the
                    // console; they do not change the kind.
                    Console.WriteLine(StringTable.GetText1291());
                }
            }
            message.SetContacts(contacts);
            message.SetCalendars(calendars);
            message.SetTasks(tasks);
            message.SetNotes(notes);
            return message;
        }

        /// <summary>
        /// Runs once, before the class is first used, and fills the two static fields that
        /// ParseDate shares across all instances.
        /// </summary>
        static MailConverter()
        {
            timePattern = StringTable.GetText1292();
            dateFormat = new DateTimeFormatInfo();
        }
    }
}
