/*
 * Reads a mailbox database read-only through the ESENT engine and turns single messages into an
 * EML file, a MAPI calendar item or a MAPI task. Callers first place paths, the page size and UI
 * controls into the instance through the paired accessors, then call OpenDatabase. That call
 * starts an engine instance and session, attaches and opens the file, stores the database id and
 * fills the table list. FindTableInfo searches that list and falls back to the open database, and
 * CloseDatabase releases the handles while the open flag is set. The three converters each take
 * one message header, rewrite its address strings in place, and swallow errors field by field, so
 * a bad value leaves only that part empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Linq;

using System.IO;

using System.Windows.Forms;
using System.Management;



using MRG.Controls.UI;

using Microsoft.Isam.Esent;
using Microsoft.Isam.Esent.Interop;

using SevenZip;




using System.Text.RegularExpressions;
using dramezo;

namespace App.Records
{
   public partial class EdbMailboxExporter
   {
	  /// <summary>
	  /// Page size in bytes. TryOpenDatabase copies it into the global engine parameter and derives
	  /// the server version from it, so it must be set before opening.
	  /// </summary>
	  private int pageSize;


	  private string instanceName;



	  private bool logEnabled;


	  private StreamWriter logWriter;



	  /// <summary>
	  /// Path of the database file. A null or empty value makes TryOpenDatabase fail with the
	  /// string-table error text before the engine is started.
	  /// </summary>
	  private string databasePath;



	  /// <summary>
	  /// Filled in by TryOpenDatabase from the page size alone, not read from the database file.
	  /// </summary>
	  private string serverVersion;


	  /// <summary>
	  /// Overwritten with a fixed string-table value each time an open gets past the path check, so
	  /// any value set before opening is lost.
	  /// </summary>
	  private string tempPath;


	  private string logFilePath;



	  private string attachmentTableName;



	  /// <summary>
	  /// Gates CloseDatabase. It is set true only after JetOpenDatabase returns and set false again
	  /// by the failure path.
	  /// </summary>
	  private bool databaseOpen;



	  /// <summary>
	  /// Reason for the latest failed open: either the string-table text for an empty path or the
	  /// message of the caught exception.
	  /// </summary>
	  private string lastError;
	  private ListView messageListView;




	  /// <summary>
	  /// Searched first by FindTableInfo. If it is null, the foreach throws into FindTableInfo's
	  /// outer catch, which returns null without trying the engine lookup.
	  /// </summary>
	  private System.Collections.Generic.List<Esedb_table_info> tableInfos;




	  /// <summary>
	  /// The session belongs to the engine instance and is disposed before the instance is closed,
	  /// both in CloseDatabase and in the open failure path.
	  /// </summary>
	  private Microsoft.Isam.Esent.Interop.Session session;



	  private Microsoft.Isam.Esent.Interop.Instance engineInstance;


	  /// <summary>
	  /// Returned by JetOpenDatabase and used by FindTableInfo to open tables by name; it only
	  /// means something while the session that opened it is alive.
	  /// </summary>
	  private Microsoft.Isam.Esent.Interop.JET_DBID databaseId;


	  public System.Collections.Generic.List<Mailbox> Mailboxes;



	  public System.Collections.Generic.List<MailboxFolder> Folders;





	  private TreeView folderTree;





	  private ListView itemListView;



	  private ToolStripStatusLabel statusLabel;



	  private Label pathLabel;





	  /// <summary>
	  /// Folder that ExportMessageToEml writes into. It is created there if missing.
	  /// </summary>
	  private string exportPath;



	  private System.Collections.Generic.List<MailboxFolder> collectedFolders;



	  private IChannelControl progress;


	  private static char[] separators;





	  /// <summary>
	  /// Each accessor pair below reads or writes one field with no checks; setting an engine
	  /// handle neither opens nor releases anything.
	  /// </summary>
	  public void SetPageSize(int o)
	  {
		 this.pageSize = o;
	  }

	  public int GetPageSize()
	  {
		 return this.pageSize;
	  }

	  public void SetInstanceName(string o)
	  {
		 this.instanceName = o;
	  }

	  public string GetInstanceName()
	  {
		 return this.instanceName;
	  }

	  public void SetLogEnabled(bool o)
	  {
		 this.logEnabled = o;
	  }

	  public bool GetLogEnabled()
	  {
		 return this.logEnabled;
	  }

	  public void SetLogWriter(StreamWriter o)
	  {
		 this.logWriter = o;
	  }

	  public StreamWriter GetLogWriter()
	  {
		 return this.logWriter;
	  }

	  public void SetDatabasePath(string o)
	  {
		 this.databasePath = o;
	  }

	  public string GetDatabasePath()
	  {
		 return this.databasePath;
	  }

	  public void SetServerVersion(string o)
	  {
		 this.serverVersion = o;
	  }

	  public string GetServerVersion()
	  {
		 return this.serverVersion;
	  }

	  public void SetTempPath(string o)
	  {
		 this.tempPath = o;
	  }

	  public string GetTempPath()
	  {
		 return this.tempPath;
	  }

	  public void SetLogFilePath(string o)
	  {
		 this.logFilePath = o;
	  }

	  public string GetLogFilePath()
	  {
		 return this.logFilePath;
	  }

	  public void SetDatabaseOpen(bool o)
	  {
		 this.databaseOpen = o;
	  }

	  public bool GetDatabaseOpen()
	  {
		 return this.databaseOpen;
	  }

	  public void SetAttachmentTableName(string o)
	  {
		 this.attachmentTableName = o;
	  }

	  public string GetAttachmentTableName()
	  {
		 return this.attachmentTableName;
	  }

	  public void SetMessageListView(ListView o)
	  {
		 this.messageListView = o;
	  }

	  public ListView GetMessageListView()
	  {
		 return this.messageListView;
	  }

	  public void SetLastError(string o)
	  {
		 this.lastError = o;
	  }

	  public string GetLastError()
	  {
		 return this.lastError;
	  }

	  public void SetTableInfos(System.Collections.Generic.List<Esedb_table_info> o)
	  {
		 this.tableInfos = o;
	  }

	  public System.Collections.Generic.List<Esedb_table_info> GetTableInfos()
	  {
		 return this.tableInfos;
	  }

	  public void SetSession(Microsoft.Isam.Esent.Interop.Session o)
	  {
		 this.session = o;
	  }

	  public Microsoft.Isam.Esent.Interop.Session GetSession()
	  {
		 return this.session;
	  }

	  public void SetEngineInstance(Microsoft.Isam.Esent.Interop.Instance o)
	  {
		 this.engineInstance = o;
	  }

	  public Microsoft.Isam.Esent.Interop.Instance GetEngineInstance()
	  {
		 return this.engineInstance;
	  }

	  public void SetDatabaseId(Microsoft.Isam.Esent.Interop.JET_DBID o)
	  {
		 this.databaseId = o;
	  }

	  public Microsoft.Isam.Esent.Interop.JET_DBID GetDatabaseId()
	  {
		 return this.databaseId;
	  }

	  public void SetFolderTree(TreeView o)
	  {
		 this.folderTree = o;
	  }

	  public TreeView GetFolderTree()
	  {
		 return this.folderTree;
	  }

	  public void SetItemListView(ListView o)
	  {
		 this.itemListView = o;
	  }

	  public ListView GetItemListView()
	  {
		 return this.itemListView;
	  }

	  public void SetStatusLabel(ToolStripStatusLabel o)
	  {
		 this.statusLabel = o;
	  }

	  public ToolStripStatusLabel GetStatusLabel()
	  {
		 return this.statusLabel;
	  }

	  public void SetPathLabel(Label o)
	  {
		 this.pathLabel = o;
	  }

	  public Label GetPathLabel()
	  {
		 return this.pathLabel;
	  }

	  public void SetExportPath(string o)
	  {
		 this.exportPath = o;
	  }

	  public string GetExportPath()
	  {
		 return this.exportPath;
	  }

	  public void SetProgress(IChannelControl o)
	  {
		 this.progress = o;
	  }

	  public IChannelControl GetProgress()
	  {
		 return this.progress;
	  }

	  /// <summary>
	  /// Opens the database file read-only and fills the table list. Returns false unless the
	  /// argument matches the expected text from the string table, when the database path is empty,
	  /// or when any engine step throws; in the last two cases the reason goes to the last error. A
	  /// failure after the engine starts releases the session and instance, since CloseDatabase
	  /// skips them, and the open flag is set to false.
	  /// </summary>
	  private bool TryOpenDatabase(string o)
	  {
		 string o2 = o;
		 // The argument is compared by ordinal string equality. On a mismatch the method returns
		 // before the try block, so the last error, the open flag and the engine handles keep
		 // their values.
		 if (o2 != StringTable.GetText285())
		 {
			return false;
		 }
		 bool result;
		 try
		 {
			if (!string.IsNullOrEmpty(this.GetDatabasePath()))
			{
			   // This runs inside the try, so an exception from it is handled like an engine
			   // failure: handles are released and its message becomes the last error.
			   this.RunExternalTool();
			   this.SetTempPath(StringTable.GetText286());
			   // The page size is a global engine setting and must be set before the instance is
			   // created and initialised, because ESENT cannot open a database whose page size
			   // differs from the configured one. Each supported size (4096, 8192, 16384 or 32768)
			   // also picks its own server version; for any other value the server version keeps its
			   // earlier value.
			   Microsoft.Isam.Esent.Interop.SystemParameters.DatabasePageSize = this.GetPageSize();
			   if (this.GetPageSize() == 4096)
			   {
				  this.SetServerVersion(StringTable.GetText195());
			   }
			   else if (this.GetPageSize() == 8192)
			   {
				  this.SetServerVersion(StringTable.GetText196());
			   }
			   else if (this.GetPageSize() == 16384)
			   {
				  this.SetServerVersion(StringTable.GetText197());
			   }
			   else if (this.GetPageSize() == 32768)
			   {
				  this.SetServerVersion(StringTable.GetText287());
			   }
			   this.SetEngineInstance(new Microsoft.Isam.Esent.Interop.Instance(StringTable.GetText288()));
			   // Recovery is switched off before Init, so the engine does not run log recovery
			   // when it starts.
			   this.GetEngineInstance().Parameters.Recovery = false;
			   this.GetEngineInstance().Init();
			   this.SetSession(new Microsoft.Isam.Esent.Interop.Session(this.GetEngineInstance()));
			   // The database must be attached before JetOpenDatabase can open it. Both steps are
			   // read-only, and the returned id is what later table opens use.
			   Microsoft.Isam.Esent.Interop.Api.JetAttachDatabase(this.GetSession(), this.GetDatabasePath(), Microsoft.Isam.Esent.Interop.AttachDatabaseGrbit.ReadOnly);
			   Microsoft.Isam.Esent.Interop.JET_DBID dbid;
			   Microsoft.Isam.Esent.Interop.Api.JetOpenDatabase(this.GetSession(), this.GetDatabasePath(), null, out dbid, Microsoft.Isam.Esent.Interop.OpenDatabaseGrbit.ReadOnly);
			   this.SetDatabaseId(dbid);
			   // The flag is set before the table list is built. If ListTableInfos throws, the
			   // catch below sets it false again and releases the session and instance.
			   this.SetDatabaseOpen(true);
			   this.ListTableInfos();
			   result = true;
			}
			else
			{
			   this.SetLastError(StringTable.GetText289());
			   result = false;
			}
		 }
		 catch (Exception ex)
		 {
			// Either handle can still be null when the failure comes before it is created, hence
			// the null checks.
			if (this.GetSession() != null)
			{
			   this.GetSession().Dispose();
			}
			if (this.GetEngineInstance() != null)
			{
			   this.GetEngineInstance().Close();
			}
			this.SetDatabaseOpen(false);
			this.SetLastError(ex.Message);
			result = false;
		 }
		 return result;
	  }

	  public bool OpenDatabase(string o)
	  {
		 return this.TryOpenDatabase(o);
	  }

	  public void CloseDatabase()
	  {
		 // Any exception while releasing is swallowed, so the caller cannot tell whether closing
		 // succeeded. The open flag is left as it is.
		 try
		 {
			if (this.GetDatabaseOpen())
			{
			   this.GetSession().Dispose();
			   this.GetEngineInstance().Close();
			}
		 }
		 catch
		 {
		 }
	  }

	  /// <summary>
	  /// Resolves a table and returns the first match. With a non-empty id, a list entry matches
	  /// when its id equals tableId ignoring case and its name contains tableName as a
	  /// case-sensitive substring. With no id, the name must equal tableName ignoring case. For
	  /// example, tableName "Message" with tableId "ab" matches an entry with id "AB" named
	  /// "Message_7", while with an empty id only "message" in some casing matches. Returns null
	  /// when nothing is found.
	  /// </summary>
	  private Esedb_table_info FindTableInfo(string tableName, string tableId)
	  {
		 Esedb_table_info result = null;
		 try
		 {
			foreach (Esedb_table_info esedb_table_info in this.GetTableInfos())
			{
			   // The per-entry try means an entry with a null name or id that throws is skipped
			   // instead of ending the search.
			   try
			   {
				  if (!string.IsNullOrEmpty(tableId))
				  {
					 if (esedb_table_info.table_id != null && esedb_table_info.table_id.ToLower() == tableId.ToLower() && esedb_table_info.Table_Name.Contains(tableName))
					 {
						result = esedb_table_info;
						break;
					 }
				  }
				  else if (esedb_table_info.Table_Name.ToLower() == tableName.ToLower())
				  {
					 result = esedb_table_info;
					 break;
				  }
			   }
			   catch
			   {
			   }
			}
			// The fallback opens the table by its exact name in the open database. The entry it
			// builds is returned but not added to the list, so a later call repeats this lookup.
			if (result == null)
			{
			   try
			   {
				  // The using block closes the table cursor right after its name and id are read,
				  // so the result holds only strings and no open handle.
				  using (Microsoft.Isam.Esent.Interop.Table table = new Microsoft.Isam.Esent.Interop.Table(this.GetSession(), this.GetDatabaseId(), tableName, Microsoft.Isam.Esent.Interop.OpenTableGrbit.ReadOnly))
				  {
					 result = new Esedb_table_info
					 {
						Table_Name = table.Name,
						table_id = table.JetTableid.ToString()
					 };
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
		 return result;
	  }

	  /// <summary>
	  /// Writes one message to a file under the export folder and returns its path whether or not
	  /// the write succeeded. If the header's EML path names an existing file, that file is loaded,
	  /// stored on the header and saved again unchanged. Otherwise a new document gets To, From,
	  /// Cc, Bcc, date and subject headers but no body. The file name comes from one fixed
	  /// string-table entry, so each call overwrites the previous output.
	  /// </summary>
	  private string ExportMessageToEml(MailBoxMessageHeader o)
	  {
		 // The path is computed outside the try so that it can still be returned after any
		 // failure.
		 string path = System.IO.Path.Combine(this.GetExportPath(), StringTable.GetText290());
		 try
		 {
			if (!System.IO.Directory.Exists(this.GetExportPath()))
			{
			   System.IO.Directory.CreateDirectory(this.GetExportPath());
			}
			Document mime = new Document();
			// This root belongs to the blank document and is only filled in the branch that builds
			// headers. When a file is loaded, the loaded document replaces mime and this root is
			// not used.
			Node mainEntity = mime.Root();
			if (System.IO.File.Exists(o.message_emlPath))
			{
			   mime = Document.FromFile(o.message_emlPath);
			   o.mimeheader = mime;
			}
			else
			{
			   // The To list is always created in this branch, even when there are no recipients.
			   // From, Cc and Bcc lists are created only when their field is non-empty.
			   mainEntity.To = new AddressList();
			   if (!string.IsNullOrEmpty(o.message_to))
			   {
				  try
				  {
					 // These replacements write back into the header, so the caller's message_to
					 // is changed as well. The later per-entry split relies on the text the first
					 // replacement produces.
					 o.message_to = o.message_to.Replace(StringTable.GetText291(), StringTable.GetText292());
					 o.message_to = o.message_to.Replace(StringTable.GetText293(), StringTable.GetText294());
					 // The split pattern is a regular expression, so special characters in the
					 // string-table entry act as regex operators. A failing entry is skipped,
					 // while an exception before the loop drops the rest of the field.
					 foreach (string text in Regex.Split(o.message_to, StringTable.GetText295()))
					 {
						try
						{
						   if (!string.IsNullOrEmpty(text))
						   {
							  string[] array = Regex.Split(text, StringTable.GetText292());
							  // Regex.Split always returns at least one element, so the else
							  // branch is only reached with two or more parts and these initial
							  // values are always replaced there. Parts after the second are
							  // ignored.
							  string display_name = StringTable.GetText2();
							  string text2 = StringTable.GetText2();
							  if (array.Length == 1)
							  {
								 mainEntity.To.Add(new MailboxAddress(text));
							  }
							  else
							  {
								 if (array.Length > 1)
								 {
									display_name = array[0];
									text2 = array[1];
									text2 = text2.Replace(StringTable.GetText294(), StringTable.GetText296());
								 }
								 // When the display name and the address come out equal, only the
								 // single-argument address is added, so the name is not repeated.
								 if (display_name == text2)
								 {
									mainEntity.To.Add(new MailboxAddress(display_name));
								 }
								 else
								 {
									mainEntity.To.Add(new MailboxAddress(display_name, text2));
								 }
							  }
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
			   }
			   if (!string.IsNullOrEmpty(o.message_from))
			   {
				  try
				  {
					 // From is parsed by the same rules as To: a single part becomes a bare
					 // address, otherwise the first part is the name and the second the address.
					 mainEntity.From = new AddressList();
					 o.message_from = o.message_from.Replace(StringTable.GetText291(), StringTable.GetText292());
					 o.message_from = o.message_from.Replace(StringTable.GetText293(), StringTable.GetText294());
					 foreach (string text3 in Regex.Split(o.message_from, StringTable.GetText295()))
					 {
						try
						{
						   if (!string.IsNullOrEmpty(text3))
						   {
							  string[] array2 = Regex.Split(text3, StringTable.GetText292());
							  if (array2.Length == 1)
							  {
								 mainEntity.From.Add(new MailboxAddress(text3));
							  }
							  else
							  {
								 string display_name2 = StringTable.GetText2();
								 string text4 = StringTable.GetText2();
								 if (array2.Length > 1)
								 {
									display_name2 = array2[0];
									text4 = array2[1];
									text4 = text4.Replace(StringTable.GetText294(), StringTable.GetText296());
								 }
								 if (display_name2 == text4)
								 {
									mainEntity.From.Add(new MailboxAddress(display_name2));
								 }
								 else
								 {
									mainEntity.From.Add(new MailboxAddress(display_name2, text4));
								 }
							  }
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
			   }
			   if (!string.IsNullOrEmpty(o.message_cc))
			   {
				  try
				  {
					 // Cc follows the same parsing as To and From.
					 mainEntity.Cc = new AddressList();
					 o.message_cc = o.message_cc.Replace(StringTable.GetText291(), StringTable.GetText292());
					 o.message_cc = o.message_cc.Replace(StringTable.GetText293(), StringTable.GetText294());
					 foreach (string text5 in Regex.Split(o.message_cc, StringTable.GetText295()))
					 {
						try
						{
						   if (!string.IsNullOrEmpty(text5))
						   {
							  string[] array3 = Regex.Split(text5, StringTable.GetText292());
							  if (array3.Length == 1)
							  {
								 mainEntity.Cc.Add(new MailboxAddress(text5));
							  }
							  else
							  {
								 string display_name3 = StringTable.GetText2();
								 string text6 = StringTable.GetText2();
								 if (array3.Length > 1)
								 {
									display_name3 = array3[0];
									text6 = array3[1];
									text6 = text6.Replace(StringTable.GetText294(), StringTable.GetText296());
								 }
								 if (display_name3 == text6)
								 {
									mainEntity.Cc.Add(new MailboxAddress(display_name3));
								 }
								 else
								 {
									mainEntity.Cc.Add(new MailboxAddress(display_name3, text6));
								 }
							  }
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
			   }
			   if (!string.IsNullOrEmpty(o.message_bcc))
			   {
				  try
				  {
					 // Bcc follows the same parsing as To and From.
					 mainEntity.Bcc = new AddressList();
					 o.message_bcc = o.message_bcc.Replace(StringTable.GetText291(), StringTable.GetText292());
					 o.message_bcc = o.message_bcc.Replace(StringTable.GetText293(), StringTable.GetText294());
					 foreach (string text7 in Regex.Split(o.message_bcc, StringTable.GetText295()))
					 {
						try
						{
						   if (!string.IsNullOrEmpty(text7))
						   {
							  string[] array4 = Regex.Split(text7, StringTable.GetText292());
							  if (array4.Length == 1)
							  {
								 mainEntity.Bcc.Add(new MailboxAddress(text7));
							  }
							  else
							  {
								 string display_name4 = StringTable.GetText2();
								 string text8 = StringTable.GetText2();
								 if (array4.Length > 1)
								 {
									display_name4 = array4[0];
									text8 = array4[1];
									text8 = text8.Replace(StringTable.GetText294(), StringTable.GetText296());
								 }
								 if (display_name4 == text8)
								 {
									mainEntity.Bcc.Add(new MailboxAddress(display_name4));
								 }
								 else
								 {
									mainEntity.Bcc.Add(new MailboxAddress(display_name4, text8));
								 }
							  }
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
			   }
			   if (!string.IsNullOrEmpty(o.message_date))
			   {
				  try
				  {
					 // DateTime.Parse uses the current culture. Text it cannot read throws into
					 // the local catch and leaves the date header unset.
					 mainEntity.Date = DateTime.Parse(o.message_date);
				  }
				  catch
				  {
				  }
			   }
			   if (!string.IsNullOrEmpty(o.message_subject))
			   {
				  mainEntity.Subject = o.message_subject;
			   }
			}
			// Saving also happens for a loaded file, so the output is a re-serialised copy of it
			// rather than a byte copy.
			mime.SaveToFile(path);
		 }
		 catch
		 {
		 }
		 return path;
	  }

	  /// <summary>
	  /// Builds a calendar item and returns an empty one when the header, its info or its calendar
	  /// part is null. Recipients are split on plain commas here, not with the regex used for EML.
	  /// The body uses HTML first, then RTF, then plain text. Each attachment is read from disk
	  /// whole, and files that do not exist are skipped.
	  /// </summary>
	  public Aspose.Email.Mapi.MapiCalendar ToMapiCalendar(MailBoxMessageHeader o)
	  {
		 Aspose.Email.Mapi.MapiCalendar mapiCalendar = new Aspose.Email.Mapi.MapiCalendar();
		 if (o != null)
		 {
			try
			{
			   if (o.messageInfo != null && o.messageInfo.calendar != null)
			   {
				  try
				  {
					 if (!string.IsNullOrEmpty(o.message_to))
					 {
						o.message_to = o.message_to.Replace(StringTable.GetText291(), StringTable.GetText292());
						o.message_to = o.message_to.Replace(StringTable.GetText293(), StringTable.GetText294());
						string[] array = o.message_to.Split(new char[]
						{
						   ','
						});
						for (int i = 0; i < array.Length; i++)
						{
						   string text = array[i];
						   if (!string.IsNullOrEmpty(text))
						   {
							  string display_name = StringTable.GetText2();
							  string email_address = StringTable.GetText2();
							  // The check is against one string-table text, but the split below is
							  // on the '<' character. An entry that passes the check yet has no
							  // '<' splits into one part, so its name and address keep their
							  // initial string-table values. Example: "Ann <ann@host" splits into
							  // "Ann " and "ann@host", and the trailing space stays in the name.
							  if (text.Contains(StringTable.GetText292()))
							  {
								 string[] array2 = text.Split(new char[]
								 {
									'<'
								 });
								 if (array2.Count<string>() > 1)
								 {
									display_name = array2[0];
									email_address = array2[1];
									email_address = email_address.Replace(StringTable.GetText294(), StringTable.GetText2());
									// An entry that begins with '<' has an empty first part, so
									// the address is used as the display name.
									if (string.IsNullOrEmpty(display_name))
									{
									   display_name = email_address;
									}
								 }
							  }
							  else
							  {
								 display_name = text;
								 email_address = text;
							  }
							  // Every recipient is added as a To recipient, because Cc and Bcc are
							  // not read here.
							  mapiCalendar.Recipients.Add(email_address, display_name, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
						   }
						}
					 }
				  }
				  catch
				  {
				  }
				  if (!string.IsNullOrEmpty(o.messageInfo.calendar.appointment_start))
				  {
					 try
					 {
						mapiCalendar.StartDate = DateTime.Parse(o.messageInfo.calendar.appointment_start);
					 }
					 catch
					 {
					 }
				  }
				  if (!string.IsNullOrEmpty(o.messageInfo.calendar.appointment_end))
				  {
					 try
					 {
						mapiCalendar.EndDate = DateTime.Parse(o.messageInfo.calendar.appointment_end);
					 }
					 catch
					 {
					 }
				  }
				  if (!string.IsNullOrEmpty(o.messageInfo.calendar.appointment_location))
				  {
					 try
					 {
						mapiCalendar.Location = o.messageInfo.calendar.appointment_location;
					 }
					 catch
					 {
					 }
				  }
				  if (!string.IsNullOrEmpty(o.messageInfo.calendar.appointment_showas))
				  {
					 try
					 {
						// Only the three string-table values map to Busy, OutOfOffice and
						// Tentative. Any other non-empty text becomes Free, and an empty value
						// leaves the item's default unchanged.
						if (o.messageInfo.calendar.appointment_showas == StringTable.GetText297())
						{
						   mapiCalendar.BusyStatus = Aspose.Email.Mapi.MapiCalendarBusyStatus.Busy;
						}
						else if (o.messageInfo.calendar.appointment_showas == StringTable.GetText298())
						{
						   mapiCalendar.BusyStatus = Aspose.Email.Mapi.MapiCalendarBusyStatus.OutOfOffice;
						}
						else if (o.messageInfo.calendar.appointment_showas == StringTable.GetText299())
						{
						   mapiCalendar.BusyStatus = Aspose.Email.Mapi.MapiCalendarBusyStatus.Tentative;
						}
						else
						{
						   mapiCalendar.BusyStatus = Aspose.Email.Mapi.MapiCalendarBusyStatus.Free;
						}
					 }
					 catch
					 {
					 }
				  }
				  if (!string.IsNullOrEmpty(o.messageInfo.calendar.appointment_subject))
				  {
					 try
					 {
						mapiCalendar.Subject = o.messageInfo.calendar.appointment_subject;
					 }
					 catch
					 {
					 }
				  }
				  try
				  {
					 if (!string.IsNullOrEmpty(o.messageInfo.html_body))
					 {
						mapiCalendar.SetBodyContent(o.messageInfo.html_body, Aspose.Email.Mapi.BodyContentType.Html);
					 }
					 else if (!string.IsNullOrEmpty(o.messageInfo.rtf_body))
					 {
						mapiCalendar.SetBodyContent(o.messageInfo.rtf_body, Aspose.Email.Mapi.BodyContentType.Rtf);
					 }
					 else if (!string.IsNullOrEmpty(o.messageInfo.txt_body))
					 {
						mapiCalendar.SetBodyContent(o.messageInfo.txt_body, Aspose.Email.Mapi.BodyContentType.PlainText);
					 }
				  }
				  catch
				  {
				  }
				  try
				  {
					 if (o.messageInfo != null && o.messageInfo.message_attachments != null)
					 {
						foreach (clsAttachment clsAttachment in o.messageInfo.message_attachments)
						{
						   if (System.IO.File.Exists(clsAttachment.attachment_filepath))
						   {
							  // The whole file is read into memory before being attached. A read
							  // error ends the attachment loop for the remaining files.
							  byte[] contentBuffer = System.IO.File.ReadAllBytes(clsAttachment.attachment_filepath);
							  mapiCalendar.Attachments.Add(clsAttachment.attachment_filename, contentBuffer);
						   }
						}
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
		 }
		 return mapiCalendar;
	  }

	  /// <summary>
	  /// Builds a task only when the header carries a task part; otherwise an empty task is
	  /// returned. Recipients, body choice and attachments follow the same rules as ToMapiCalendar.
	  /// The subject comes from the message header, not from the task part.
	  /// </summary>
	  public Aspose.Email.Mapi.MapiTask ToMapiTask(MailBoxMessageHeader o)
	  {
		 Aspose.Email.Mapi.MapiTask mapiTask = new Aspose.Email.Mapi.MapiTask();
		 if (o != null && o.messageInfo != null && o.messageInfo.task != null)
		 {
			try
			{
			   try
			   {
				  // Parsing is the same comma and '<' split as in ToMapiCalendar, and it also
				  // rewrites message_to on the header.
				  if (!string.IsNullOrEmpty(o.message_to))
				  {
					 o.message_to = o.message_to.Replace(StringTable.GetText291(), StringTable.GetText292());
					 o.message_to = o.message_to.Replace(StringTable.GetText293(), StringTable.GetText294());
					 foreach (string text in o.message_to.Split(new char[]
					 {
						','
					 }))
					 {
						if (!string.IsNullOrEmpty(text))
						{
						   string display_name = StringTable.GetText2();
						   string email_address = StringTable.GetText2();
						   if (text.Contains(StringTable.GetText292()))
						   {
							  string[] array = text.Split(new char[]
							  {
								 '<'
							  });
							  if (array.Count<string>() > 1)
							  {
								 display_name = array[0];
								 email_address = array[1];
								 email_address = email_address.Replace(StringTable.GetText294(), StringTable.GetText2());
								 if (string.IsNullOrEmpty(display_name))
								 {
									display_name = email_address;
								 }
							  }
						   }
						   else
						   {
							  display_name = text;
							  email_address = text;
						   }
						   mapiTask.Recipients.Add(email_address, display_name, Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
						}
					 }
				  }
			   }
			   catch
			   {
			   }
			   // Unlike the calendar fields, these date and owner assignments share one outer try
			   // block, so a date that does not parse is left unset instead of throwing.
			   DateTime date;
			   // One variable is reused for all three dates. TryParse resets it on failure, but a
			   // field is only assigned when parsing succeeds.
			   if (DateTime.TryParse(o.messageInfo.task.task_reminder, out date))
			   {
				  mapiTask.ReminderTime = date;
			   }
			   if (DateTime.TryParse(o.messageInfo.task.task_start, out date))
			   {
				  mapiTask.StartDate = date;
			   }
			   if (DateTime.TryParse(o.messageInfo.task.task_due, out date))
			   {
				  mapiTask.DueDate = date;
			   }
			   if (!string.IsNullOrEmpty(o.message_subject))
			   {
				  mapiTask.Subject = o.message_subject;
			   }
			   // If this assignment throws, the outer catch skips the body and attachments,
			   // because they sit after it in the same outer try.
			   if (!string.IsNullOrEmpty(o.messageInfo.task.task_owner))
			   {
				  mapiTask.Users.Owner = o.messageInfo.task.task_owner;
			   }
			   try
			   {
				  if (!string.IsNullOrEmpty(o.messageInfo.html_body))
				  {
					 mapiTask.SetBodyContent(o.messageInfo.html_body, Aspose.Email.Mapi.BodyContentType.Html);
				  }
				  else if (!string.IsNullOrEmpty(o.messageInfo.rtf_body))
				  {
					 mapiTask.SetBodyContent(o.messageInfo.rtf_body, Aspose.Email.Mapi.BodyContentType.Rtf);
				  }
				  else if (!string.IsNullOrEmpty(o.messageInfo.txt_body))
				  {
					 mapiTask.SetBodyContent(o.messageInfo.txt_body, Aspose.Email.Mapi.BodyContentType.PlainText);
				  }
			   }
			   catch
			   {
			   }
			   try
			   {
				  // Files missing on disk are skipped, so the task can carry fewer attachments
				  // than the message lists.
				  if (o.messageInfo != null && o.messageInfo.message_attachments != null)
				  {
					 foreach (clsAttachment clsAttachment in o.messageInfo.message_attachments)
					 {
						if (System.IO.File.Exists(clsAttachment.attachment_filepath))
						{
						   byte[] contentBuffer = System.IO.File.ReadAllBytes(clsAttachment.attachment_filepath);
						   mapiTask.Attachments.Add(clsAttachment.attachment_filename, contentBuffer);
						}
					 }
				  }
			   }
			   catch
			   {
			   }
			}
			catch
			{
			}
		 }
		 return mapiTask;
	  }
   }
}
