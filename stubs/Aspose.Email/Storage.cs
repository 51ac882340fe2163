// Stands in for Aspose.Email.Storage.Pst and .Mbox. No served package writes PST, so PersonalStorage keeps a
// plain format of its own: a ZIP holding folders.txt (the store's name, then one line per folder: id, parent id,
// predefined kind, container class, display name, texts percent-encoded) and each item as <folder id>/<n>.msg.
// MboxrdStorageWriter writes real mboxrd: a From_ line per message and >From quoting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Aspose.Email.Mapi;
using MimeKit;

namespace Aspose.Email.Storage.Pst
{
	public enum FileFormatVersion
	{
		Unicode
	}

	public enum StandardIpmFolder
	{
		Appointments,
		Contacts,
		DeletedItems,
		Drafts,
		Inbox,
		Journal,
		Notes,
		SentItems,
		Tasks
	}

	public class MessageStore
	{
		internal string DisplayName;

		public void ChangeDisplayName(string displayName)
		{
			DisplayName = displayName;
		}
	}

	public class FolderInfo
	{
		internal readonly PersonalStorage Storage;

		internal readonly FolderInfo Parent;

		internal readonly int Id;

		internal readonly List<FolderInfo> SubFolders = new List<FolderInfo>();

		internal int Kind = -1;

		internal int ItemCount;

		internal FolderInfo(PersonalStorage storage, FolderInfo parent, string displayName, string containerClass)
		{
			Storage = storage;
			Parent = parent;
			DisplayName = displayName;
			ContainerClass = containerClass;
			Id = storage.Folders.Count;
			storage.Folders.Add(this);
			parent?.SubFolders.Add(this);
		}

		public string DisplayName { get; }

		public string ContainerClass { get; }

		public IEnumerable<FolderInfo> EnumerateFolders()
		{
			return SubFolders.ToArray();
		}

		public FolderInfo AddSubFolder(string name)
		{
			return AddSubFolder(name, "IPF.Note");
		}

		public FolderInfo AddSubFolder(string name, string containerClass)
		{
			return new FolderInfo(Storage, this, name, containerClass);
		}

		public string RetrieveFullPath()
		{
			return Parent == null ? string.Empty : Parent.RetrieveFullPath() + "\\" + DisplayName;
		}

		public string AddMessage(MapiMessage message)
		{
			return Storage.WriteItem(this, message);
		}

		public string AddMapiMessageItem(IMapiMessageItem item)
		{
			return Storage.WriteItem(this, (MapiMessageItemBase)item);
		}
	}

	public class PersonalStorage : IDisposable
	{
		private const string FolderList = "folders.txt";

		internal readonly List<FolderInfo> Folders = new List<FolderInfo>();

		// The file being written; null when the storage was opened read-only.
		private ZipArchive archive;

		private PersonalStorage()
		{
		}

		public MessageStore Store { get; } = new MessageStore();

		public FolderInfo RootFolder
		{
			get { return Folders[0]; }
		}

		public static PersonalStorage Create(string fileName, FileFormatVersion version)
		{
			PersonalStorage storage = new PersonalStorage();
			new FolderInfo(storage, null, string.Empty, "IPF.Note");
			storage.archive = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create);
			return storage;
		}

		// Reads the folder tree and items back; a writable storage then writes them anew to the same file.
		public static PersonalStorage FromFile(string fileName, bool writable)
		{
			PersonalStorage storage = new PersonalStorage();
			List<KeyValuePair<string, byte[]>> items = new List<KeyValuePair<string, byte[]>>();
			using (ZipArchive old = ZipFile.OpenRead(fileName))
			{
				ZipArchiveEntry list = old.GetEntry(FolderList) ?? throw new InvalidDataException("The file is not a personal storage.");
				string[] lines;
				using (StreamReader reader = new StreamReader(list.Open(), Encoding.UTF8))
				{
					lines = reader.ReadToEnd().TrimEnd('\n').Split('\n');
				}
				storage.Store.DisplayName = Uri.UnescapeDataString(lines[0]);
				foreach (string[] fields in lines.Skip(1).Select(l => l.Split('\t')))
				{
					int parent = int.Parse(fields[1]);
					new FolderInfo(storage, parent < 0 ? null : storage.Folders[parent], Uri.UnescapeDataString(fields[4]), Uri.UnescapeDataString(fields[3])).Kind = int.Parse(fields[2]);
				}
				foreach (ZipArchiveEntry entry in old.Entries.Where(e => e.FullName != FolderList))
				{
					MemoryStream data = new MemoryStream();
					using (Stream stream = entry.Open())
					{
						stream.CopyTo(data);
					}
					items.Add(new KeyValuePair<string, byte[]>(entry.FullName, data.ToArray()));
				}
			}
			if (writable)
			{
				storage.archive = new ZipArchive(File.Create(fileName), ZipArchiveMode.Create);
				foreach (KeyValuePair<string, byte[]> item in items)
				{
					storage.Folders[int.Parse(item.Key.Split('/')[0])].ItemCount++;
					storage.WriteEntry(item.Key, item.Value);
				}
			}
			return storage;
		}

