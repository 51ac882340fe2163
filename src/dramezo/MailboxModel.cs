using System.Collections.Generic;
using System.Windows.Forms;
using App.Records;

namespace dramezo
{
	/// <summary>
	/// One mailbox of the database: FolderList holds all its folders, xFolderList those placed in the tree.
	/// </summary>
	public class Mailbox
	{
		public string mailbox_id { get; set; }
		public string mailbox_name { get; set; }
		public string message_count { get; set; }
		public string Status { get; set; }
		public string Exchange_Mailbox { get; set; }
		public List<MailboxFolder> FolderList { get; set; }
		public List<MailboxFolder> xFolderList { get; set; }
		public TreeNode RootMailBoxNode { get; set; }
	}

	/// <summary>
	/// One folder of a mailbox and the tree node that shows it.
	/// </summary>
	public class MailboxFolder
	{
		public string folder_id { get; set; }
		public string parent_folder_id { get; set; }
		public string folder_name { get; set; }
		public string folder_class { get; set; }
		public string mailbox_id { get; set; }
		public string mailbox_name { get; set; }
		public string table_name { get; set; }
		public string message_count { get; set; }
		public string folderPath { get; set; }
		public TreeNode folder_node { get; set; }
	}

	/// <summary>
	/// The header row of one message; messageInfo holds its details once read.
	/// </summary>
	public class MailBoxMessageHeader
	{
		public string message_header_id { get; set; }
		public string message_folder_id { get; set; }
		public string message_type { get; set; }
		public string message_from { get; set; }
		public string message_to { get; set; }
		public string message_cc { get; set; }
		public string message_bcc { get; set; }
		public string message_subject { get; set; }
		public string message_date { get; set; }
		public string message_createddate { get; set; }
		public string message_hasattachment { get; set; }
		public string short_body { get; set; }
		public string message_emlPath { get; set; }
		public ESEmessageInfo messageInfo { get; set; }
		public Document mimeheader { get; set; }
		public List<MimeHeader> Header2013Info { get; set; }
	}

	/// <summary>
	/// The details of one message: bodies, saved attachments and the item of its kind.
	/// </summary>
	public class ESEmessageInfo
	{
		public string html_body { get; set; }
		public string rtf_body { get; set; }
		public string txt_body { get; set; }
		public List<clsAttachment> message_attachments { get; set; }
		public clsAppointment calendar { get; set; }
		public clsTask task { get; set; }
		public clsContact contact { get; set; }
		public Document MimeMessage { get; set; }
	}

	/// <summary>
	/// One header field read from the database.
	/// </summary>
	public class MimeHeader
	{
		public string propertyName { get; set; }
		public string propertyValue { get; set; }
	}

	/// <summary>
	/// One attachment saved to a file.
	/// </summary>
	public class clsAttachment
	{
		public string attachment_id { get; set; }
		public string attachment_filename { get; set; }
		public string attachment_filepath { get; set; }
	}

	/// <summary>
	/// The calendar fields of a message.
	/// </summary>
	public class clsAppointment
	{
		public string appointment_timezone { get; set; }
		public string appointment_location { get; set; }
		public string appointment_subject { get; set; }
		public string appointment_showas { get; set; }
		public string appointment_start { get; set; }
		public string appointment_end { get; set; }
	}

	/// <summary>
	/// The task fields of a message.
	/// </summary>
	public class clsTask
	{
		public string task_owner { get; set; }
		public string task_category { get; set; }
		public string task_start { get; set; }
		public string task_due { get; set; }
		public string task_reminder { get; set; }
		public string task_subject { get; set; }
		public string task_timezone { get; set; }
	}

	/// <summary>
	/// The contact fields of a message.
	/// </summary>
	public class clsContact
	{
		public string fullname { get; set; }
		public string subject { get; set; }
		public string display_as { get; set; }
		public string display_as2 { get; set; }
		public string displayas3 { get; set; }
		public string file_as1 { get; set; }
		public string file_as2 { get; set; }
		public string email1 { get; set; }
		public string email2 { get; set; }
		public string email3 { get; set; }
		public string birthday { get; set; }
		public string anniversary { get; set; }
		public string state { get; set; }
		public string city { get; set; }
		public string country { get; set; }
		public string job_title { get; set; }
		public string mobile_no { get; set; }
		public string home_address { get; set; }
		public string home_address_street { get; set; }
		public string home_address_state { get; set; }
		public string home_address_city { get; set; }
		public string home_address_postal_code { get; set; }
		public string home_address_country { get; set; }
		public string home_phone { get; set; }
		public string homephone2 { get; set; }
		public string business_address { get; set; }
		public string business_street { get; set; }
		public string business_city { get; set; }
		public string business_state { get; set; }
		public string business_postal_code { get; set; }
		public string business_country { get; set; }
		public string business_phone { get; set; }
		public string business_phone2 { get; set; }
		public string business_fax_number { get; set; }
		public string business_homepage { get; set; }
		public string personal_homepage { get; set; }
		public string company_name { get; set; }
		public string title_nick_name { get; set; }
		public string nickname { get; set; }
		public string initials { get; set; }
		public string first_name { get; set; }
		public string middle_name { get; set; }
		public string last_name { get; set; }
		public string suffix { get; set; }
		public string categories { get; set; }
		public string office_location { get; set; }
		public string department { get; set; }
		public string profession { get; set; }
		public string otherphoneno { get; set; }
		public string otherfaxno { get; set; }
		public string fallowupflag { get; set; }
	}
}
