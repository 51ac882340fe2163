/*
 * Exports an e-mail, given as a MailMessage or as a MapiMessage, in three steps: it saves the
 * message as HTML to a randomly named temporary file, puts an HTML header block (sender, date,
 * recipients, subject and attachment names) in front of that file, and runs an external program
 * from the working directory with the temporary path and a target path. Both export methods follow
 * the same steps and share the output directory, which also receives each attachment.
 * FormatAddresses and FormatMapiRecipients build the recipient rows, and GenerateRandomName
 * supplies the file name. PrependBytesToFile joins the header and the saved HTML through
 * ConcatBytes. Failures are swallowed or written to the console, never thrown to the caller.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System.Net;
using System.Windows;
using System.Diagnostics;
using Aspose.Email.Mapi;
using Aspose.Email;
using SaveOptions = Aspose.Email.SaveOptions;

namespace App.Records
{
    public class MailExporter
    {
        /// <summary>
        /// Holds the temporary HTML files and saved attachments. It is null until set; either
        /// export method replaces a null or empty value with Path.GetTempPath(), and that choice
        /// persists for later calls.
        /// </summary>
        private string outputDirectory;
        public void SetOutputDirectory(string value) => outputDirectory = value;
        public string GetOutputDirectory() => outputDirectory;

        /// <summary>
        /// Folds the 16 bytes of a new GUID into one 32-bit value by XOR-ing its four 4-byte words,
        /// then formats it with the table's format string. Only 2^32 results exist, so two calls
        /// can yield the same name.
        /// </summary>
        public string GenerateRandomName()
        {
            byte[] id = Guid.NewGuid().ToByteArray();
            uint v = BitConverter.ToUInt32(id, 0) ^ BitConverter.ToUInt32(id, 4) ^ BitConverter.ToUInt32(id, 8) ^ BitConverter.ToUInt32(id, 12);
            return v.ToString(StringTable.GetText183());
        }

        /// <summary>
        /// Lists only recipients whose type equals recipientType, each as an HTML-encoded display
        /// name and address wrapped in table texts and followed by a separator text. With no match
        /// the starting text is returned unchanged; an exception returns whatever was built so far.
        /// </summary>
        public string FormatMapiRecipients(MapiMessage mapiMessage, MapiRecipientType recipientType)
        {
            string result = StringTable.GetText2();
            try
            {
                foreach (MapiRecipient item in mapiMessage.Recipients)
                {
                    if (item.RecipientType == recipientType)
                    {
                        result += WebUtility.HtmlEncode(item.DisplayName) + StringTable.GetText1288() + WebUtility.HtmlEncode(item.EmailAddress) + StringTable.GetText293();
                        result += StringTable.GetText295();
                    }
                }
                // Cuts the last character of the text appended after the final recipient; results
                // of one character or less are kept as they are.
                if (result.Length > 1)
                {
                    result = result.Substring(0, result.Length - 1);
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Formats like FormatMapiRecipients, but over every address with no type filter; a null
        /// collection throws inside the try, so the starting text comes back.
        /// </summary>
        public string FormatAddresses(MailAddressCollection recipients)
        {
            string result = StringTable.GetText2();
            try
            {
                foreach (MailAddress item in recipients)
                {
                    result += WebUtility.HtmlEncode(item.DisplayName) + StringTable.GetText1288() + WebUtility.HtmlEncode(item.Address) + StringTable.GetText293();
                    result += StringTable.GetText295();
                }
                if (result.Length > 1)
                {
                    result = result.Substring(0, result.Length - 1);
                }
            }
            catch
            {

            }
            return result;
        }

        /// <summary>
        /// Builds the header, saves the body as HTML, prepends the header, runs the converter and
        /// deletes the temporary file; the call blocks until the external process exits.
        /// </summary>
        public void ExportMailMessage(MailMessage mailMessage, string targetPath)
        {
            try
            {
                // This writes the shared field, so a later ExportMapiMessage call also uses the
                // temp folder.
                if (string.IsNullOrEmpty(this.GetOutputDirectory()))
                {
                    this.SetOutputDirectory(Path.GetTempPath());
                }
                string tempFilePath = Path.Combine(this.GetOutputDirectory(), GenerateRandomName() + StringTable.GetText1293());
                string headerHtml = StringTable.GetText1294();
                // If reading a header field throws (for example, a null From), the rest of the
                // header is skipped but what was built is kept, and the export continues with a
                // partial header.
                try
                {
                    headerHtml += StringTable.GetText1295() + WebUtility.HtmlEncode(mailMessage.From.DisplayName) + StringTable.GetText1288() + WebUtility.HtmlEncode(mailMessage.From.Address) + StringTable.GetText1296() + Environment.NewLine;
                    headerHtml += StringTable.GetText1297() + mailMessage.Date.ToString() + StringTable.GetText1298() + Environment.NewLine;
                    headerHtml += StringTable.GetText1299() + this.FormatAddresses(mailMessage.To) + StringTable.GetText1298() + Environment.NewLine;
                    // CC and BCC rows are added only when their formatted list is non-empty; the
                    // To row is always written.
                    if (!string.IsNullOrEmpty(this.FormatAddresses(mailMessage.CC)))
                    {
                        headerHtml += StringTable.GetText1300() + this.FormatAddresses(mailMessage.CC) + StringTable.GetText1298() + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.FormatAddresses(mailMessage.Bcc)))
                    {
                        headerHtml += StringTable.GetText1301() + this.FormatAddresses(mailMessage.Bcc) + StringTable.GetText1298() + Environment.NewLine;
                    }
                    headerHtml += StringTable.GetText1302() + WebUtility.HtmlEncode(mailMessage.Subject) + StringTable.GetText1298() + Environment.NewLine;
                    try
                    {
                        if (mailMessage.Attachments != null && mailMessage.Attachments.Count > 0)
                        {
                            headerHtml += StringTable.GetText1303();
                            foreach (Attachment attachment in mailMessage.Attachments)
                            {
                                headerHtml += WebUtility.HtmlEncode(attachment.Name) + StringTable.GetText321();
                                try
                                {
                                    // Path.GetFileName drops any directory part of the attachment
                                    // name, so the file lands directly in the output directory. A
                                    // failed save skips the file, but its name stays listed
                                    // because it was appended first.
                                    string path = Path.Combine(this.GetOutputDirectory(), Path.GetFileName(attachment.Name));
                                    attachment.Save(path);
                                }
                                catch
                                {

                                }
                            }
                            headerHtml += StringTable.GetText1298() + Environment.NewLine;
                        }
                    }
                    catch
                    {

                    }
                }
                catch
                {

                }
                // Appended whether or not header building failed, so the header is always closed.
                headerHtml += StringTable.GetText1304() + Environment.NewLine;
                try
                {
                    try
                    {
                        // A save error is rethrown to the outer handler, which only logs it, so
                        // neither the converter nor the cleanup runs. If the save creates no file,
                        // no header is added but the converter still runs.
                        mailMessage.Save(tempFilePath, SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                        if (File.Exists(tempFilePath))
                        {
                            this.PrependBytesToFile(headerHtml, tempFilePath);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    // The program path is resolved against the current working directory, not the
                    // assembly's folder. The argument line joins the temp path and the target path
                    // with table texts, and the process runs without a console window.
                    string exe = Path.Combine(Directory.GetCurrentDirectory(), StringTable.GetText1305());
                    ProcessStartInfo start = new ProcessStartInfo();
                    start.FileName = exe;
                    start.UseShellExecute = false;
                    start.CreateNoWindow = true;
                    start.WindowStyle = ProcessWindowStyle.Hidden;
                    start.Arguments = StringTable.GetText338() + tempFilePath + StringTable.GetText1306() + targetPath + StringTable.GetText338();
                    // WaitForExit holds the caller until the converter finishes, so the temp file
                    // is deleted only after it has been read. An exception from Process.Start
                    // skips the deletion.
                    using (Process process = Process.Start(start))
                    {
                        process.WaitForExit();
                    }
                    File.Delete(tempFilePath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Returns a new array with first followed by second: for example, 3 and 2 bytes give 5
        /// bytes with second starting at index 3. Neither input is changed, and a null argument
        /// throws.
        /// </summary>
        public static byte[] ConcatBytes(byte[] first, byte[] second)
        {
            byte[] combined = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, combined, 0, first.Length);
            Buffer.BlockCopy(second, 0, combined, first.Length, second.Length);
            return combined;
        }

        /// <summary>
        /// Writes the text as UTF-8 bytes in front of the file's current content. An empty file is
        /// left as is, and read or write errors are ignored, so callers cannot tell whether the
        /// header was added.
        /// </summary>
        public void PrependBytesToFile(string text, string outputFilePath)
        {
            try
            {
                byte[] textBytes = Encoding.UTF8.GetBytes(text);
                byte[] fileBytes = File.ReadAllBytes(outputFilePath);
                if (fileBytes.Count() > 0)
                {
                    File.WriteAllBytes(outputFilePath, ConcatBytes(textBytes, fileBytes));
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same pipeline for a MapiMessage, with a different opening header text. The sender comes
        /// from SenderName and SenderEmailAddress, the date from DeliveryTime, and recipients are
        /// filtered by MAPI type; attachment FileName is used both for the listing and for the
        /// saved file.
        /// </summary>
        public void ExportMapiMessage(MapiMessage message, string targetPath)
        {
            try
            {
                if (string.IsNullOrEmpty(this.GetOutputDirectory()))
                {
                    this.SetOutputDirectory(Path.GetTempPath());
                }
                string tempFilePath = Path.Combine(this.GetOutputDirectory(), GenerateRandomName() + StringTable.GetText1293());
                string headerHtml = StringTable.GetText1307();
                try
                {
                    headerHtml += StringTable.GetText1295() + WebUtility.HtmlEncode(message.SenderName) + StringTable.GetText1288() + WebUtility.HtmlEncode(message.SenderEmailAddress) + StringTable.GetText1296() + Environment.NewLine;
                    headerHtml += StringTable.GetText1297() + message.DeliveryTime.ToString() + StringTable.GetText1298() + Environment.NewLine;
                    headerHtml += StringTable.GetText1299() + this.FormatMapiRecipients(message, MapiRecipientType.MAPI_TO) + StringTable.GetText1298() + Environment.NewLine;
                    if (!string.IsNullOrEmpty(this.FormatMapiRecipients(message, MapiRecipientType.MAPI_CC)))
                    {
                        headerHtml += StringTable.GetText1300() + this.FormatMapiRecipients(message, MapiRecipientType.MAPI_CC) + StringTable.GetText1298() + Environment.NewLine;
                    }
                    if (!string.IsNullOrEmpty(this.FormatMapiRecipients(message, MapiRecipientType.MAPI_BCC)))
                    {
                        headerHtml += StringTable.GetText1301() + this.FormatMapiRecipients(message, MapiRecipientType.MAPI_BCC) + StringTable.GetText1298() + Environment.NewLine;
                    }
                    headerHtml += StringTable.GetText1302() + WebUtility.HtmlEncode(message.Subject) + StringTable.GetText1298() + Environment.NewLine;
                    try
                    {
                        if (message.Attachments != null && message.Attachments.Count > 0)
                        {
                            headerHtml += StringTable.GetText1303();
                            foreach (MapiAttachment attachment in message.Attachments)
                            {
                                headerHtml += WebUtility.HtmlEncode(attachment.FileName) + StringTable.GetText321();
                                try
                                {
                                    string path = Path.Combine(this.GetOutputDirectory(), Path.GetFileName(attachment.FileName));
                                    attachment.Save(path);
                                }
                                catch
                                {

                                }
                            }
                            headerHtml += StringTable.GetText1298() + Environment.NewLine;
                        }
                    }
                    catch
                    {

                    }
                }
                catch
                {

                }
                headerHtml += StringTable.GetText1304() + Environment.NewLine;
                try
                {
                    try
                    {
                        // A save error here likewise skips the converter and the temp-file
                        // cleanup.
                        message.Save(tempFilePath, SaveOptions.CreateSaveOptions(MailMessageSaveType.HtmlFormat));
                        if (File.Exists(tempFilePath))
                        {
                            this.PrependBytesToFile(headerHtml, tempFilePath);
                        }
                    }
                    catch
                    {
                        throw;
                    }
                    string exe = Path.Combine(Directory.GetCurrentDirectory(), StringTable.GetText1305());
                    ProcessStartInfo start = new ProcessStartInfo();
                    start.FileName = exe;
                    start.UseShellExecute = false;
                    start.CreateNoWindow = true;
                    start.WindowStyle = ProcessWindowStyle.Hidden;
                    start.Arguments = StringTable.GetText338() + tempFilePath + StringTable.GetText1306() + targetPath + StringTable.GetText338();
                    using (Process process = Process.Start(start))
                    {
                        process.WaitForExit();
                    }
                    File.Delete(tempFilePath);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