		// A predefined folder under the root, made once per kind.
		public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder kind)
		{
			FolderInfo folder = RootFolder.SubFolders.Find(f => f.Kind == (int)kind);
			if (folder == null)
			{
				string[] classes = { "IPF.Appointment", "IPF.Contact", "IPF.Note", "IPF.Note", "IPF.Note", "IPF.Journal", "IPF.StickyNote", "IPF.Note", "IPF.Task" };
				folder = RootFolder.AddSubFolder(name, classes[(int)kind]);
				folder.Kind = (int)kind;
			}
			return folder;
		}

		internal string WriteItem(FolderInfo folder, MapiMessageItemBase item)
		{
			MemoryStream data = new MemoryStream();
			item.WriteMsg(data);
			string name = folder.Id + "/" + folder.ItemCount++ + ".msg";
			WriteEntry(name, data.ToArray());
			return name;
		}

		private void WriteEntry(string name, byte[] data)
		{
			using (Stream stream = archive.CreateEntry(name).Open())
			{
				stream.Write(data, 0, data.Length);
			}
		}

		// Writes the folder list and closes the file.
		public void Dispose()
		{
			if (archive == null)
			{
				return;
			}
			StringBuilder list = new StringBuilder(Uri.EscapeDataString(Store.DisplayName ?? string.Empty) + "\n");
			foreach (FolderInfo folder in Folders)
			{
				list.Append(string.Join("\t", folder.Id, folder.Parent?.Id ?? -1, folder.Kind, Uri.EscapeDataString(folder.ContainerClass ?? string.Empty), Uri.EscapeDataString(folder.DisplayName ?? string.Empty)) + "\n");
			}
			WriteEntry(FolderList, Encoding.UTF8.GetBytes(list.ToString()));
			archive.Dispose();
			archive = null;
		}
	}
}

namespace Aspose.Email.Storage.Mbox
{
	public abstract class MboxStorageWriter : IDisposable
	{
		protected readonly Stream BaseStream;

		private readonly bool leaveOpen;

		protected MboxStorageWriter(string fileName, bool leaveOpen)
		{
			BaseStream = File.Create(fileName);
			this.leaveOpen = leaveOpen;
		}

		public abstract string WriteMessage(MailMessage message);

		public void Dispose()
		{
			BaseStream.Flush();
			if (!leaveOpen)
			{
				BaseStream.Dispose();
			}
		}
	}

	public sealed class MboxrdStorageWriter : MboxStorageWriter
	{
		// Bytes pass through unchanged as Latin-1 characters.
		private static readonly Encoding Bytes = Encoding.GetEncoding(28591);

		public MboxrdStorageWriter(string fileName, bool leaveOpen)
			: base(fileName, leaveOpen)
		{
		}

		// Writes the From_ line, the message with LF line ends and every ">*From " line quoted with one more '>',
		// then an empty line; returns the From_ line.
		public override string WriteMessage(MailMessage message)
		{
			MemoryStream data = new MemoryStream();
			message.ToMime().WriteTo(MailMessage.Lines(NewLineFormat.Unix), data);
			DateTime date = (message.Date == DateTime.MinValue ? DateTime.Now : message.Date).ToUniversalTime();
			string sender = string.IsNullOrEmpty(message.From?.Address) ? "MAILER-DAEMON" : message.From.Address.Replace(' ', '_');
			string fromLine = "From " + sender + " " + date.ToString("ddd MMM ", CultureInfo.InvariantCulture) + date.Day.ToString().PadLeft(2) + date.ToString(" HH:mm:ss yyyy", CultureInfo.InvariantCulture);
			StringBuilder text = new StringBuilder(fromLine + "\n");
			foreach (string line in Bytes.GetString(data.ToArray()).TrimEnd('\n').Split('\n'))
			{
				text.Append(Regex.IsMatch(line, "^>*From ") ? ">" + line : line).Append('\n');
			}
			byte[] bytes = Bytes.GetBytes(text.Append('\n').ToString());
			BaseStream.Write(bytes, 0, bytes.Length);
			return fromLine;
		}
	}
}
