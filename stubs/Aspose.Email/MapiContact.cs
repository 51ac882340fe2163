// Stands in for Aspose.Email.Mapi's MapiContact and its property sets: saved as MSG with MsgKit
// or as a vCard 3.0 (RFC 2426) written here.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Calendar;
using MsgKit;

namespace Aspose.Email.Mapi
{
	public enum ContactSaveFormat
	{
		Msg,
		VCard
	}

	public class MapiContactNamePropertySet
	{
		public string DisplayName { get; set; }

		public string GivenName { get; set; }

		public string MiddleName { get; set; }

		public string Surname { get; set; }

		public string Initials { get; set; }

		public string Nickname { get; set; }

		public string FileUnder { get; set; }

		public string Generation { get; set; }
	}

	public class MapiContactElectronicAddress
	{
		public string DisplayName { get; set; }

		public string EmailAddress { get; set; }

		public string FaxNumber { get; set; }

		public static explicit operator MapiContactElectronicAddress(string emailAddress)
		{
			return new MapiContactElectronicAddress { EmailAddress = emailAddress };
		}
	}

	public class MapiContactElectronicAddressPropertySet
	{
		public MapiContactElectronicAddress Email1 { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress Email2 { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress Email3 { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress DefaultEmailAddress { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress BusinessFax { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress HomeFax { get; set; } = new MapiContactElectronicAddress();

		public MapiContactElectronicAddress PrimaryFax { get; set; } = new MapiContactElectronicAddress();
	}

	public class MapiContactEventPropertySet
	{
		public DateTime Birthday { get; set; }

		public DateTime WeddingAnniversary { get; set; }
	}

	public class MapiContactPhysicalAddress
	{
		public string Address { get; set; }

		public string Street { get; set; }

		public string City { get; set; }

		public string StateOrProvince { get; set; }

		public string PostalCode { get; set; }

		public string Country { get; set; }

		public string CountryCode { get; set; }
	}

	public class MapiContactPhysicalAddressPropertySet
	{
		public MapiContactPhysicalAddress HomeAddress { get; set; } = new MapiContactPhysicalAddress();

		public MapiContactPhysicalAddress WorkAddress { get; set; } = new MapiContactPhysicalAddress();

		public MapiContactPhysicalAddress OtherAddress { get; set; } = new MapiContactPhysicalAddress();
	}

	public class MapiContactProfessionalPropertySet
	{
		public string Title { get; set; }

		public string CompanyName { get; set; }

		public string DepartmentName { get; set; }

		public string OfficeLocation { get; set; }

		public string Profession { get; set; }

		public string ManagerName { get; set; }

		public string Assistant { get; set; }
	}

	public class MapiContactTelephonePropertySet
	{
		public string AssistantTelephoneNumber { get; set; }

		public string BusinessTelephoneNumber { get; set; }

		public string Business2TelephoneNumber { get; set; }

		public string CallbackTelephoneNumber { get; set; }

		public string CarTelephoneNumber { get; set; }

		public string CompanyMainTelephoneNumber { get; set; }

		public string HomeTelephoneNumber { get; set; }

		public string Home2TelephoneNumber { get; set; }

		public string IsdnNumber { get; set; }

		public string MobileTelephoneNumber { get; set; }

		public string OtherTelephoneNumber { get; set; }

		public string PagerTelephoneNumber { get; set; }

		public string PrimaryTelephoneNumber { get; set; }

		public string RadioTelephoneNumber { get; set; }

		public string TelexNumber { get; set; }

		public string TtyTddPhoneNumber { get; set; }
	}

	public class MapiContactPersonalInfoPropertySet
	{
		public string PersonalHomePage { get; set; }

		public string BusinessHomePage { get; set; }

		public string SpouseName { get; set; }

		public string[] Children { get; set; }
	}

	public class MapiContact : MapiMessageItemBase
	{
		public MapiContactNamePropertySet NameInfo { get; set; } = new MapiContactNamePropertySet();

		public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; set; } = new MapiContactElectronicAddressPropertySet();

		public MapiContactEventPropertySet Events { get; set; } = new MapiContactEventPropertySet();

		public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; set; } = new MapiContactPhysicalAddressPropertySet();

		public MapiContactProfessionalPropertySet ProfessionalInfo { get; set; } = new MapiContactProfessionalPropertySet();

		public MapiContactTelephonePropertySet Telephones { get; set; } = new MapiContactTelephonePropertySet();

		public MapiContactPersonalInfoPropertySet PersonalInfo { get; set; } = new MapiContactPersonalInfoPropertySet();

		public string[] Categories { get; set; }

		// A contact's subject is its display name unless one was set.
		public new string Subject
		{
			get { return base.Subject ?? NameInfo.DisplayName; }
			set { base.Subject = value; }
		}

		public void Save(string fileName, ContactSaveFormat format)
		{
			if (format == ContactSaveFormat.Msg)
			{
				SaveMsg(fileName);
			}
			else
			{
				File.WriteAllText(fileName, ToVCard(), new UTF8Encoding(false));
			}
		}

		/// <summary>
		/// Categories, Business2TelephoneNumber, DefaultEmailAddress and the addresses' CountryCode
		/// do not reach the MSG file in this stub, whereas Aspose.Email writes these contact
		/// properties into it.
		/// </summary>
		internal override void WriteMsg(Stream stream)
		{
			MapiContactTelephonePropertySet phones = Telephones;
			MapiContactPhysicalAddressPropertySet addresses = PhysicalAddresses;
			using (Contact contact = new Contact(new Sender(string.Empty, string.Empty), Subject ?? string.Empty))
			{
				Fill(contact);
				contact.GivenName = NameInfo.GivenName;
				contact.MiddleName = NameInfo.MiddleName;
				contact.SurName = NameInfo.Surname;
				contact.Initials = NameInfo.Initials;
				contact.NickName = NameInfo.Nickname;
				contact.FileUnder = NameInfo.FileUnder ?? NameInfo.DisplayName;
				contact.Generation = NameInfo.Generation;
				contact.Title = ProfessionalInfo.Title;
				contact.DepartmentName = ProfessionalInfo.DepartmentName;
				contact.OfficeLocation = ProfessionalInfo.OfficeLocation;
				contact.Profession = ProfessionalInfo.Profession;
				contact.ManagerName = ProfessionalInfo.ManagerName;
				contact.Assistant = new ContactAssistant { Name = ProfessionalInfo.Assistant, TelephoneNumber = phones.AssistantTelephoneNumber };
				contact.CompanyMain = new ContactCompanyMain { Name = ProfessionalInfo.CompanyName, TelephoneNumber = phones.CompanyMainTelephoneNumber };
				contact.BirthDay = Optional(Events.Birthday);
				contact.WeddingAnniversary = Optional(Events.WeddingAnniversary);
				contact.PersonalHomePage = PersonalInfo.PersonalHomePage;
				contact.SpouseName = PersonalInfo.SpouseName;
				contact.ChildrensNames = PersonalInfo.Children?.Where(c => c != null).ToList();
				contact.MobileTelephoneNumber = phones.MobileTelephoneNumber;
				contact.PrimaryTelephoneNumber = phones.PrimaryTelephoneNumber;
				contact.RadioTelephoneNumber = phones.RadioTelephoneNumber;
				contact.PagerTelephoneNumber = phones.PagerTelephoneNumber;
				contact.CallBackTelePhoneNumber = phones.CallbackTelephoneNumber;
				contact.CarTelePhoneNumber = phones.CarTelephoneNumber;
				contact.ISDNNumber = phones.IsdnNumber;
				contact.TelexNumber = phones.TelexNumber;
				contact.TTYTDDPhoneNumber = phones.TtyTddPhoneNumber;
				contact.PrimaryFaxNumber = ElectronicAddresses.PrimaryFax.FaxNumber;
				contact.Email1 = ToAddress(ElectronicAddresses.Email1);
				contact.Email2 = ToAddress(ElectronicAddresses.Email2);
				contact.Email3 = ToAddress(ElectronicAddresses.Email3);
				contact.Home = new ContactHome { TelephoneNumber = phones.HomeTelephoneNumber, TelephoneNumber2 = phones.Home2TelephoneNumber, FaxNumber = ElectronicAddresses.HomeFax.FaxNumber, Address = addresses.HomeAddress.Address, Street = addresses.HomeAddress.Street, City = addresses.HomeAddress.City, State = addresses.HomeAddress.StateOrProvince, PostalCode = addresses.HomeAddress.PostalCode, Country = addresses.HomeAddress.Country };
				contact.Business = new ContactBusiness { TelephoneNumber = phones.BusinessTelephoneNumber, FaxNumber = ElectronicAddresses.BusinessFax.FaxNumber, HomePage = PersonalInfo.BusinessHomePage, Address = addresses.WorkAddress.Address, Street = addresses.WorkAddress.Street, City = addresses.WorkAddress.City, State = addresses.WorkAddress.StateOrProvince, PostalCode = addresses.WorkAddress.PostalCode, Country = addresses.WorkAddress.Country };
				contact.Other = new ContactOther { TelephoneNumber = phones.OtherTelephoneNumber, Address = addresses.OtherAddress.Address, Street = addresses.OtherAddress.Street, City = addresses.OtherAddress.City, State = addresses.OtherAddress.StateOrProvince, PostalCode = addresses.OtherAddress.PostalCode, Country = addresses.OtherAddress.Country };
				contact.Save(stream);
			}
		}

		private static Address ToAddress(MapiContactElectronicAddress address)
		{
			return string.IsNullOrEmpty(address.EmailAddress) ? null : new Address(address.EmailAddress, address.DisplayName ?? address.EmailAddress);
		}

		private string ToVCard()
		{
			MapiContactNamePropertySet name = NameInfo;
			MapiContactTelephonePropertySet phones = Telephones;
			StringBuilder card = new StringBuilder();
			ContentLines.Add(card, "BEGIN", "VCARD");
			ContentLines.Add(card, "VERSION", "3.0");
			ContentLines.Add(card, "N", Join(name.Surname, name.GivenName, name.MiddleName, null, name.Generation));
			ContentLines.Add(card, "FN", ContentLines.Escape(name.DisplayName ?? string.Join(" ", new[] { name.GivenName, name.MiddleName, name.Surname }.Where(n => !string.IsNullOrEmpty(n)))));
			ContentLines.Add(card, "NICKNAME", ContentLines.Escape(name.Nickname));
			ContentLines.Add(card, "ORG", Join(ProfessionalInfo.CompanyName, ProfessionalInfo.DepartmentName).TrimEnd(';'));
			ContentLines.Add(card, "TITLE", ContentLines.Escape(ProfessionalInfo.Title));
			ContentLines.Add(card, "ROLE", ContentLines.Escape(ProfessionalInfo.Profession));
			MapiContactElectronicAddress[] emails = { ElectronicAddresses.Email1, ElectronicAddresses.Email2, ElectronicAddresses.Email3, ElectronicAddresses.DefaultEmailAddress };
			foreach (string email in emails.Select(e => e.EmailAddress).Where(e => !string.IsNullOrEmpty(e)).Distinct())
			{
				ContentLines.Add(card, "EMAIL;TYPE=INTERNET", ContentLines.Escape(email));
			}
			string[,] telephones =
			{
				{ phones.PrimaryTelephoneNumber, "PREF,VOICE" }, { phones.MobileTelephoneNumber, "CELL,VOICE" },
				{ phones.HomeTelephoneNumber, "HOME,VOICE" }, { phones.Home2TelephoneNumber, "HOME,VOICE" },
				{ phones.BusinessTelephoneNumber, "WORK,VOICE" }, { phones.Business2TelephoneNumber, "WORK,VOICE" },
				{ phones.CompanyMainTelephoneNumber, "WORK,MSG" }, { phones.AssistantTelephoneNumber, "X-ASSISTANT" },
				{ phones.CallbackTelephoneNumber, "X-CALLBACK" }, { phones.OtherTelephoneNumber, "VOICE" },
				{ phones.PagerTelephoneNumber, "PAGER" }, { phones.CarTelephoneNumber, "CAR" },
				{ phones.IsdnNumber, "ISDN" }, { phones.RadioTelephoneNumber, "X-RADIO" },
				{ phones.TelexNumber, "X-TELEX" }, { phones.TtyTddPhoneNumber, "X-TTYTDD" },
				{ ElectronicAddresses.BusinessFax.FaxNumber, "WORK,FAX" }, { ElectronicAddresses.HomeFax.FaxNumber, "HOME,FAX" },
				{ ElectronicAddresses.PrimaryFax.FaxNumber, "FAX" }
			};
			for (int i = 0; i < telephones.GetLength(0); i++)
			{
				ContentLines.Add(card, "TEL;TYPE=" + telephones[i, 1], ContentLines.Escape(telephones[i, 0]));
			}
			AddAddress(card, "HOME", PhysicalAddresses.HomeAddress);
			AddAddress(card, "WORK", PhysicalAddresses.WorkAddress);
			AddAddress(card, "POSTAL", PhysicalAddresses.OtherAddress);
			ContentLines.Add(card, "URL", ContentLines.Escape(PersonalInfo.PersonalHomePage));
			ContentLines.Add(card, "URL;TYPE=WORK", ContentLines.Escape(PersonalInfo.BusinessHomePage));
			ContentLines.Add(card, "BDAY", Events.Birthday == DateTime.MinValue ? null : Events.Birthday.ToString("yyyy-MM-dd"));
			ContentLines.Add(card, "X-ANNIVERSARY", Events.WeddingAnniversary == DateTime.MinValue ? null : Events.WeddingAnniversary.ToString("yyyy-MM-dd"));
			ContentLines.Add(card, "X-SPOUSE", ContentLines.Escape(PersonalInfo.SpouseName));
			ContentLines.Add(card, "X-MANAGER", ContentLines.Escape(ProfessionalInfo.ManagerName));
			ContentLines.Add(card, "X-ASSISTANT", ContentLines.Escape(ProfessionalInfo.Assistant));
			ContentLines.Add(card, "CATEGORIES", Categories == null ? null : string.Join(",", Categories.Where(c => !string.IsNullOrEmpty(c)).Select(ContentLines.Escape)));
			ContentLines.Add(card, "NOTE", ContentLines.Escape(BodyText));
			ContentLines.Add(card, "END", "VCARD");
			return card.ToString();
		}

		private static void AddAddress(StringBuilder card, string type, MapiContactPhysicalAddress address)
		{
			string value = Join(null, null, address.Street, address.City, address.StateOrProvince, address.PostalCode, address.Country);
			if (value.Trim(';').Length > 0)
			{
				ContentLines.Add(card, "ADR;TYPE=" + type, value);
			}
			ContentLines.Add(card, "LABEL;TYPE=" + type, ContentLines.Escape(address.Address));
		}

		// A structured value: its parts escaped and joined with semicolons.
		private static string Join(params string[] parts)
		{
			return string.Join(";", parts.Select(p => ContentLines.Escape(p) ?? string.Empty));
		}
	}
}
