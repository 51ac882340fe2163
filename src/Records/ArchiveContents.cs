/*
 * Holds the state for one archive: its path, an extraction target, a password, a SevenZipExtractor
 * and three lists, with no logic of its own. Every field starts null and each setter stores the
 * value as given, so callers must assign the extractor and the lists before reading them.
 */
using SevenZip;
using System.Collections.Generic;

namespace App.Records
{
	public class ArchiveContents
	{
		private string archivePath;

		private string extractPath;

		private string password;

		/// <summary>
		/// Held by reference only; this class neither creates nor disposes the extractor.
		/// </summary>
		private SevenZipExtractor extractor;

		private List<PstFolderNode> files;

		private List<ArchiveEntryInfo> folders;

		private List<ArchiveNodeData> entries;

		public string ArchivePath
		{
			get
			{
				return this.archivePath;
			}
			set
			{
				this.archivePath = value;
			}
		}

		public string ExtractPath
		{
			get
			{
				return this.extractPath;
			}
			set
			{
				this.extractPath = value;
			}
		}

		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				this.password = value;
			}
		}

		public SevenZipExtractor Extractor
		{
			get
			{
				return this.extractor;
			}
			set
			{
				this.extractor = value;
			}
		}

		public List<PstFolderNode> Files
		{
			get
			{
				return this.files;
			}
			set
			{
				this.files = value;
			}
		}

		public List<ArchiveEntryInfo> Folders
		{
			get
			{
				return this.folders;
			}
			set
			{
				this.folders = value;
			}
		}

		public List<ArchiveNodeData> Entries
		{
			get
			{
				return this.entries;
			}
			set
			{
				this.entries = value;
			}
		}
	}
}
