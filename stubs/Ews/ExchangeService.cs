// Stands in for the EWS Managed API's ExchangeService and the Exchange server behind it: the "server" is the
// local folder that Url points at (file:), one subfolder per mailbox, one folder per mail folder, one file per item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
	public class ExchangeService
	{
		internal const string FolderFile = "folder.xml";

		public Uri Url { get; set; }

		public ExchangeCredentials Credentials { get; set; }

		/// <summary>
		/// The child folders of a folder (a shallow FindFolder), at most PageSize of them.
		/// </summary>
		public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
		{
			string[] children = Directory.GetDirectories(GetDirectory(parentFolderId));
			Array.Sort(children, StringComparer.Ordinal);
			return new FindFoldersResults(children.Where(child => File.Exists(Path.Combine(child, FolderFile))).Take(view.PageSize).Select(child => Folder.Load(this, child)).ToList());
		}

		/// <summary>
		/// The store's root: the Url must be a file: Uri of an existing folder and a login must be given,
		/// otherwise the request fails as it does against a server that cannot be reached or refuses it.
		/// </summary>
		private string GetStoreRoot()
		{
			if (Url == null || !Url.IsFile || !Directory.Exists(Url.LocalPath))
			{
				throw new ServiceRequestException("The request failed. Unable to connect to the remote server " + Url + ".");
			}
			if (!(Credentials is WebCredentials))
			{
				throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
			}
			return Path.GetFullPath(Url.LocalPath).TrimEnd(Path.DirectorySeparatorChar);
		}

		/// <summary>
		/// The folder an id names. A well-known folder of a mailbox (the login's own when none is given)
		/// is made on first use, as a new mailbox has it; a folder id that names nothing fails as on the server.
		/// </summary>
		internal string GetDirectory(FolderId id)
		{
			string root = GetStoreRoot();
			if (id.UniqueId != null)
			{
				string directory = Path.Combine(root, id.UniqueId);
				if (!File.Exists(Path.Combine(directory, FolderFile)))
				{
					throw new ServiceResponseException("The specified folder could not be found in the store.");
				}
				return directory;
			}
			string mailbox = id.Mailbox != null ? id.Mailbox.Address : ((WebCredentials)Credentials).User;
			string top = Path.Combine(root, mailbox, WellKnownFolderName.MsgFolderRoot.ToString());
			string folder = id.FolderName == WellKnownFolderName.MsgFolderRoot ? top : Path.Combine(top, id.FolderName.ToString());
			foreach (string directory in new string[] { top, folder })
			{
				if (!File.Exists(Path.Combine(directory, FolderFile)))
				{
					Directory.CreateDirectory(directory);
					WellKnownFolderName name = directory == top ? WellKnownFolderName.MsgFolderRoot : id.FolderName;
					string folderClass = name == WellKnownFolderName.Contacts ? "IPF.Contact" : name == WellKnownFolderName.Calendar ? "IPF.Appointment" : name == WellKnownFolderName.Tasks ? "IPF.Task" : name == WellKnownFolderName.Inbox ? "IPF.Note" : null;
					WriteXml(new XElement("Folder", Content(new Folder(this) { DisplayName = name.ToString(), FolderClass = folderClass })), Path.Combine(directory, FolderFile));
				}
			}
			return folder;
		}

		internal FolderId GetFolderId(string directory)
		{
			return new FolderId(directory.Substring(GetStoreRoot().Length + 1));
		}

		/// <summary>
		/// An object's public properties as XML content: values as text, byte arrays as Base64,
		/// dictionaries as Entry elements with a Key, lists as one element per item, other objects by their properties.
		/// </summary>
		internal static object Content(object value)
		{
			if (value is string || value is ValueType)
			{
				return value;
			}
			if (value is byte[] bytes)
			{
				return Convert.ToBase64String(bytes);
			}
			if (value is IDictionary dictionary)
			{
				return dictionary.Keys.Cast<object>().Select(key => new XElement("Entry", new XAttribute("Key", key), Content(dictionary[key]))).ToList();
			}
			if (value is IEnumerable list)
			{
				return list.Cast<object>().Select(item => new XElement(item.GetType().Name, Content(item))).ToList();
			}
			return value.GetType().GetProperties().Where(property => property.PropertyType != typeof(MimeContent) && property.PropertyType != typeof(FolderId) && property.GetValue(value) != null)
				.Select(property => new XElement(property.Name, Content(property.GetValue(value)))).ToList();
		}

		// Item and folder texts may hold any character (a NUL too): they are written as character references.
		internal static void WriteXml(XElement element, string path)
		{
			using (XmlWriter writer = XmlWriter.Create(path, new XmlWriterSettings { CheckCharacters = false, Indent = true }))
			{
				element.Save(writer);
			}
		}

		internal static XElement ReadXml(string path)
		{
			using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { CheckCharacters = false }))
			{
				return XElement.Load(reader);
			}
		}
	}

	public abstract class ExchangeCredentials
	{
	}

	public sealed class WebCredentials : ExchangeCredentials
	{
		public WebCredentials(string username, string password, string domain)
		{
			User = username;
		}

		internal string User { get; }
	}

	public class ServiceRequestException : Exception
	{
		public ServiceRequestException(string message) : base(message)
		{
		}
	}

	public class ServiceResponseException : Exception
	{
		public ServiceResponseException(string message) : base(message)
		{
		}
	}

	public enum WellKnownFolderName
	{
		Calendar,
		Contacts,
		Inbox,
		MsgFolderRoot,
		Tasks
	}

	public sealed class Mailbox
	{
		public Mailbox(string smtpAddress)
		{
			Address = smtpAddress;
		}

		public string Address { get; }

		public static implicit operator Mailbox(string smtpAddress)
		{
			return new Mailbox(smtpAddress);
		}
	}

	public sealed class FolderId
	{
		internal FolderId(string uniqueId)
		{
			UniqueId = uniqueId;
		}

		public FolderId(WellKnownFolderName folderName)
		{
			FolderName = folderName;
		}

		public FolderId(WellKnownFolderName folderName, Mailbox mailbox)
		{
			FolderName = folderName;
			Mailbox = mailbox;
		}

		public string UniqueId { get; }

		public WellKnownFolderName FolderName { get; }

		public Mailbox Mailbox { get; }
	}

	public sealed class FolderView
	{
		public FolderView(int pageSize)
		{
			PageSize = pageSize;
		}

		public int PageSize { get; }
	}

	public sealed class FindFoldersResults
	{
		private readonly List<Folder> folders;

		internal FindFoldersResults(List<Folder> folders)
		{
			this.folders = folders;
		}

		public IEnumerator<Folder> GetEnumerator()
		{
			return folders.GetEnumerator();
		}
	}
}
