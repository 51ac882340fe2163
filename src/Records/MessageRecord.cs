/*
 * Plain holders for one parsed archive item. MessageRecord ties a kind string to one
 * MessagePropertiesRecord and to lists of contacts, calendar items, tasks and notes;
 * MessagePropertiesRecord holds numbered texts, address lists and ItemGroup attachments, each
 * carrying AttributeRecord lists. Every member only stores or returns the reference it was given,
 * with no copying, validation or defaults, so a list stays null until its setter runs, and a
 * caller that keeps a list it passed in sees later changes to it here.
 */
using System.Collections.Generic;

namespace App.Records
{
	/// <summary>
	/// One item file of an archive: its kind (the name of the element read last), the message's
	/// properties and the contacts, calendar items, tasks and notes it holds.
	/// </summary>
	public class MessageRecord
	{
		/// <summary>
		/// Filled by SetKind and read back by GetItemType under another name; null until SetKind
		/// runs.
		/// </summary>
		private string kind;

		/// <summary>
		/// The setter stores the reference given, so later changes made through that object show up
		/// here too.
		/// </summary>
		private MessagePropertiesRecord properties;

		/// <summary>
		/// This and the lists below are kept as passed, with no copy and no default: a record never
		/// given a list returns null from the matching getter, not an empty list.
		/// </summary>
		private List<RecordBundle> contacts;

		private List<RecordFields> calendars;

		private List<TextRecord> tasks;

		private List<LabelSet> notes;

		public void SetKind(string value) { kind = value; }
		public string GetItemType() { return kind; }
		public void SetProperties(MessagePropertiesRecord value) { properties = value; }
		public MessagePropertiesRecord GetProperties() { return properties; }
		public void SetContacts(List<RecordBundle> value) { contacts = value; }
		public List<RecordBundle> GetContacts() { return contacts; }
		public void SetCalendars(List<RecordFields> value) { calendars = value; }
		public List<RecordFields> GetCalendars() { return calendars; }
		public void SetTasks(List<TextRecord> value) { tasks = value; }
		public List<TextRecord> GetTasks() { return tasks; }
		public void SetNotes(List<LabelSet> value) { notes = value; }
		public List<LabelSet> GetNotes() { return notes; }
	}

	/// <summary>
	/// The properties of a message item: 25 texts, the address lists and the attachments. The
	/// code does not say which text each named getter reads; the date is taken to be text 15,
	/// the one cleaned before it is stored, and the other getters read texts 1 to 5.
	/// </summary>
	public class MessagePropertiesRecord
	{
		/// <summary>
		/// 26 slots let SetText01 to SetText25 index 1 to 25 directly; slot 0 is never written or
		/// read by any member.
		/// </summary>
		private readonly string[] texts = new string[26];

		/// <summary>
		/// Only a setter exists for this list, so nothing in this class reads it back.
		/// </summary>
		private List<AddressRecord> recipients;

		/// <summary>
		/// Six slots, used from 1 to 5 like texts. SetAddresses5 fills slot 5, but only slots 1 to
		/// 4 have getters.
		/// </summary>
		private readonly List<AddressRecord>[] addresses = new List<AddressRecord>[6];

		private List<ItemGroup> attachments;

