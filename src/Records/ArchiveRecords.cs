using SevenZip;

namespace App.Records
{
	/// <summary>
	/// A file of an archive under its path (Sender), which the converter matches against an
	/// attachment's source path; Subject and Recipient are compared by the server export.
	/// </summary>
	public class ArchiveEntryInfo
	{
		public string Sender { get; set; }
		public string Subject { get; set; }
		public string Recipient { get; set; }
		public ArchiveFileInfo Source { get; set; }
	}

	/// <summary>
	/// One row of the archive's item list: the entry, its place among the folder's entries, and
	/// its name and size for the list's columns.
	/// </summary>
	public class ArchiveItem
	{
		private readonly int index;

		private readonly ArchiveFileInfo entry;

		public ArchiveItem(int index, ArchiveFileInfo entry)
		{
			this.index = index;
			this.entry = entry;
		}

		public string Name
		{
			get { return entry.FileName.Substring(entry.FileName.LastIndexOfAny(new char[] { '/', '\\' }) + 1); }
		}

		public ulong Size
		{
			get { return entry.Size; }
		}

		public int Index()
		{
			return index;
		}
	}

	/// <summary>
	/// An entry of the lists that the forms and the converter are handed but never read.
	/// </summary>
	public class PstFolderNode
	{
	}

	public class ArchiveNodeData
	{
	}

	public class ExportItem
	{
	}

	/// <summary>
	/// One row of the export-format list: checked state, format key and description.
	/// </summary>
	public class ExportDataOption
	{
		public bool exportcheck { get; set; }
		public string ExportOption { get; set; }
		public string ExportDesc { get; set; }
	}
}
