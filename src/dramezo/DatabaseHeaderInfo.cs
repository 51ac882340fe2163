namespace dramezo
{
	/// <summary>
	/// The columns the reader takes from each kind of table, separated by commas.
	/// </summary>
	public static class DatabaseHeaderInfo
	{
		private const string Mailbox = "MailboxID,DisplayName,OwnerAddress,LastLogon";
		private const string Folder = VariableNames.folderMapiColumn_FolderID + "," + VariableNames.folderMapiColumn_ParentFolderID + ","
			+ VariableNames.folderMapiColumn_MailboxID + "," + VariableNames.folderMapiColumn_FolderName + "," + VariableNames.folderMapiColumn_FolderClass;
		private const string Header = "MessageID," + VariableNames.PARENTCMEMAILFOLDERIDCOLNAME + ",Sender,Recipients,Subject,Received,HasAttachments";
		private const string Message = Header + ",Size,Body";
		private const string Attachment = "AttachmentID,MessageID,FileName,Content";

		public const string MAILBOX_20032007_COLUMN = Mailbox;
		public const string MAILBOX_2013_2016_2019_COLUMN = Mailbox;
		public const string FOLDER_20032007_COLUMN = Folder;
		public const string FOLDER_2013_2016_2019_COLUMN = Folder;
		public const string HEADER_2003_2007_COLUMN = Header;
		public const string HEADER_2010_COLUMN = Header;
		public const string HEADER_2013_COLUMN = Header;
		public const string MESSAGE_20032007_COLUMN = Message;
		public const string MESSAGE_20032007_COLUMN_CONTACT = Message;
		public const string MESSAGE_20032007_COLUMN_APPOINTMENT = Message;
		public const string MESSAGE_20032007_COLUMN_TASK = Message;
		public const string MESSAGE_2013_2016_2019_COLUMN = Message;
		public const string ATTACHMENT_20032007_COLUMN = Attachment;
		public const string ATTACHMENT_2013_2016_2019_COLUMN = Attachment;
		public const string MYOBJECT_COLUMNS = "ObjectID,ObjectType,ObjectName";
	}
}
