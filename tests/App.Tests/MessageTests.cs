/*
 * Tests message reading and conversion: parsing a MIME file into a Document, decoding the RTF
 * column through the exporter's private DecodeString, converting a contact and tolerating missing
 * headers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using App.Records;
using Aspose.Email.Mapi;
using dramezo;
using Xunit;

namespace App.Tests
{
	public class MessageTests
	{
		[Fact]
		public void DocumentReadsSenderRecipientsSubjectBodyAndAttachment()
		{
			string path = Path.GetTempFileName();
			// A two-part multipart/mixed message with CRLF line ends: a plain text body and a
			// base64 attachment.
			File.WriteAllText(path, string.Join("\r\n",
				"From: Ann Smith <ann@example.org>",
				"To: bob@example.org, Carol <carol@example.org>",
				"Cc: dave@example.org",
				"Subject: Quarterly figures",
				"Date: Tue, 02 Mar 2021 10:15:00 +0000",
				"MIME-Version: 1.0",
				"Content-Type: multipart/mixed; boundary=\"b1\"",
				"",
				"--b1",
				"Content-Type: text/plain; charset=utf-8",
				"",
				"See the attached figures.",
				"--b1",
				"Content-Type: application/octet-stream; name=\"figures.csv\"",
				"Content-Disposition: attachment; filename=\"figures.csv\"",
				"Content-Transfer-Encoding: base64",
				"",
				Convert.ToBase64String(new byte[] { 49, 44, 50 }),
				"--b1--",
				""));
			Document document = Document.FromFile(path);
			// The file is deleted before any assertion, so they pass only on what FromFile has
			// already read.
			File.Delete(path);
			Node root = document.Root();
			Assert.Equal("ann@example.org", root.From.Mailboxes.Single().EmailAddress);
			Assert.Equal(new[] { "bob@example.org", "carol@example.org" }, root.To.Mailboxes.Select(m => m.EmailAddress));
			Assert.Equal("Carol", root.To.Mailboxes[1].DisplayName);
			Assert.Equal("dave@example.org", root.Cc.Mailboxes.Single().EmailAddress);
			// No Bcc header is written, so Bcc comes back null.
			Assert.Null(root.Bcc);
			Assert.Equal("Quarterly figures", root.Subject);
			Assert.Equal(new DateTime(2021, 3, 2, 10, 15, 0, DateTimeKind.Utc), root.Date.ToUniversalTime());
			Assert.Equal("See the attached figures.", document.Summary().Trim());
			Assert.Null(document.Description());
			Assert.Single(document.VisibleNodes());
		}

		private static string DecodeString(string hex, bool convertDocument)
		{
			// DecodeString is private and static, so it is fetched by reflection and invoked with
			// a null target.
			MethodInfo method = typeof(EdbMailboxExporter).GetMethod("DecodeString", BindingFlags.NonPublic | BindingFlags.Static);
			return (string)method.Invoke(null, new object[] { hex, convertDocument });
		}

		[Fact]
		public void TheExporterTurnsCompressedRtfBackIntoItsRtfAndText()
		{
			// The compressed example of MS-OXRTFCP, as the RTF column holds it in hex.
			string hex = "2D0000002B0000004C5A4675F1C5C7A703000A0072637067313235423" + "20AF32068656C090020627705B06C647D0A800FA0";
			Assert.Equal("{\\rtf1\\ansi\\ansicpg1252\\pard hello world}\r\n", DecodeString(hex, false));
			Assert.Equal("hello world", DecodeString(hex, true).Trim());
		}

		[Fact]
		public void UncompressedRtfIsReadAsItIsAndOtherDataGivesNoText()
		{
			byte[] rtf = System.Text.Encoding.ASCII.GetBytes("{\\rtf1 plain}");
			// A header of four 32-bit words in the machine's byte order, then the raw RTF: the 13
			// RTF bytes give 25 and 13 for the first two words, then the fixed constant and zero.
			byte[] data = BitConverter.GetBytes(rtf.Length + 12).Concat(BitConverter.GetBytes(rtf.Length)).Concat(BitConverter.GetBytes(0x414C454D)).Concat(new byte[4]).Concat(rtf).ToArray();
			// BitConverter.ToString writes dash-separated hex, so the dashes are removed to match
			// the column form.
			Assert.Equal("{\\rtf1 plain}", DecodeString(BitConverter.ToString(data).Replace("-", ""), false));
			// Overwrites the first byte of the third word, so the header no longer matches and no
			// text comes out.
			data[8] = 0;
			Assert.Equal(string.Empty, DecodeString(BitConverter.ToString(data).Replace("-", ""), true));
		}

		[Fact]
		public void AContactsNameSuffixIsKeptAsItsSuffix()
		{
			MailBoxMessageHeader header = new MailBoxMessageHeader { messageInfo = new ESEmessageInfo { contact = new clsContact { fullname = "John Smith", suffix = "Jr." } } };
			MapiContact contact = new EdbMailboxExporter().ConvertContact(header);
			// The suffix must land in Generation and leave FileUnder null.
			Assert.Equal("Jr.", contact.NameInfo.Generation);
			Assert.Null(contact.NameInfo.FileUnder);
		}

		[Fact]
		public void TheMessageReadersLeaveAMissingHeaderAlone()
		{
			EdbMailboxExporter reader = new EdbMailboxExporter();
			// Passes only if none of these calls throws on null input.
			reader.BuildMessageInfo(null);
			reader.PopulateMessage(null, null, null);
			reader.BuildMessageInfo(null, null);
		}
	}
}
