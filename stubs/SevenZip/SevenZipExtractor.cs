// Stands in for SevenZipSharp's SevenZipExtractor and ArchiveFileInfo (7z.dll), handing on to SharpCompress,
// which reads ZIP, 7z, RAR, TAR and the compressed formats.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SharpCompress.Archives;

namespace SevenZip
{
	public struct ArchiveFileInfo
	{
		public int Index { get; internal set; }

		/// <summary>
		/// The entry's path in the archive, with this system's directory separator, as 7-Zip gives it.
		/// </summary>
		public string FileName { get; internal set; }

		public bool IsDirectory { get; internal set; }

		public ulong Size { get; internal set; }
	}

	public sealed class SevenZipExtractor : IDisposable
	{
		private readonly IArchive archive;

		private readonly List<IArchiveEntry> entries;

		public SevenZipExtractor(string archiveFullName)
		{
			archive = ArchiveFactory.Open(archiveFullName);
			entries = archive.Entries.ToList();
			ArchiveFileData = new ReadOnlyCollection<ArchiveFileInfo>(entries.Select((entry, index) => new ArchiveFileInfo
			{
				Index = index,
				FileName = entry.Key.Replace('/', Path.DirectorySeparatorChar).Replace('\\', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar),
				IsDirectory = entry.IsDirectory,
				Size = (ulong)entry.Size
			}).ToList());
		}

		public ReadOnlyCollection<ArchiveFileInfo> ArchiveFileData { get; }

		public void ExtractFile(int index, Stream stream)
		{
			if (index < 0 || index >= entries.Count)
			{
				throw new ArgumentOutOfRangeException(nameof(index), "The specified index is not in the archive's file table.");
			}
			entries[index].WriteTo(stream);
		}

		public void ExtractFile(string fileName, Stream stream)
		{
			ExtractFile(IndexOf(fileName), stream);
		}

		/// <summary>
		/// Extracts the named entries under the folder, each at its path in the archive.
		/// </summary>
		public void ExtractFiles(string directory, params string[] fileNames)
		{
			foreach (string fileName in fileNames)
			{
				ArchiveFileInfo info = ArchiveFileData[IndexOf(fileName)];
				string path = Path.Combine(directory, info.FileName);
				if (info.IsDirectory)
				{
					Directory.CreateDirectory(path);
					continue;
				}
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (FileStream stream = File.Create(path))
				{
					ExtractFile(info.Index, stream);
				}
			}
		}

		private int IndexOf(string fileName)
		{
			ArchiveFileInfo info = ArchiveFileData.FirstOrDefault(entry => entry.FileName == fileName);
			if (info.FileName == null)
			{
				throw new ArgumentOutOfRangeException(nameof(fileName), "The specified file name is not in the archive's file table.");
			}
			return info.Index;
		}

		public void Dispose()
		{
			archive.Dispose();
		}
	}
}
