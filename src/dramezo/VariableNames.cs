using System;
using System.IO;

namespace dramezo
{
	/// <summary>
	/// The reader's fixed names: the header tool, its command and output markers, the log, the folder table's
	/// columns, index names, root parent ids and the tokens taken out of folder names.
	/// </summary>
	public static class VariableNames
	{
		// The header tool beside the program, and the start of its arguments (the database path follows).
		public static readonly string EDBDOSTOOLPATH = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EdbHeaderTool.exe");
		public const string EDBDOSCMDSTART = "/header ";

		// The tool's result lines; the page size or the failure's reason follows the last HEADERRENPLACE3.
		public const string DOSSUCCESSLOGSTRING = "SUCCESS";
		public const string DOSFAILEDLOGSTRING = "FAILED";

		// Taken out of folder names.
		public const string HEADERRENPLACE3 = ":";
		public const string HEADERRENPLACE6 = "/";
		public const string HEADERRENPLACE7 = "*";
		public const string HEADERRENPLACE8 = "?";
		public const string DEFIDLFOLDERID = "DefIdlFolderId";
		public const string DEFINITIONPARENTFOLDERIDONLY = "DefinitionParentFolderIdOnly";

		// The log: its file, the format of one value, the line after each entry, the text of a false Bit.
		public const string EDBTOPSTLOGFILE = "EdbToPst.log";
		public const string FORMAT1 = "{0}";
		public const string EMPTYTABLEROWLOGLINE = "";
		public const string FALSE = "False";

		// The folder table's columns, and the separator in the name of a folder's own table.
		public const string folderMapiColumn_FolderID = "FolderID";
		public const string folderMapiColumn_ParentFolderID = "ParentFolderID";
		public const string folderMapiColumn_MailboxID = "MailboxID";
		public const string folderMapiColumn_FolderName = "FolderName";
		public const string folderMapiColumn_FolderClass = "FolderClass";
		public const string db_table_name_folder_separator = "-";

		// Folders that are never mailboxes, and the parent ids of a mailbox's root folder.
		public const string ACTIVITIESFORACTIVITYIDS = "ActivitiesForActivityIds";
		public const string ACTIVITIESFORSOURCEKEYS = "ActivitiesForSourceKeys";
		public const string ACTIVITIESFORSTOKEINIT = "ActivitiesForStokeInit";
		public const string DEFPARENTFOLDERID1 = "0";
		public const string DEFPARENTFOLDERID2 = "00000000";
		public const string DEFPARENTFOLDERID3 = "0000000000000000";
		public const string DEFPARENTFOLDERID4 = "00000000000000000000000000000000";

		// The index keyed by a number, and the messages' index and column of their parent folder.
		public const string CHECKCMCOLUMNNAME = "CheckCmColumn";
		public const string PARENTCMEMAILFOLDERIDINDEX = "ParentCmEmailFolderIdIndex";
		public const string PARENTCMEMAILFOLDERIDCOLNAME = "ParentCmEmailFolderId";
	}
}
