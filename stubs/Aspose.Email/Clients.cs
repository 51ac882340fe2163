// Stands in for Aspose.Email's mail clients: ImapClient hands on to MailKit's IMAP client, connecting and
// logging in on its first command; IEWSClient is only declared, as the code only holds it.
using System.Collections.Generic;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients
{
	// Values as Aspose numbers them; any other value (the code uses 256) selects automatically, like Auto.
	public enum SecurityOptions
	{
		None = 1,
		SSLExplicit = 2,
		SSLImplicit = 4,
		Auto = 7
	}

	public abstract class CredentialsByHostClient
	{
		public string Host { get; set; }

		public string Username { get; set; }

		public string Password { get; set; }

		public int Port { get; set; }

		public SecurityOptions SecurityOptions { get; set; } = SecurityOptions.Auto;
	}
}

namespace Aspose.Email.Clients.Imap
{
	public class ImapFolderInfo
	{
		internal ImapFolderInfo(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public class ImapFolderInfoCollection : List<ImapFolderInfo>
	{
	}

	public class ImapClient : CredentialsByHostClient
	{
		private MailKit.Net.Imap.ImapClient client;

		public ImapClient()
		{
			Port = 143;
		}

		public ImapFolderInfo CurrentFolder { get; private set; }

		// The MailKit session, connected and logged in on first use; a refused login throws.
		private MailKit.Net.Imap.ImapClient Session
		{
			get
			{
				if (client == null || !client.IsConnected)
				{
					SecureSocketOptions socket = SecurityOptions == SecurityOptions.None ? SecureSocketOptions.None : SecurityOptions == SecurityOptions.SSLExplicit ? SecureSocketOptions.StartTls : SecurityOptions == SecurityOptions.SSLImplicit ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.Auto;
					MailKit.Net.Imap.ImapClient session = new MailKit.Net.Imap.ImapClient();
					try
					{
						session.Connect(Host, Port, socket);
						session.Authenticate(Username, Password);
					}
					catch
					{
						session.Dispose();
						throw;
					}
					client = session;
				}
				return client;
			}
		}

		public ImapFolderInfoCollection ListFolders()
		{
			ImapFolderInfoCollection folders = new ImapFolderInfoCollection();
			foreach (IMailFolder folder in Session.GetFolders(Session.PersonalNamespaces[0]))
			{
				folders.Add(new ImapFolderInfo(folder.FullName));
			}
			return folders;
		}

		public bool ExistFolder(string folderName)
		{
			try
			{
				Session.GetFolder(folderName);
				return true;
			}
			catch (FolderNotFoundException)
			{
				return false;
			}
		}

		public void CreateFolder(string folderName)
		{
			FolderNamespace space = Session.PersonalNamespaces[0];
			int split = folderName.LastIndexOf(space.DirectorySeparator);
			IMailFolder parent = split < 0 ? Session.GetFolder(space) : Session.GetFolder(folderName.Substring(0, split));
			parent.Create(folderName.Substring(split + 1), true);
		}

		public ImapFolderInfo GetFolderInfo(string folderName)
		{
			return new ImapFolderInfo(Session.GetFolder(folderName).FullName);
		}

		public void SelectFolder(string folderName)
		{
			IMailFolder folder = Session.GetFolder(folderName);
			folder.Open(FolderAccess.ReadWrite);
			CurrentFolder = new ImapFolderInfo(folder.FullName);
		}

		public void SubscribeFolder(string folderName)
		{
			Session.GetFolder(folderName).Subscribe();
		}

		// Appends the message in an EML file to the folder; returns its new UID where the server gives one.
		public string AppendMessage(string folderName, string fileName)
		{
			return Session.GetFolder(folderName).Append(MimeMessage.Load(fileName))?.ToString();
		}
	}
}

namespace Aspose.Email.Clients.Exchange.WebService
{
	public interface IEWSClient
	{
	}
}
