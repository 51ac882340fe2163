/*
 * Turns mailbox header records into Aspose MAPI objects. ConvertContact builds a contact field by
 * field from the header's contact record. ConvertMessage loads the EML file exported for the
 * header, or rebuilds the message from the header's own strings when that load fails. Both pick
 * the body from messageInfo in the same order, take the first non-empty of HTML, RTF and plain
 * text, and attach files read from the attachment paths that still exist on disk. Nearly every
 * step sits in its own catch, so bad input leaves fields unset instead of stopping the conversion.
 * ConvertMessage also writes rewritten To, Cc and Bcc strings back onto the header it was given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dramezo;
using Aspose.Email;
using Aspose.Email.Mapi;

namespace App.Records
{
    public partial class EdbMailboxExporter
    {

        /// <summary>
        /// Builds a contact from the header's contact record. Each field sits in its own try block,
        /// so a field that fails to convert is left unset and the rest are still filled. If there
        /// is no contact record, an empty contact is returned.
        /// </summary>
        public MapiContact ConvertContact(MailBoxMessageHeader header) {
            // The contact is created before any check. Every path returns this same non-null
            // object, including a missing contact record and a record whose every field fails to
            // convert. The caller can't tell those cases apart from a sparse contact.
            MapiContact ol = new MapiContact();
            // The body and attachments are inside this check too, so a header without a contact
            // record gets neither.
            if (header.messageInfo.contact != null)
            {
                // A null or empty fullname skips the split entirely. The name parts then come only
                // from first_name, middle_name and last_name further down, and the display name
                // only from display_as.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.fullname))
                {
                    // One try covers both the split and the display-name assignment. A failure in
                    // the split also leaves DisplayName unset, unless display_as supplies it
                    // afterwards.
                    try
                    {
                        // Splits on single spaces only. "Anna Maria Lopez Diaz" gives Anna as the
                        // given name, Maria Lopez as the middle name and Diaz as the surname. A
                        // double space yields an empty piece that takes one of these slots.
                        string[] s = header.messageInfo.contact.fullname.Split(' ');
                        // Count() here is the LINQ extension over the string array and gives the
                        // same number as its Length. With more than two pieces, the first and last
                        // pieces are treated as the outer names.
                        if (s.Count() > 2)
                        {
                            ol.NameInfo.GivenName = s[0];
                            // string.Join with start index 1 and count Count() - 2 takes every
                            // piece between the first and the last. For four pieces the count is
                            // 2, so s[1] and s[2] are joined. For three pieces the count is 1, and
                            // only s[1] becomes the middle name.
                            ol.NameInfo.MiddleName = string.Join(" ", s, 1, s.Count() - 2);
                            ol.NameInfo.Surname = s[s.Count() - 1];
                        }
                        else if (s.Count() == 2)
                        {
                            // With exactly two pieces no middle name comes from the split. "Anna
                            // Lopez" gives Anna as the given name and Lopez as the surname.
                            ol.NameInfo.GivenName = s[0];
                            ol.NameInfo.Surname = s[1];
                        }
                        else
                        {
                            // A one-word name goes whole into the given name.
                            ol.NameInfo.GivenName = header.messageInfo.contact.fullname;
                        }

                        // The full text is kept as the display name. A non-empty display_as below
                        // replaces it.
                        ol.NameInfo.DisplayName = header.messageInfo.contact.fullname;
                    }
                    catch
                    {

                    }
                }
                // Runs after the full-name block, so display_as wins over fullname for the display
                // name.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.display_as))
                {
                    try
                    {
                        // An empty display_as leaves in place the fullname-based display name set
                        // above, or no display name at all when fullname was also empty.
                        ol.NameInfo.DisplayName = header.messageInfo.contact.display_as;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.email1))
                {
                    try
                    {
                        // The explicit cast turns the plain address string into the library's
                        // electronic-address entry. If the cast or the assignment throws, Email1
                        // stays unset and the fields after it are still processed.
                        ol.ElectronicAddresses.Email1 = (MapiContactElectronicAddress)header.messageInfo.contact.email1;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.birthday))
                {
                    try
                    {
                        // DateTime.Parse reads the string with the current culture. A string it
                        // can't read throws FormatException, the empty catch swallows it and
                        // Birthday keeps whatever value the new contact started with.
                        ol.Events.Birthday = DateTime.Parse(header.messageInfo.contact.birthday);
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.anniversary))
                {
                    try
                    {
                        // Follows the same parsing rule as the birthday. An unreadable anniversary
                        // string leaves WeddingAnniversary unset and has no effect on any other
                        // field.
                        ol.Events.WeddingAnniversary =DateTime.Parse(header.messageInfo.contact.anniversary);
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.email2))
                {
                    try
                    {
                        // Email2 is built the same way as Email1, through the string-to-entry
                        // cast. Its own try keeps a failure here from skipping email3 or anything
                        // else.
                        ol.ElectronicAddresses.Email2 = (MapiContactElectronicAddress)header.messageInfo.contact.email2;
                    }
                    catch
                    {

                    }
                }
                // Must come after the Email2 assignment above, because it sets the name on that
                // same entry.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.display_as2))
                {
                    try
                    {
                        // This writes into whatever entry ElectronicAddresses.Email2 holds at this
                        // point. An exception here is swallowed and leaves the address set above
                        // as it was.
                        ol.ElectronicAddresses.Email2.DisplayName = header.messageInfo.contact.display_as2;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address))
                {
                    try
                    {
                        // The free-form home address string goes into Address. Street, city,
                        // state, postal code and country are filled from separate fields below,
                        // and nothing here combines them or checks them against each other.
                        ol.PhysicalAddresses.HomeAddress.Address = header.messageInfo.contact.home_address;
                    }
                    catch
                    {

                    }
                }
                // state and city are written first. The home_address_state and home_address_city
                // fields further down overwrite them when they are non-empty, so the later fields
                // take precedence.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.state))
                {
                    try
                    {
                        // A provisional value. When home_address_state is non-empty, it replaces
                        // this value a few steps further down.
                        ol.PhysicalAddresses.HomeAddress.StateOrProvince = header.messageInfo.contact.state;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.city))
                {
                    try
                    {
                        // A provisional city. A non-empty home_address_city later in the method
                        // overwrites it.
                        ol.PhysicalAddresses.HomeAddress.City = header.messageInfo.contact.city;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.country))
                {
                    try
                    {
                        // A provisional country that a non-empty home_address_country overwrites
                        // further down.
                        ol.PhysicalAddresses.HomeAddress.Country = header.messageInfo.contact.country;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address_street))
                {
                    try
                    {
                        // Street has only this one source field, so whatever home_address_street
                        // holds is the final street of the home address.
                        ol.PhysicalAddresses.HomeAddress.Street = header.messageInfo.contact.home_address_street;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address_state))
                {
                    try
                    {
                        // This assignment is the later one for StateOrProvince, so an empty
                        // home_address_state is the only way the earlier state value survives.
                        ol.PhysicalAddresses.HomeAddress.StateOrProvince = header.messageInfo.contact.home_address_state;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address_city))
                {
                    try
                    {
                        // Second writer of the home city. It overwrites the value from city
                        // whenever this field is non-empty.
                        ol.PhysicalAddresses.HomeAddress.City = header.messageInfo.contact.home_address_city;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address_postal_code))
                {
                    try
                    {
                        // The postal code has a single source, home_address_postal_code, and is
                        // never overwritten afterwards.
                        ol.PhysicalAddresses.HomeAddress.PostalCode = header.messageInfo.contact.home_address_postal_code;
                    }
                    catch
                    {

                    }
                }
                // Comes after country, so when both are non-empty home_address_country is the
                // value that stays.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_address_country))
                {
                    try
                    {
                        ol.PhysicalAddresses.HomeAddress.Country = header.messageInfo.contact.home_address_country;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.job_title))
                {
                    try
                    {
                        // The job title maps to ProfessionalInfo.Title, which is a separate
                        // property from the name prefix fields in NameInfo.
                        ol.ProfessionalInfo.Title = header.messageInfo.contact.job_title;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.mobile_no))
                {
                    try
                    {
                        // Phone numbers are copied as text without any format check, so any string
                        // the record holds is stored as the mobile number.
                        ol.Telephones.MobileTelephoneNumber = header.messageInfo.contact.mobile_no;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_street))
                {
                    try
                    {
                        // The work address is filled only from business_* fields: street, country,
                        // postal code, free-form address, state and city. None of them is written
                        // twice in this method, so no ordering rule applies to them.
                        ol.PhysicalAddresses.WorkAddress.Street = header.messageInfo.contact.business_street;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_country))
                {
                    try
                    {
                        ol.PhysicalAddresses.WorkAddress.Country = header.messageInfo.contact.business_country;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_postal_code))
                {
                    try
                    {
                        ol.PhysicalAddresses.WorkAddress.PostalCode = header.messageInfo.contact.business_postal_code;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_fax_number))
                {
                    try
                    {
                        // The fax number goes through the same string-to-entry cast used for the
                        // email addresses and lands in BusinessFax.
                        ol.ElectronicAddresses.BusinessFax = (MapiContactElectronicAddress)header.messageInfo.contact.business_fax_number;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.home_phone))
                {
                    try
                    {
                        // Home phone stays separate from homephone2, which fills
                        // Home2TelephoneNumber later in the method.
                        ol.Telephones.HomeTelephoneNumber = header.messageInfo.contact.home_phone;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.personal_homepage))
                {
                    try
                    {
                        // Both homepages are stored under PersonalInfo, the personal one here and
                        // the business one in the next block.
                        ol.PersonalInfo.PersonalHomePage = header.messageInfo.contact.personal_homepage;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_homepage))
                {
                    try
                    {
                        ol.PersonalInfo.BusinessHomePage = header.messageInfo.contact.business_homepage;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.company_name))
                {
                    try
                    {
                        // The company name is stored in ProfessionalInfo beside the title,
                        // department, profession and office location set elsewhere.
                        ol.ProfessionalInfo.CompanyName = header.messageInfo.contact.company_name;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_address))
                {
                    try
                    {
                        // The free-form business address fills WorkAddress.Address, in the same
                        // way that home_address fills the home entry.
                        ol.PhysicalAddresses.WorkAddress.Address = header.messageInfo.contact.business_address;
                    }
                    catch
                    {

                    }
                }
                // The explicit name fields come after the fullname split, so each non-empty one
                // replaces the piece taken from fullname. Pieces with no explicit counterpart stay
                // from the split.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.first_name))
                {
                    try
                    {
                        // For fullname "Anna Maria Lopez" with first_name "Ann", the given name
                        // becomes Ann, while Maria and Lopez still come from the split.
                        ol.NameInfo.GivenName = header.messageInfo.contact.first_name;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.middle_name))
                {
                    try
                    {
                        // A non-empty middle_name replaces the middle pieces joined from fullname.
                        // An empty one keeps them.
                        ol.NameInfo.MiddleName = header.messageInfo.contact.middle_name;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.last_name))
                {
                    try
                    {
                        // A non-empty last_name replaces the last piece of the fullname split. An
                        // empty one keeps it.
                        ol.NameInfo.Surname = header.messageInfo.contact.last_name;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_phone))
                {
                    try
                    {
                        // Business phone and business_phone2 fill two separate telephone slots.
                        // Neither overwrites the other.
                        ol.Telephones.BusinessTelephoneNumber = header.messageInfo.contact.business_phone;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_state))
                {
                    try
                    {
                        ol.PhysicalAddresses.WorkAddress.StateOrProvince = header.messageInfo.contact.business_state;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_city))
                {
                    try
                    {
                        ol.PhysicalAddresses.WorkAddress.City = header.messageInfo.contact.business_city;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.initials))
                {
                    try
                    {
                        // Initials are copied as given. When this field is empty, nothing derives
                        // them from the name parts.
                        ol.NameInfo.Initials = header.messageInfo.contact.initials;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.business_phone2))
                {
                    try
                    {
                        // Fills the second business number. It is independent of business_phone
                        // above.
                        ol.Telephones.Business2TelephoneNumber = header.messageInfo.contact.business_phone2;
                    }
                    catch
                    {

                    }
                }

                if (!string.IsNullOrEmpty(header.messageInfo.contact.categories))
                {
                    try
                    {
                        // Splits on single spaces, so two spaces in a row give an empty category
                        // entry.
                        ol.Categories = header.messageInfo.contact.categories.Split(' ');
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.title_nick_name))
                {
                    try
                    {
                        // A provisional nickname. The nickname field further down replaces it when
                        // that field is non-empty.
                        ol.NameInfo.Nickname = header.messageInfo.contact.title_nick_name;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.office_location))
                {
                    try
                    {
                        // The office location is stored in ProfessionalInfo and has no other
                        // source field.
                        ol.ProfessionalInfo.OfficeLocation = header.messageInfo.contact.office_location;
                    }
                    catch
                    {

                    }
                }
                // Follows title_nick_name, so a non-empty nickname replaces it.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.nickname))
                {
                    try
                    {
                        ol.NameInfo.Nickname = header.messageInfo.contact.nickname;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.department))
                {
                    try
                    {
                        // The department is stored as DepartmentName and is set only from this
                        // field.
                        ol.ProfessionalInfo.DepartmentName = header.messageInfo.contact.department;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.suffix))
                {
                    try
                    {
                        // The suffix field is stored as the name's Generation part.
                        ol.NameInfo.Generation = header.messageInfo.contact.suffix;

                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.otherphoneno))
                {
                    try
                    {
                        // Other phone fills OtherTelephoneNumber, separate from the home and
                        // business slots.
                        ol.Telephones.OtherTelephoneNumber = header.messageInfo.contact.otherphoneno;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.profession))
                {
                    try
                    {
                        ol.ProfessionalInfo.Profession = header.messageInfo.contact.profession;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.otherfaxno))
                {
                    try
                    {
                        // otherfaxno goes into PrimaryFax, which is a different slot from the
                        // BusinessFax filled from business_fax_number.
                        ol.ElectronicAddresses.PrimaryFax = (MapiContactElectronicAddress)header.messageInfo.contact.otherfaxno;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.homephone2))
                {
                    try
                    {
                        ol.Telephones.Home2TelephoneNumber = header.messageInfo.contact.homephone2;
                    }
                    catch
                    {

                    }
                }
                if (!string.IsNullOrEmpty(header.messageInfo.contact.email3))
                {
                    try
                    {
                        // Email3 is built through the same string-to-entry cast as Email1 and
                        // Email2.
                        ol.ElectronicAddresses.Email3 = (MapiContactElectronicAddress)header.messageInfo.contact.email3;
                    }
                    catch
                    {

                    }
                }
                // Must follow the Email3 assignment above, because it names that entry.
                if (!string.IsNullOrEmpty(header.messageInfo.contact.displayas3))
                {
                    try
                    {
                        ol.ElectronicAddresses.Email3.DisplayName = header.messageInfo.contact.displayas3;
                    }
                    catch
                    {

                    }
                }

                if (!string.IsNullOrEmpty(header.messageInfo.contact.subject))
                {
                    try
                    {
                        // The contact's subject comes from the contact record, not from any
                        // message-level subject on the header.
                        ol.Subject = header.messageInfo.contact.subject;
                    }
                    catch
                    {

                    }
                }

                // Body order for contacts is HTML first, then RTF, then plain text. Only the first
                // non-empty one is used. Messages below check these in the same order.
                try
                {
                    // The body is taken from messageInfo, not from the contact record. It shares
                    // the outer try with the attachment loop, so a SetBodyContent call that throws
                    // skips the attachments as well.
                    if (!string.IsNullOrEmpty(header.messageInfo.html_body))
                    {
                        ol.SetBodyContent(header.messageInfo.html_body, BodyContentType.Html);
                    }
                    else if(!string.IsNullOrEmpty(header.messageInfo.rtf_body))
                    {
                        // Contacts pass RTF as a string with BodyContentType.Rtf, while messages
                        // assign RTF straight to BodyRtf.
                        ol.SetBodyContent(header.messageInfo.rtf_body, BodyContentType.Rtf);
                    }
                    else if (!string.IsNullOrEmpty(header.messageInfo.txt_body))
                    {
                        ol.SetBodyContent(header.messageInfo.txt_body, BodyContentType.PlainText);
                    }

                    // The inner try confines an attachment failure to the attachment loop. Files
                    // added before the failing one stay on the contact, and the body is already in
                    // place.
                    try
                    {
                        // The null test on message_attachments lets a header without an attachment
                        // list pass through with no attachments added.
                        if (header.messageInfo != null && header.messageInfo.message_attachments != null)
                        {
                            foreach (clsAttachment at in header.messageInfo.message_attachments)
                            {
                                // Attachment files that no longer exist on disk are skipped
                                // without notice. Each file is read whole into memory before it is
                                // added.
                                if (File.Exists(at.attachment_filepath))
                                {
                                    // The file can still fail to read after the Exists check, for
                                    // example when it is locked or removed in between. The catch
                                    // then ends the loop at that file.
                                    byte[] data = File.ReadAllBytes(at.attachment_filepath);
                                    // The attachment is named from attachment_filename, not from
                                    // the file name part of attachment_filepath, so the two can
                                    // differ.
                                    ol.Attachments.Add(at.attachment_filename, data);
                                }
                            }
                        }
                    }
                    catch
                    {

                    }


                }
                catch
                {

                }
            }
            // Every path reaches this return, so field failures never leave this method as
            // exceptions.
            return ol;
        }
        /// <summary>
        /// Builds a message. It first tries the EML written for this header. If that cannot be
        /// loaded, it rebuilds subject, sender, date and recipients from the header fields.
        /// Attachments, body and message class are then applied in both cases. A header without
        /// messageInfo returns an empty message.
        /// </summary>
        public MapiMessage ConvertMessage(MailBoxMessageHeader header)
        {
            // An empty message that is returned unchanged when messageInfo is null. It is also the
            // target of the fallback branch when the EML can't be loaded.
            MapiMessage m = new MapiMessage();
            MailMessage mail = null;
            if (header.messageInfo != null)
            {
                // ExportMessageToEml runs outside every try in this method, so an exception it
                // throws leaves ConvertMessage. The returned path is used only for the load below.
                string emlPath = ExportMessageToEml(header);
                // This outer try catches what the inner tries don't. If a mimeheader read throws,
                // recipient building stops, but attachments, body and message class still run
                // afterwards.
                try
                {
                    try
                    {

                        // A load failure leaves mail null, which selects the fallback branch below
                        // instead of failing the whole conversion.
                        mail = MailMessage.Load(emlPath);
                    }
                    catch
                    {
                    }
                    // A non-null mail means the EML loaded. In that case the header's subject,
                    // sender, date and recipient strings are not read at all.
                    if (mail != null)
                    {
                        // Replaces the empty message created above, so everything set on m before
                        // this point would be lost.
                        m = MapiMessage.FromMailMessage(mail);
                        // The mail's Date serves as both delivery and submit time, so both show
                        // the same moment.
                        m.DeliveryTime = mail.Date;
                        // With no Date on the loaded mail, both times get whatever value mail.Date
                        // holds, and no header date is used in its place.
                        m.ClientSubmitTime = mail.Date;
                    }
                    else
                    {
                        // The fallback takes subject and sender straight from the header strings.
                        // The same from text fills both SenderName and SentRepresentingName, and
                        // no sender address is set.
                        m.Subject = header.message_subject;
                        m.SenderName = header.message_from;
                        m.SentRepresentingName = header.message_from;
                        if (!string.IsNullOrEmpty(header.message_date))
                        {
                            try
                            {
                                // DateTime.Parse follows the current culture, so the same header
                                // string can parse differently, or fail, on machines with other
                                // regional settings. On failure both times are left unset.
                                DateTime dt = DateTime.Parse(header.message_date);
                                // The same parsed value is used for both times, matching the rule
                                // for loaded mail above.
                                m.DeliveryTime = dt;
                                m.ClientSubmitTime = dt;
                            }
                            catch
                            {

                            }
                        }

                        // When parsed MIME headers are present, the To, Cc and Bcc strings on the
                        // caller's header are overwritten. This side effect stays on the header
                        // after the call.
                        if (header.mimeheader != null)
                        {
                            // Root() is called again for each list. A present To list replaces the
                            // header's string completely, even when that string already had a
                            // value.
                            if (header.mimeheader.Root().To != null)
                            {
                                // ToAddressListString joins the parsed addresses into one string.
                                // The Replace on the next line then substitutes GetText300 with
                                // GetText2 before the comma split below.
                                header.message_to = header.mimeheader.Root().To.ToAddressListString();
                                header.message_to = header.message_to.Replace(StringTable.GetText300(), StringTable.GetText2());
                            }
                            if (header.mimeheader.Root().Cc != null)
                            {
                                // Cc follows the same rule as To. The header string changes only
                                // when the parsed Cc list is present.
                                header.message_cc = header.mimeheader.Root().Cc.ToAddressListString();
                                header.message_cc = header.message_cc.Replace(StringTable.GetText300(), StringTable.GetText2());
                            }
                            if (header.mimeheader.Root().Bcc != null)
                            {
                                // Bcc follows the same rule. A missing Bcc list leaves
                                // header.message_bcc as the caller supplied it.
                                header.message_bcc = header.mimeheader.Root().Bcc.ToAddressListString();
                                header.message_bcc = header.message_bcc.Replace(StringTable.GetText300(), StringTable.GetText2());
                            }
                        }

                        try
                        {
                            // Two substitutions run before the split: GetText291 becomes
                            // GetText292, and GetText293 becomes GetText294. GetText292 is the
                            // value each entry is tested for, and GetText294 is the value stripped
                            // from the address. Text that matches GetText291 or GetText293
                            // therefore goes through the same parsing. The rewritten string is
                            // stored back on the header.
                            if (!string.IsNullOrEmpty(header.message_to))
                            {
                                header.message_to = header.message_to.Replace(StringTable.GetText291(), StringTable.GetText292());
                                header.message_to = header.message_to.Replace(StringTable.GetText293(), StringTable.GetText294());
                                // Entries are split on commas, so a display name that itself
                                // contains a comma is cut into two recipients.
                                foreach (string s in header.message_to.Split(','))
                                {
                                    // Empty pieces, such as those from a trailing comma or two
                                    // commas in a row, are skipped. A piece made only of spaces
                                    // isn't empty and is added as a recipient.
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        // n and e start as GetText2. They keep that value only
                                        // when the entry contains GetText292 but splitting on '<'
                                        // gives a single piece, and the recipient is then added
                                        // with those values.
                                        string n = StringTable.GetText2();
                                        string e = StringTable.GetText2();
                                        if (s.Contains(StringTable.GetText292()))
                                        {
                                            // The part before '<' is the name and the part after
                                            // it is the address, with the closing marker removed.
                                            // For an entry like "Ann <ann@x>" the name keeps its
                                            // trailing space.
                                            string[] parts = s.Split('<');
                                            // An entry that splits into three or more parts uses
                                            // only parts[0] and parts[1]. Everything after a
                                            // second '<' is dropped.
                                            if (parts.Count() > 1)
                                            {
                                                n = parts[0];
                                                e = parts[1];
                                                e = e.Replace(StringTable.GetText294(), StringTable.GetText2());
                                                if (string.IsNullOrEmpty(n))
                                                {
                                                    // With no name before the '<', the address is also
                                                    // used as the display name.
                                                    n = e;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without the marker, the whole entry serves as both
                                            // address and name.
                                            n = s;
                                            e = s;
                                        }
                                        // The address is added first and the name second. Nothing
                                        // is trimmed, so for "a@x, b@y" the second recipient gets
                                        // " b@y", leading space included, as both address and
                                        // name.
                                        m.Recipients.Add(e, n, MapiRecipientType.MAPI_TO);
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // Cc uses the same parsing as To, but has its own try block, so a failure
                        // in To does not stop Cc or Bcc.
                        try
                        {
                            // The Cc string was already replaced from the MIME headers above when
                            // a parsed Cc list existed. Otherwise it is the caller's original
                            // text.
                            if (!string.IsNullOrEmpty(header.message_cc))
                            {
                                header.message_cc = header.message_cc.Replace(StringTable.GetText291(), StringTable.GetText292());
                                header.message_cc = header.message_cc.Replace(StringTable.GetText293(), StringTable.GetText294());
                                foreach (string s in header.message_cc.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        string n = StringTable.GetText2();
                                        string e = StringTable.GetText2();
                                        if (s.Contains(StringTable.GetText292()))
                                        {
                                            string[] parts = s.Split('<');
                                            if (parts.Count() > 1)
                                            {
                                                n = parts[0];
                                                e = parts[1];
                                                e = e.Replace(StringTable.GetText294(), StringTable.GetText2());
                                                if (string.IsNullOrEmpty(n))
                                                {
                                                    n = e;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            n = s;
                                            e = s;
                                        }
                                        // Recipients are added in their order within the string.
                                        // To entries come before Cc, and Cc before Bcc.
                                        m.Recipients.Add(e, n, MapiRecipientType.MAPI_CC);
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                        // Bcc uses the same parsing as To, with its own try block.
                        try
                        {
                            // Bcc gets the same substitutions and split as To and Cc. Its
                            // rewritten string is also stored back on the header.
                            if (!string.IsNullOrEmpty(header.message_bcc))
                            {
                                header.message_bcc = header.message_bcc.Replace(StringTable.GetText291(), StringTable.GetText292());
                                header.message_bcc = header.message_bcc.Replace(StringTable.GetText293(), StringTable.GetText294());
                                foreach (string s in header.message_bcc.Split(','))
                                {
                                    if (!string.IsNullOrEmpty(s))
                                    {
                                        string n = StringTable.GetText2();
                                        string e = StringTable.GetText2();
                                        if (s.Contains(StringTable.GetText292()))
                                        {
                                            string[] parts = s.Split('<');
                                            if (parts.Count() > 1)
                                            {
                                                n = parts[0];
                                                e = parts[1];
                                                e=e.Replace(StringTable.GetText294(), StringTable.GetText2());
                                                if (string.IsNullOrEmpty(n))
                                                {
                                                    n = e;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            n = s;
                                            e = s;
                                        }
                                        // Bcc entries are added with MAPI_BCC. Nothing checks for
                                        // addresses already added as To or Cc, so the same address
                                        // can appear under more than one type.
                                        m.Recipients.Add(e, n, MapiRecipientType.MAPI_BCC);
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }

                    }

                }
                catch
                {

                }
                // Runs for both the loaded and the rebuilt message. A message loaded from EML gets
                // these files on top of any attachments it already carried.
                try
                {
                    // Attachment files are added to m whichever branch produced it. Nothing checks
                    // against attachments the EML already carried.
                    if (header.messageInfo != null && header.messageInfo.message_attachments != null)
                    {
                        foreach (clsAttachment at in header.messageInfo.message_attachments)
                        {
                            // Missing files are skipped. A read failure on one file stops the loop
                            // for the files after it, but the ones added earlier stay.
                            if (File.Exists(at.attachment_filepath))
                            {
                                byte[] data = File.ReadAllBytes(at.attachment_filepath);
                                m.Attachments.Add(at.attachment_filename, data);
                            }
                        }
                    }
                }
                catch
                {

                }
                // HTML wins here, then RTF, then plain text, the same order as for contacts. The
                // chosen body overwrites any body taken from the EML.
                try
                {
                    // Unlike the contact converter, HTML goes through SetBodyContent while RTF and
                    // plain text are assigned straight to BodyRtf and Body. When all three are
                    // empty, a body loaded from the EML stays in place.
                    if (!string.IsNullOrEmpty(header.messageInfo.html_body))
                    {
                        m.SetBodyContent(header.messageInfo.html_body, BodyContentType.Html);
                    }
                    else if (!string.IsNullOrEmpty(header.messageInfo.rtf_body))
                    {
                        // Reached only when html_body is null or empty. The RTF string is handed
                        // over as it is, and the loaded EML's body is overwritten.
                        m.BodyRtf = header.messageInfo.rtf_body;
                    }
                    else if (!string.IsNullOrEmpty(header.messageInfo.txt_body))
                    {
                        // The last choice for the body. It is used only when both HTML and RTF are
                        // null or empty.
                        m.Body = header.messageInfo.txt_body;
                    }
                }
                catch
                {

                }


                // Set last, so it replaces whatever class FromMailMessage assigned.
                m.MessageClass = StringTable.GetText181();
            }
            // Returned even after every step failed. The return value doesn't show whether the
            // message came from the EML or was rebuilt from the header.
            return m;
        }

        /// <summary>
        /// Applies a fixed sequence of replacements to the text. Each step works on the output of
        /// the previous one, so reordering can change the result when a replacement creates a new
        /// match. If any step throws, the text as processed up to that step is returned. A null
        /// input ends up in the catch and comes back as null.
        /// </summary>
        private string NormalizeText(string text) {
            try
            {
                // Almost every step maps a StringTable value to the same replacement, GetText302,
                // so the chain folds many different inputs into that one value.
                text = text.Replace(StringTable.GetText301(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText303(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText304(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText305(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText306(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText307(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText308(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText309(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText310(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText311(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText312(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText313(), StringTable.GetText302());
                // GetText313 is replaced again right after its first pass. This pass can only
                // match when the previous step's output recreated that value.
                text = text.Replace(StringTable.GetText313(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText314(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText315(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText316(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText317(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText318(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText319(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText320(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText321(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText322(), StringTable.GetText302());
                // Some values, such as GetText315 here, come back later in the chain. A repeat
                // pass matches only text that earlier replacements produced in the meantime.
                text = text.Replace(StringTable.GetText315(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText323(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText324(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText325(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText326(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText327(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText328(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText328(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText329(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText330(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText331(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText332(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText333(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText334(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText335(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText336(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText337(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText338(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText339(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText340(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText341(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText318(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText342(), StringTable.GetText302());
                // Replaces a value with itself, so this step leaves the text unchanged.
                text = text.Replace(StringTable.GetText302(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText343(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText344(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText345(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText346(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText347(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText348(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText349(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText350(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText351(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText352(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText353(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText354(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText355(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText356(), StringTable.GetText302());
                // This third group repeats values that were already handled at the start of the
                // chain. Because each step sees the output of the steps before it, moving or
                // removing a repeat can change the result.
                text = text.Replace(StringTable.GetText309(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText357(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText305(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText358(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText359(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText360(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText361(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText306(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText362(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText311(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText363(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText364(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText365(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText307(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText366(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText354(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText355(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText356(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText309(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText357(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText367(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText368(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText369(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText319(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText310(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText354(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText370(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText371(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText372(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText317(), StringTable.GetText302());
                // GetText317 appears twice in a row here. The second call finds a match only if
                // the first call's replacement formed that value again.
                text = text.Replace(StringTable.GetText317(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText373(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText374(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText314(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText304(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText320(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText308(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText316(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText375(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText313(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText376(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText303(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText308(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText305(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText349(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText377(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText378(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText379(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText380(), StringTable.GetText302());
                // This is the only step whose replacement value differs from the others.
                text = text.Replace(StringTable.GetText381(), StringTable.GetText296());
                // The last three steps run after the GetText381 step. If GetText296 contains any
                // of their values, those values are also rewritten to GetText302.
                text = text.Replace(StringTable.GetText382(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText383(), StringTable.GetText302());
                text = text.Replace(StringTable.GetText384(), StringTable.GetText302());
                // On success the fully processed text is returned. Each step builds a new string,
                // so the caller's argument is never modified.
                return text;
            }
            catch
            {
                // text holds the result of the last step that finished. Each assignment completes
                // before the next Replace runs, so a failing step leaves its own input in place.
                return text;
            }
        }
        /// <summary>
        /// Reports the earliest and latest of the given date strings, formatted with the current
        /// culture's default format. An empty list reports DateTime.MaxValue as earliest and
        /// DateTime.MinValue as latest.
        /// </summary>
        public void GetDateRange(IList<string> dates, out string earliestText, out string latestText) {
            

            // Starting at MaxValue and MinValue lets the first parsed date win both comparisons.
            // For parsed value A, then an unreadable string, then an earlier value B: A sets both
            // bounds, the string is skipped, and B lowers only the earliest bound.
            DateTime earliest = DateTime.MaxValue;
            DateTime latest = DateTime.MinValue;
            try
            {

                // A null list throws here, and the catch then reports the initial extremes.
                foreach (string value in dates)
                {
                    // A string that cannot be parsed is skipped, and the scan goes on with the
                    // later dates. Parsing depends on the current culture.
                    DateTime dt;
                    // TryParse doesn't throw on null or unreadable input. It returns false, the
                    // value is skipped, and one bad string never resets the range already found.
                    if (!DateTime.TryParse(value, out dt))
                    {
                        continue;
                    }
                    // The comparison ignores DateTimeKind, so local and UTC values are compared by
                    // their raw ticks.
                    if (dt < earliest)
                    {
                        // A strictly earlier date moves the lower bound. Equal dates change
                        // nothing, so duplicates have no effect.
                        earliest = dt;
                    }
                    if (dt > latest)
                    {
                        // A strictly later date moves the upper bound. The two checks are
                        // independent, so a single date can set both bounds.
                        latest = dt;
                    }
                }
                // ToString() without a format uses the current culture's general pattern, so the
                // text depends on regional settings. A list with exactly one parsable date gives
                // the same text for both outputs.
                earliestText = earliest.ToString();
                latestText = latest.ToString();
            }
            catch
            {
                // C# requires both out parameters to be set before returning, so the catch assigns
                // them again from the bounds reached before the exception.
                earliestText = earliest.ToString();
                latestText = latest.ToString();
            }
        }
    }
}
