// Stands in for the EWS Managed API's folders and items: a folder is a local folder with its folder.xml,
// an item is an XML file of its properties, and a message's MIME content is also written beside it as .eml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
	public class Folder
	{
		private readonly ExchangeService service;

		public Folder(ExchangeService service)
		{
			this.service = service;
		}

		public FolderId Id { get; private set; }

		public string DisplayName { get; set; }

		public string FolderClass { get; set; }

		public static Folder Bind(ExchangeService service, WellKnownFolderName name)
		{
			return Bind(service, new FolderId(name));
		}

		public static Folder Bind(ExchangeService service, FolderId id)
		{
			return Load(service, service.GetDirectory(id));
		}

		/// <summary>
		/// Creates the folder under the parent and gives it its id.
		/// </summary>
		public void Save(FolderId parentFolderId)
		{
			string directory = Path.Combine(service.GetDirectory(parentFolderId), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(directory);
			ExchangeService.WriteXml(new XElement("Folder", ExchangeService.Content(this)), Path.Combine(directory, ExchangeService.FolderFile));
			Id = service.GetFolderId(directory);
		}

		internal static Folder Load(ExchangeService service, string directory)
		{
			XElement folder = ExchangeService.ReadXml(Path.Combine(directory, ExchangeService.FolderFile));
			return new Folder(service)
			{
				Id = service.GetFolderId(directory),
				DisplayName = (string)folder.Element("DisplayName"),
				FolderClass = (string)folder.Element("FolderClass")
			};
		}
	}

	public class Item
	{
		private readonly ExchangeService service;

		private readonly Dictionary<int, Tuple<MapiPropertyType, object>> extendedProperties = new Dictionary<int, Tuple<MapiPropertyType, object>>();

		public Item(ExchangeService service)
		{
			this.service = service;
		}

		public string ItemClass { get; set; }

		public string Subject { get; set; }

		public MessageBody Body { get; set; }

		public MimeContent MimeContent { get; set; }

		public AttachmentCollection Attachments { get; } = new AttachmentCollection();

		public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
		{
			extendedProperties[extendedPropertyDefinition.Tag] = Tuple.Create(extendedPropertyDefinition.PropertyType, value);
		}

		/// <summary>
		/// Writes the item into the folder as id.xml (its properties, attachments and extended
		/// properties) and, when it has MIME content, that content unchanged as id.eml.
		/// </summary>
		public void Save(FolderId parentFolderId)
		{
			string path = Path.Combine(service.GetDirectory(parentFolderId), Guid.NewGuid().ToString("N"));
			ExchangeService.WriteXml(new XElement(GetType().Name, ExchangeService.Content(this), extendedProperties.Select(property => new XElement("ExtendedProperty",
				new XAttribute("PropertyTag", "0x" + property.Key.ToString("X4")), new XAttribute("PropertyType", property.Value.Item1), property.Value.Item2))), path + ".xml");
			if (MimeContent != null)
			{
				File.WriteAllBytes(path + ".eml", MimeContent.Content);
			}
		}
	}

	public class EmailMessage : Item
	{
		public EmailMessage(ExchangeService service) : base(service)
		{
		}
	}

	public class Contact : Item
	{
		public Contact(ExchangeService service) : base(service)
		{
		}

		public string DisplayName { get; set; }

		public FileAsMapping FileAsMapping { get; set; }

		public string GivenName { get; set; }

		public string MiddleName { get; set; }

		public string Surname { get; set; }

		public string Initials { get; set; }

		public string NickName { get; set; }

		public string CompanyName { get; set; }

		public string Department { get; set; }

		public string JobTitle { get; set; }

		public string Profession { get; set; }

		public string Manager { get; set; }

		public string AssistantName { get; set; }

		public string OfficeLocation { get; set; }

		public string BusinessHomePage { get; set; }

		public string SpouseName { get; set; }

		public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; } = new Dictionary<EmailAddressKey, EmailAddress>();

		public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; } = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();

		public Dictionary<PhoneNumberKey, string> PhoneNumbers { get; } = new Dictionary<PhoneNumberKey, string>();
	}

	public class Appointment : Item
	{
		public Appointment(ExchangeService service) : base(service)
		{
		}

		public DateTime Start { get; set; }

		public DateTime End { get; set; }

		public string Location { get; set; }
	}

	public class Task : Item
	{
		public Task(ExchangeService service) : base(service)
		{
		}

		public DateTime? StartDate { get; set; }

		public DateTime? DueDate { get; set; }
	}

	public sealed class MimeContent
	{
		public MimeContent(string characterSet, byte[] content)
		{
			Content = content;
		}

		public byte[] Content { get; }
	}

	public enum BodyType
	{
		HTML,
		Text
	}

	public sealed class MessageBody
	{
		public MessageBody(BodyType bodyType, string text)
		{
			BodyType = bodyType;
			Text = text;
		}

		public BodyType BodyType { get; }

		public string Text { get; }

		// As in EWS, a plain string becomes an HTML body.
		public static implicit operator MessageBody(string textBody)
		{
			return new MessageBody(BodyType.HTML, textBody);
		}
	}

	public sealed class FileAttachment
	{
		internal FileAttachment(string name, byte[] content)
		{
			Name = name;
			Content = content;
		}

		public string Name { get; }

		public byte[] Content { get; }
	}

	public sealed class AttachmentCollection : List<FileAttachment>
	{
		public FileAttachment AddFileAttachment(string name, byte[] content)
		{
			FileAttachment attachment = new FileAttachment(name, content);
			Add(attachment);
			return attachment;
		}
	}

	public enum MapiPropertyType
	{
		Integer,
		SystemTime
	}

	public sealed class ExtendedPropertyDefinition
	{
		public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
		{
			Tag = tag;
			PropertyType = mapiType;
		}

		public int Tag { get; }

		public MapiPropertyType PropertyType { get; }
	}

	public sealed class EmailAddress
	{
		public string Name { get; set; }

		public string Address { get; set; }
	}

	public sealed class PhysicalAddressEntry
	{
		public string Street { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		public string CountryOrRegion { get; set; }

		public string PostalCode { get; set; }
	}

	public enum FileAsMapping
	{
		None,
		SurnameCommaGivenName
	}

	public enum EmailAddressKey
	{
		EmailAddress1,
		EmailAddress2,
		EmailAddress3
	}

	public enum PhysicalAddressKey
	{
		Business,
		Home,
		Other
	}

	public enum PhoneNumberKey
	{
		AssistantPhone,
		BusinessFax,
		BusinessPhone,
		BusinessPhone2,
		Callback,
		CarPhone,
		CompanyMainPhone,
		HomeFax,
		HomePhone,
		HomePhone2,
		Isdn,
		MobilePhone,
		OtherTelephone,
		Pager,
		PrimaryPhone,
		RadioPhone,
		Telex,
		TtyTddPhone
	}
}
