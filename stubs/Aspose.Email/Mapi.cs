// Stands in for Aspose.Email.Mapi's message items (MapiMessage, MapiCalendar, MapiTask, MapiNote and their
// recipients and attachments): MSG files are written with MsgKit, the other formats through MailMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Calendar;
using MsgKit;
using OpenMcdf;

namespace Aspose.Email.Mapi
{
	public enum MapiRecipientType
	{
		MAPI_ORIG = 0,
		MAPI_TO = 1,
		MAPI_CC = 2,
		MAPI_BCC = 3
	}

	public enum BodyContentType
	{
		Html,
		PlainText,
		Rtf
	}

	public enum MapiCalendarBusyStatus
	{
		Free = 0,
		Tentative = 1,
		Busy = 2,
		OutOfOffice = 3
	}

	public enum TaskSaveFormat
	{
		Msg
	}

	public enum NoteSaveFormat
	{
		Msg
	}

	/// <summary>
	/// This options class has no members in this stub, unlike Aspose.Email, where it carries
	/// settings such as ConvertAsTnef that steer the conversion to a MailMessage.
	/// </summary>
	public class MailConversionOptions
	{
	}

	public interface IMapiMessageItem
	{
	}

	public class MapiRecipient
	{
		public string EmailAddress { get; set; }

		public string DisplayName { get; set; }

		public MapiRecipientType RecipientType { get; set; }
	}

	public class MapiRecipientCollection : List<MapiRecipient>
	{
		public void Add(string address, string displayName, MapiRecipientType recipientType)
		{
			Add(new MapiRecipient { EmailAddress = address, DisplayName = displayName, RecipientType = recipientType });
		}
	}

	public class MapiAttachment
	{
		public string FileName { get; set; }

		public byte[] BinaryData { get; set; }

		public void Save(string filePath)
		{
			File.WriteAllBytes(filePath, BinaryData);
		}
	}

	public class MapiAttachmentCollection : List<MapiAttachment>
	{
		public void Add(string name, byte[] data)
		{
			Add(new MapiAttachment { FileName = name, BinaryData = data });
		}
	}

	public abstract class MapiMessageItemBase : IMapiMessageItem
	{
		public string Subject { get; set; }

		public string Body { get; set; }

		public string BodyHtml { get; set; }

		public string BodyRtf { get; set; }

		public MapiRecipientCollection Recipients { get; } = new MapiRecipientCollection();

		public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

		public void SetBodyContent(string content, BodyContentType contentType)
		{
			if (contentType == BodyContentType.Html)
			{
				BodyHtml = content;
			}
			else if (contentType == BodyContentType.Rtf)
			{
				BodyRtf = content;
			}
			else
			{
				Body = content;
			}
		}

		// Writes the item as an Outlook MSG file (compound file) to the stream.
		internal abstract void WriteMsg(Stream stream);

		internal void SaveMsg(string fileName)
		{
			using (FileStream stream = File.Create(fileName))
			{
				WriteMsg(stream);
			}
		}

		// The plain text of the body: Body, or else the text of the RTF body.
		internal string BodyText
		{
			get { return Body ?? (BodyRtf == null ? null : RtfToText(BodyRtf)); }
		}

		internal void CopyTo(MapiMessageItemBase item)
		{
			item.Subject = Subject;
			item.Body = Body;
			item.BodyHtml = BodyHtml;
			item.BodyRtf = BodyRtf;
			item.Recipients.AddRange(Recipients);
			item.Attachments.AddRange(Attachments);
		}

		internal void Fill(MsgKit.Email email)
		{
			foreach (MapiRecipient recipient in Recipients)
			{
				string address = recipient.EmailAddress ?? string.Empty;
				if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
				{
					email.Recipients.AddTo(address, recipient.DisplayName);
				}
				else if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
				{
					email.Recipients.AddCc(address, recipient.DisplayName);
				}
				else if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
				{
					email.Recipients.AddBcc(address, recipient.DisplayName);
				}
			}
			email.BodyText = BodyText;
			email.BodyHtml = BodyHtml;
			if (BodyRtf != null)
			{
				email.BodyRtf = BodyRtf;
				email.BodyRtfCompressed = true;
			}
			foreach (MapiAttachment attachment in Attachments)
			{
				email.Attachments.Add(new MemoryStream(attachment.BinaryData), FileNameOf(attachment));
			}
		}