		public void SetText01(string value) { texts[1] = value; }
		public void SetText02(string value) { texts[2] = value; }
		public void SetText03(string value) { texts[3] = value; }
		public void SetText04(string value) { texts[4] = value; }
		public void SetText05(string value) { texts[5] = value; }
		public void SetText06(string value) { texts[6] = value; }
		public void SetText07(string value) { texts[7] = value; }
		public void SetText08(string value) { texts[8] = value; }
		public void SetText09(string value) { texts[9] = value; }
		public void SetText10(string value) { texts[10] = value; }
		public void SetText11(string value) { texts[11] = value; }
		public void SetText12(string value) { texts[12] = value; }
		public void SetText13(string value) { texts[13] = value; }
		public void SetText14(string value) { texts[14] = value; }
		public void SetText15(string value) { texts[15] = value; }
		public void SetText16(string value) { texts[16] = value; }
		public void SetText17(string value) { texts[17] = value; }
		public void SetText18(string value) { texts[18] = value; }
		public void SetText19(string value) { texts[19] = value; }
		public void SetText20(string value) { texts[20] = value; }
		public void SetText21(string value) { texts[21] = value; }
		public void SetText22(string value) { texts[22] = value; }
		public void SetText23(string value) { texts[23] = value; }
		public void SetText24(string value) { texts[24] = value; }
		public void SetText25(string value) { texts[25] = value; }
		/// <summary>
		/// Only slots 15 and 1 to 5 are readable; texts 6 to 14 and 16 to 25 can be set but have no
		/// getter here.
		/// </summary>
		public string GetDateText() { return texts[15]; }
		public string GetSubject() { return texts[1]; }
		public string GetHtmlFlag() { return texts[2]; }
		public string GetPlainFlag() { return texts[3]; }
		public string GetBodyHtml() { return texts[4]; }
		public string GetBodyText() { return texts[5]; }
		public void SetRecipients(List<AddressRecord> value) { recipients = value; }
		public void SetAddresses1(List<AddressRecord> value) { addresses[1] = value; }
		public void SetAddresses2(List<AddressRecord> value) { addresses[2] = value; }
		public void SetAddresses3(List<AddressRecord> value) { addresses[3] = value; }
		public void SetAddresses4(List<AddressRecord> value) { addresses[4] = value; }
		public void SetAddresses5(List<AddressRecord> value) { addresses[5] = value; }
		public List<AddressRecord> GetAddresses1() { return addresses[1]; }
		public List<AddressRecord> GetAddresses2() { return addresses[2]; }
		public List<AddressRecord> GetAddresses3() { return addresses[3]; }
		public List<AddressRecord> GetAddresses4() { return addresses[4]; }
		public void SetAttachments(List<ItemGroup> value) { attachments = value; }
		public List<ItemGroup> GetAttachments() { return attachments; }
	}

	/// <summary>
	/// A calendar item: 29 texts and its attendees.
	/// </summary>
	public class RecordFields
	{
		/// <summary>
		/// Field01 to Field29 are independent auto-properties; nothing in this class ties a number
		/// to a particular calendar value.
		/// </summary>
		public string Field01 { get; set; }
		public string Field02 { get; set; }
		public string Field03 { get; set; }
		public string Field04 { get; set; }
		public string Field05 { get; set; }
		public string Field06 { get; set; }
		public string Field07 { get; set; }
		public string Field08 { get; set; }
		public string Field09 { get; set; }
		public string Field10 { get; set; }
		public string Field11 { get; set; }
		public string Field12 { get; set; }
		public string Field13 { get; set; }
		public string Field14 { get; set; }
		public string Field15 { get; set; }
		public string Field16 { get; set; }
		public string Field17 { get; set; }
		public string Field18 { get; set; }
		public string Field19 { get; set; }
		public string Field20 { get; set; }
		public string Field21 { get; set; }
		public string Field22 { get; set; }
		public string Field23 { get; set; }
		public string Field24 { get; set; }
		public string Field25 { get; set; }
		public string Field26 { get; set; }
		public string Field27 { get; set; }
		public string Field28 { get; set; }
		public string Field29 { get; set; }
		/// <summary>
		/// Null until assigned; nothing here creates the list.
		/// </summary>
		public List<AddressRecord> Items { get; set; }
	}

	/// <summary>
	/// One address of an address list.
	/// </summary>
	public class AddressRecord
	{
		public string AddressType { get; set; }
		public string EmailAddress { get; set; }
		public string DisplayName { get; set; }
	}

	/// <summary>
	/// One attachment entry: its attributes, and the file extracted for it and its name.
	/// </summary>
	public class ItemGroup
	{
		/// <summary>
		/// Stored by SetAttributes and returned as the same reference by GetAttributes.
		/// </summary>
		private List<AttributeRecord> attributes;

		/// <summary>
		/// Like fileName below, this has a setter but no getter in this class.
		/// </summary>
		private string filePath;

		private string fileName;

		public void SetAttributes(List<AttributeRecord> value) { attributes = value; }
		public List<AttributeRecord> GetAttributes() { return attributes; }
		public void SetFilePath(string value) { filePath = value; }
		public void SetFileName(string value) { fileName = value; }
	}

	/// <summary>
	/// One attribute of an element: its local name and value.
	/// </summary>
	public class AttributeRecord
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
