/*
 * Stores one mail account's settings: credentials, server address, folder name, option flags, and
 * Aspose.Email clients for Exchange Web Services and IMAP, each with a backup slot. It holds state
 * only. No member connects, syncs or checks that the fields agree, so callers decide which client
 * is used and keep the flags current.
 */
using Aspose.Email.Clients;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;

namespace App.Records
{
	public class MailAccountSettings
	{
		private string userName;

		/// <summary>
		/// Kept as plain text in memory for as long as this object lives.
		/// </summary>
		private string password;

		private string domain;

		/// <summary>
		/// Primary and backup clients of both kinds can all be set at once. IsExchange is a
		/// separate flag, and nothing here ties it to which client is non-null.
		/// </summary>
		private IEWSClient exchangeClient;

		private ImapClient imapClient;

		private string serverAddress;

		private IEWSClient backupExchangeClient;

		private ImapClient backupImapClient;

		private bool isExchange;

		private string folderName;

		private bool useSsl;

		/// <summary>
		/// A stored value only: it changes when a caller sets it, not when a client's connection
		/// state changes.
		/// </summary>
		private bool isConnected;

		private bool autoSync;

		/// <summary>
		/// DeleteAfterRead and MarkAsRead are independent bools, and nothing here stops both from
		/// being set.
		/// </summary>
		private bool deleteAfterRead;

		private bool markAsRead;

		private bool includeSubfolders;

		public string UserName
		{
			get
			{
				return this.userName;
			}
			set
			{
				this.userName = value;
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

		public string Domain
		{
			get
			{
				return this.domain;
			}
			set
			{
				this.domain = value;
			}
		}

		public IEWSClient ExchangeClient
		{
			get
			{
				return this.exchangeClient;
			}
			set
			{
				this.exchangeClient = value;
			}
		}

		public ImapClient ImapClient
		{
			get
			{
				return this.imapClient;
			}
			set
			{
				this.imapClient = value;
			}
		}

		public string ServerAddress
		{
			get
			{
				return this.serverAddress;
			}
			set
			{
				this.serverAddress = value;
			}
		}

		public IEWSClient BackupExchangeClient
		{
			get
			{
				return this.backupExchangeClient;
			}
			set
			{
				this.backupExchangeClient = value;
			}
		}

		public ImapClient BackupImapClient
		{
			get
			{
				return this.backupImapClient;
			}
			set
			{
				this.backupImapClient = value;
			}
		}

		public bool IsExchange
		{
			get
			{
				return this.isExchange;
			}
			set
			{
				this.isExchange = value;
			}
		}

		public string FolderName
		{
			get
			{
				return this.folderName;
			}
			set
			{
				this.folderName = value;
			}
		}

		public bool UseSsl
		{
			get
			{
				return this.useSsl;
			}
			set
			{
				this.useSsl = value;
			}
		}

		public bool IsConnected
		{
			get
			{
				return this.isConnected;
			}
			set
			{
				this.isConnected = value;
			}
		}

		public bool AutoSync
		{
			get
			{
				return this.autoSync;
			}
			set
			{
				this.autoSync = value;
			}
		}

		public bool DeleteAfterRead
		{
			get
			{
				return this.deleteAfterRead;
			}
			set
			{
				this.deleteAfterRead = value;
			}
		}

		public bool MarkAsRead
		{
			get
			{
				return this.markAsRead;
			}
			set
			{
				this.markAsRead = value;
			}
		}

		public bool IncludeSubfolders
		{
			get
			{
				return this.includeSubfolders;
			}
			set
			{
				this.includeSubfolders = value;
			}
		}
	}
}
