using System.Linq;
using MimeKit;

namespace App.Records
{
	/// <summary>
	/// A list of mailboxes of one address header, kept as MimeKit addresses.
	/// </summary>
	public class AddressList
	{
		private readonly InternetAddressList items;

		public AddressList()
		{
			items = new InternetAddressList();
		}

		internal AddressList(InternetAddressList list)
		{
			items = new InternetAddressList(list);
		}

		/// <summary>
		/// Every mailbox, group members included. Each one stands for the list's own entry, so
		/// changing its display name changes the list.
		/// </summary>
		public MailboxAddress[] Mailboxes
		{
			get { return items.Mailboxes.Select(mailbox => new MailboxAddress(mailbox)).ToArray(); }
		}

		public void Add(MailboxAddress mailbox)
		{
			items.Add(mailbox.Address());
		}

		/// <summary>
		/// The addresses as one header text, separated by commas, names quoted where needed.
		/// </summary>
		public string ToAddressListString()
		{
			return items.ToString();
		}

		internal InternetAddressList Items()
		{
			return items;
		}
	}

	public class MailboxAddress
	{
		private readonly MimeKit.MailboxAddress address;

		/// <summary>
		/// Throws MimeKit's ParseException when the address is not one.
		/// </summary>
		public MailboxAddress(string emailAddress) : this(string.Empty, emailAddress)
		{
		}

		public MailboxAddress(string displayName, string emailAddress)
		{
			address = new MimeKit.MailboxAddress(displayName, emailAddress);
		}

		internal MailboxAddress(MimeKit.MailboxAddress address)
		{
			this.address = address;
		}

		public string DisplayName
		{
			get { return address.Name; }
			set { address.Name = value; }
		}

		public string EmailAddress
		{
			get { return address.Address; }
		}

		internal MimeKit.MailboxAddress Address()
		{
			return address;
		}
	}
}
