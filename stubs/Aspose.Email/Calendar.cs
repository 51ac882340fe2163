// Stands in for Aspose.Email.Calendar (Appointment, AppointmentSaveFormat): a small reader and writer of
// iCalendar (RFC 5545) events, and the content-line helpers that the vCard writer shares.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Calendar
{
	public enum AppointmentSaveFormat
	{
		Ics,
		Msg
	}

	public class Appointment
	{
		private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

		private readonly List<KeyValuePair<string, string>> attendees = new List<KeyValuePair<string, string>>();

		private KeyValuePair<string, string> organizer;

		public static Appointment Load(Stream stream)
		{
			return Read(new StreamReader(stream).ReadToEnd());
		}

		// The appointment as a meeting request: a text/calendar view with METHOD:REQUEST.
		public AlternateView RequestApointment()
		{
			MapiCalendar calendar = new MapiCalendar();
			CopyTo(calendar);
			return new AlternateView(Write(calendar, "REQUEST"), "text/calendar; method=REQUEST; charset=utf-8");
		}

		// Reads the first VEVENT of an iCalendar text (lines unfolded, VALARM parts left out).
		internal static Appointment Read(string text)
		{
			Appointment appointment = new Appointment();
			string[] lines = text.Replace("\r\n", "\n").Replace("\n ", string.Empty).Replace("\n\t", string.Empty).Split('\n');
			int start = Array.FindIndex(lines, l => l.Trim().Equals("BEGIN:VEVENT", StringComparison.OrdinalIgnoreCase));
			if (start < 0)
			{
				throw new FormatException("No VEVENT in the calendar.");
			}
			int depth = 0;
			for (int i = start + 1; i < lines.Length && !lines[i].StartsWith("END:VEVENT", StringComparison.OrdinalIgnoreCase); i++)
			{
				string line = lines[i].TrimEnd('\r');
				int colon = line.IndexOf(':');
				depth += line.StartsWith("BEGIN:", StringComparison.OrdinalIgnoreCase) ? 1 : line.StartsWith("END:", StringComparison.OrdinalIgnoreCase) ? -1 : 0;
				if (colon < 0 || depth > 0 || line.StartsWith("END:", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				string[] head = line.Substring(0, colon).Split(';');
				string name = head[0].ToUpperInvariant();
				string value = line.Substring(colon + 1);
				string commonName = head.Where(p => p.StartsWith("CN=", StringComparison.OrdinalIgnoreCase)).Select(p => p.Substring(3).Trim('"')).FirstOrDefault();
				string address = value.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) ? value.Substring(7) : value;
				if (name == "ATTENDEE")
				{
					appointment.attendees.Add(new KeyValuePair<string, string>(address, commonName ?? address));
				}
				else if (name == "ORGANIZER")
				{
					appointment.organizer = new KeyValuePair<string, string>(address, commonName ?? address);
				}
				else
				{
					appointment.properties[name] = value;
				}
			}
			return appointment;
		}

		internal void CopyTo(MapiCalendar calendar)
		{
			calendar.StartDate = ReadDate("DTSTART");
			calendar.EndDate = ReadDate("DTEND");
			calendar.Location = ReadText("LOCATION") ?? calendar.Location;
			calendar.Subject = string.IsNullOrEmpty(calendar.Subject) ? ReadText("SUMMARY") : calendar.Subject;
			calendar.Body = calendar.Body ?? ReadText("DESCRIPTION");
			if (organizer.Key != null)
			{
				calendar.Recipients.Add(organizer.Key, organizer.Value, MapiRecipientType.MAPI_ORIG);
			}
			foreach (KeyValuePair<string, string> attendee in attendees)
			{
				calendar.Attendees.AppointmentRecipients.Add(attendee.Key, attendee.Value, MapiRecipientType.MAPI_TO);
			}
		}

		private string ReadText(string name)
		{
			string value;
			if (!properties.TryGetValue(name, out value))
			{
				return null;
			}
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == '\\' && i + 1 < value.Length)
				{
					i++;
					text.Append(value[i] == 'n' || value[i] == 'N' ? '\n' : value[i]);
				}
				else
				{
					text.Append(value[i]);
				}
			}
			return text.ToString();
		}

		private DateTime ReadDate(string name)
		{
			string value;
			if (!properties.TryGetValue(name, out value))
			{
				return DateTime.MinValue;
			}
			DateTimeStyles styles = value.EndsWith("Z") ? DateTimeStyles.AssumeUniversal : DateTimeStyles.AssumeLocal;
			return DateTime.ParseExact(value, new[] { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss", "yyyyMMdd" }, CultureInfo.InvariantCulture, styles);
		}

		// The calendar item as an iCalendar VEVENT.
		internal static string Write(MapiCalendar calendar, string method)
		{
			StringBuilder ics = new StringBuilder();
			ContentLines.Add(ics, "BEGIN", "VCALENDAR");
			ContentLines.Add(ics, "VERSION", "2.0");
			ContentLines.Add(ics, "PRODID", "-//Aspose.Email stand-in//EN");
			ContentLines.Add(ics, "METHOD", method);
			ContentLines.Add(ics, "BEGIN", "VEVENT");
			ContentLines.Add(ics, "UID", Guid.NewGuid().ToString());
			ContentLines.Add(ics, "DTSTAMP", UtcText(DateTime.Now));
			ContentLines.Add(ics, "DTSTART", UtcText(calendar.StartDate));
			ContentLines.Add(ics, "DTEND", UtcText(calendar.EndDate));
			ContentLines.Add(ics, "SUMMARY", ContentLines.Escape(calendar.Subject));
			ContentLines.Add(ics, "LOCATION", ContentLines.Escape(calendar.Location));
			ContentLines.Add(ics, "DESCRIPTION", ContentLines.Escape(calendar.BodyText));
			foreach (MapiRecipient recipient in calendar.Recipients.Concat(calendar.Attendees.AppointmentRecipients))
			{
				string name = recipient.RecipientType == MapiRecipientType.MAPI_ORIG ? "ORGANIZER" : "ATTENDEE;ROLE=" + (recipient.RecipientType == MapiRecipientType.MAPI_TO ? "REQ-PARTICIPANT" : "OPT-PARTICIPANT");
				ContentLines.Add(ics, name + ";CN=\"" + (recipient.DisplayName ?? string.Empty).Replace("\"", string.Empty) + "\"", "mailto:" + recipient.EmailAddress);
			}
			ContentLines.Add(ics, "TRANSP", calendar.BusyStatus == MapiCalendarBusyStatus.Free ? "TRANSPARENT" : "OPAQUE");
			ContentLines.Add(ics, "X-MICROSOFT-CDO-BUSYSTATUS", new[] { "FREE", "TENTATIVE", "BUSY", "OOF" }[(int)calendar.BusyStatus]);
			if (calendar.ReminderSet)
			{
				ContentLines.Add(ics, "BEGIN", "VALARM");
				ContentLines.Add(ics, "ACTION", "DISPLAY");
				ContentLines.Add(ics, "TRIGGER", "-PT" + calendar.ReminderDelta + "M");
				ContentLines.Add(ics, "DESCRIPTION", ContentLines.Escape(string.IsNullOrEmpty(calendar.Subject) ? "Reminder" : calendar.Subject));
				ContentLines.Add(ics, "END", "VALARM");
			}
			ContentLines.Add(ics, "END", "VEVENT");
			ContentLines.Add(ics, "END", "VCALENDAR");
			return ics.ToString();
		}

		private static string UtcText(DateTime date)
		{
			return date == DateTime.MinValue ? null : date.ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
		}
	}

	// Content lines as iCalendar and vCard write them: NAME:value, folded at 75 octets, CRLF-ended.
	internal static class ContentLines
	{
		internal static void Add(StringBuilder text, string name, string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return;
			}
			int octets = 0;
			foreach (char c in name + ":" + value)
			{
				int size = char.IsSurrogate(c) ? 2 : Encoding.UTF8.GetByteCount(new[] { c });
				if (octets + size > 75 && !char.IsLowSurrogate(c))
				{
					text.Append("\r\n ");
					octets = 1;
				}
				text.Append(c);
				octets += size;
			}
			text.Append("\r\n");
		}

		internal static string Escape(string value)
		{
			return value?.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
		}
	}
}