		// The attachment's name without characters that file names cannot hold (MsgKit and MimeKit treat it as a path).
		internal static string FileNameOf(MapiAttachment attachment)
		{
			return string.Concat((attachment.FileName ?? string.Empty).Where(c => Array.IndexOf(Path.GetInvalidFileNameChars(), c) < 0));
		}

		internal static DateTime? Optional(DateTime value)
		{
			return value == DateTime.MinValue ? (DateTime?)null : value;
		}

		private static readonly Regex RtfToken = new Regex(@"\\([a-z]+)(-?\d+)? ?|\\'([0-9a-fA-F]{2})|\\(.)|[{}]|[\r\n]+|[^\\{}\r\n]+", RegexOptions.Singleline);

		// The visible text of an RTF document: groups that are destinations (font table, styles, \*...) are skipped.
		internal static string RtfToText(string rtf)
		{
			StringBuilder text = new StringBuilder();
			Stack<bool> groups = new Stack<bool>();
			bool skip = false;
			bool groupStart = false;
			int fallback = 0;
			foreach (Match token in RtfToken.Matches(rtf))
			{
				string value = token.Value;
				bool atStart = groupStart;
				groupStart = value == "{";
				if (value == "{")
				{
					groups.Push(skip);
				}
				else if (value == "}")
				{
					skip = groups.Count > 0 && groups.Pop();
				}
				else if (token.Groups[1].Success)
				{
					string word = token.Groups[1].Value;
					if (word == "par" || word == "line")
					{
						Append(text, skip, "\n");
					}
					else if (word == "tab")
					{
						Append(text, skip, "\t");
					}
					else if (word == "u" && token.Groups[2].Success)
					{
						Append(text, skip, ((char)(int.Parse(token.Groups[2].Value) & 0xFFFF)).ToString());
						fallback = 1;
						continue;
					}
					else if (atStart && Array.IndexOf(new[] { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable", "listoverridetable", "themedata", "latentstyles", "datastore" }, word) >= 0)
					{
						skip = true;
					}
				}
				else if (token.Groups[3].Success)
				{
					if (fallback == 0)
					{
						Append(text, skip, ((char)Convert.ToByte(token.Groups[3].Value, 16)).ToString());
					}
				}
				else if (token.Groups[4].Success)
				{
					if (value == "\\*")
					{
						skip = true;
					}
					else if (value == "\\\\" || value == "\\{" || value == "\\}")
					{
						Append(text, skip, value.Substring(1));
					}
				}
				else if (value[0] != '\r' && value[0] != '\n')
				{
					Append(text, skip, fallback > 0 ? value.Substring(1) : value);
				}
				fallback = 0;
			}
			return text.ToString().Trim();
		}

		private static void Append(StringBuilder text, bool skip, string value)
		{
			if (!skip)
			{
				text.Append(value);
			}
		}
	}

	public class MapiMessage : MapiMessageItemBase
	{
		// The iCalendar text of a text/calendar view of the mail the message was made from.
		private string calendarText;

		public string SenderName { get; set; }

		public string SenderEmailAddress { get; set; }

		public string SentRepresentingName { get; set; }

		public string MessageClass { get; set; } = "IPM.Note";

		public DateTime DeliveryTime { get; set; }

		public DateTime ClientSubmitTime { get; set; }

		public static MapiMessage FromMailMessage(MailMessage mail)
		{
			MapiMessage message = new MapiMessage();
			message.Subject = mail.Subject;
			if (mail.From != null)
			{
				message.SenderName = mail.From.DisplayName;
				message.SenderEmailAddress = mail.From.Address;
				message.SentRepresentingName = mail.From.DisplayName;
			}
			AddRecipients(message, mail.To, MapiRecipientType.MAPI_TO);
			AddRecipients(message, mail.CC, MapiRecipientType.MAPI_CC);
			AddRecipients(message, mail.Bcc, MapiRecipientType.MAPI_BCC);
			message.Body = mail.Body;
			message.BodyHtml = mail.HtmlBody;
			message.DeliveryTime = mail.Date;
			message.ClientSubmitTime = mail.Date;
			foreach (Attachment attachment in mail.Attachments)
			{
				message.Attachments.Add(attachment.Name, attachment.Data);
			}
			AlternateView calendar = mail.AlternateViews.Find(v => v.MediaType.StartsWith("text/calendar", StringComparison.OrdinalIgnoreCase));
			if (calendar != null)
			{
				message.MessageClass = "IPM.Schedule.Meeting.Request";
				message.calendarText = calendar.Content;
			}
			return message;
		}

		private static void AddRecipients(MapiMessage message, MailAddressCollection addresses, MapiRecipientType recipientType)
		{
			foreach (MailAddress address in addresses)
			{
				message.Recipients.Add(address.Address, address.DisplayName, recipientType);
			}
		}

		/// <summary>
		/// The options argument is ignored in this stub, whereas Aspose.Email uses its settings
		/// when it builds the MailMessage.
		/// </summary>
		public MailMessage ToMailMessage(MailConversionOptions options)
		{
			MailMessage mail = new MailMessage();
			if (SenderEmailAddress != null || SenderName != null)
			{
				mail.From = new MailAddress(SenderEmailAddress, SenderName ?? SentRepresentingName);
			}
			foreach (MapiRecipient recipient in Recipients)
			{
				MailAddress address = new MailAddress(recipient.EmailAddress, recipient.DisplayName);
				if (recipient.RecipientType == MapiRecipientType.MAPI_TO)
				{
					mail.To.Add(address);
				}
				else if (recipient.RecipientType == MapiRecipientType.MAPI_CC)
				{
					mail.CC.Add(address);
				}
				else if (recipient.RecipientType == MapiRecipientType.MAPI_BCC)
				{
					mail.Bcc.Add(address);
				}
			}
			mail.Subject = Subject;
			mail.Date = DeliveryTime != DateTime.MinValue ? DeliveryTime : ClientSubmitTime;
			mail.Body = BodyText;
			mail.HtmlBody = BodyHtml;
			foreach (MapiAttachment attachment in Attachments)
			{
				mail.Attachments.Add(new Attachment(attachment.FileName, attachment.BinaryData, MimeKit.MimeTypes.GetMimeType(FileNameOf(attachment))));
			}
			if (calendarText != null)
			{
				mail.AddAlternateView(new AlternateView(calendarText, "text/calendar; method=REQUEST"));
			}
			return mail;
		}

		// The item that the message class names: a calendar, task, contact or note, or else the message itself.
		public IMapiMessageItem ToMapiMessageItem()
		{
			string messageClass = MessageClass ?? string.Empty;
			MapiMessageItemBase item;
			if (messageClass.StartsWith("IPM.Appointment") || messageClass.StartsWith("IPM.Schedule.Meeting"))
			{
				MapiCalendar calendar = new MapiCalendar();
				CopyTo(calendar);
				if (calendarText != null)
				{
					Calendar.Appointment.Read(calendarText).CopyTo(calendar);
				}
				return calendar;
			}
			else if (messageClass.StartsWith("IPM.Task"))
			{
				item = new MapiTask();
			}
			else if (messageClass.StartsWith("IPM.Contact"))
			{
				item = new MapiContact();
			}
			else if (messageClass.StartsWith("IPM.StickyNote"))
			{
				item = new MapiNote();
			}
			else
			{
				return this;
			}
			CopyTo(item);
			return item;
		}

		public void Save(string fileName)
		{
			SaveMsg(fileName);
		}

		public void Save(string fileName, SaveOptions options)
		{
			if (options.SaveType == MailMessageSaveType.MsgFormat)
			{
				SaveMsg(fileName);
			}
			else
			{
				ToMailMessage(new MailConversionOptions()).Save(fileName, options);
			}
		}

		internal override void WriteMsg(Stream stream)
		{
			Sender sender = new Sender(SenderEmailAddress ?? string.Empty, SenderName ?? string.Empty);
			Representing representing = new Representing(SenderEmailAddress ?? string.Empty, SentRepresentingName ?? SenderName ?? string.Empty);
			using (MsgKit.Email email = new MsgKit.Email(sender, representing, Subject ?? string.Empty))
			{
				Fill(email);
				email.SentOn = Optional(ClientSubmitTime);
				email.ReceivedOn = Optional(DeliveryTime);
				email.Save(stream);
			}
		}
	}

	public class MapiCalendarAttendees
	{
		public MapiRecipientCollection AppointmentRecipients { get; } = new MapiRecipientCollection();
	}

	public class MapiCalendar : MapiMessageItemBase
	{
		public DateTime StartDate { get; set; }

		public DateTime EndDate { get; set; }

		public string Location { get; set; }

		public MapiCalendarBusyStatus BusyStatus { get; set; } = MapiCalendarBusyStatus.Busy;

		public MapiCalendarAttendees Attendees { get; set; } = new MapiCalendarAttendees();

		public int ReminderDelta { get; set; }

		public string ReminderFileParameter { get; set; }

		public bool ReminderSet { get; set; }

		public void Save(string fileName, AppointmentSaveFormat format)
		{
			if (format == AppointmentSaveFormat.Msg)
			{
				SaveMsg(fileName);
			}
			else
			{
				File.WriteAllText(fileName, Calendar.Appointment.Write(this, "PUBLISH"), new UTF8Encoding(false));
			}
		}

		/// <summary>
		/// BusyStatus, ReminderSet, ReminderDelta and ReminderFileParameter are not written to the
		/// MSG file in this stub, unlike Aspose.Email, which stores them as properties of the saved
		/// appointment.
		/// </summary>
		internal override void WriteMsg(Stream stream)
		{
			MapiRecipient organizer = Recipients.Find(r => r.RecipientType == MapiRecipientType.MAPI_ORIG);
			Sender sender = new Sender(organizer?.EmailAddress ?? string.Empty, organizer?.DisplayName ?? string.Empty);
			using (MsgKit.Appointment appointment = new MsgKit.Appointment(sender, Subject ?? string.Empty))
			{
				Fill(appointment);
				foreach (MapiRecipient attendee in Attendees.AppointmentRecipients)
				{
					appointment.Recipients.AddTo(attendee.EmailAddress ?? string.Empty, attendee.DisplayName);
				}
				appointment.Location = Location;
				appointment.MeetingStart = StartDate == DateTime.MinValue ? DateTime.FromFileTimeUtc(0) : StartDate;
				appointment.MeetingEnd = EndDate == DateTime.MinValue ? DateTime.FromFileTimeUtc(0) : EndDate;
				appointment.Save(stream);
			}
		}
	}

	public class MapiTaskUsers
	{
		public string Owner { get; set; }
	}

	public class MapiTask : MapiMessageItemBase
	{
		public DateTime StartDate { get; set; }

		public DateTime DueDate { get; set; }

		public DateTime ReminderTime { get; set; }

		public MapiTaskUsers Users { get; } = new MapiTaskUsers();

		public void Save(string fileName, TaskSaveFormat format)
		{
			SaveMsg(fileName);
		}

		internal override void WriteMsg(Stream stream)
		{
			using (Task task = new Task(new Sender(string.Empty, string.Empty), Subject ?? string.Empty))
			{
				Fill(task);
				task.StartDate = Optional(StartDate);
				task.DueDate = Optional(DueDate);
				task.ReminderTime = Optional(ReminderTime);
				task.Owner = Users.Owner;
				task.Save(stream);
			}
		}
	}

	public class MapiNote : MapiMessageItemBase
	{
		public void Save(string fileName, NoteSaveFormat format)
		{
			SaveMsg(fileName);
		}

		// MsgKit writes an IPM.Note; the class stream and its size in the property stream are then set to IPM.StickyNote.
		internal override void WriteMsg(Stream stream)
		{
			MemoryStream data = new MemoryStream();
			using (MsgKit.Email email = new MsgKit.Email(new Sender(string.Empty, string.Empty), Subject ?? string.Empty))
			{
				Fill(email);
				email.Save(data);
			}
			byte[] messageClass = Encoding.Unicode.GetBytes("IPM.StickyNote");
			using (RootStorage root = RootStorage.Open(data, StorageModeFlags.LeaveOpen))
			{
				using (CfbStream text = root.OpenStream("__substg1.0_001A001F"))
				{
					text.SetLength(0);
					text.Write(messageClass, 0, messageClass.Length);
				}
				using (CfbStream properties = root.OpenStream("__properties_version1.0"))
				{
					byte[] table = new byte[properties.Length];
					properties.Read(table, 0, table.Length);
					for (int i = 32; i + 16 <= table.Length; i += 16)
					{
						if (BitConverter.ToUInt32(table, i) == 0x001A001F)
						{
							properties.Position = i + 8;
							properties.Write(BitConverter.GetBytes(messageClass.Length + 2), 0, 4);
						}
					}
				}
			}
			data.WriteTo(stream);
		}
	}
}
