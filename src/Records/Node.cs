using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using MimeKit;

namespace App.Records
{
	/// <summary>
	/// One MIME entity of a Document. The root holds the whole message (MimeKit's MimeMessage) and
	/// its address, date and subject headers; the others are the body parts below it.
	/// </summary>
	public class Node
	{
		private MimeMessage message;
		private readonly MimeEntity entity;

		public Node()
		{
			message = new MimeMessage();
		}

		private Node(MimeEntity entity)
		{
			this.entity = entity;
		}

		public AddressList To { get; set; }

		public AddressList From { get; set; }

		public AddressList Cc { get; set; }

		public AddressList Bcc { get; set; }

		public DateTime Date
		{
			get { return message.Date.DateTime; }
			set { message.Date = value; }
		}

		public string Subject
		{
			get { return message.Subject; }
			set { message.Subject = value; }
		}

		public void SetId(string id)
		{
			message.MessageId = id;
		}

		public void SetTimestamp(DateTime date)
		{
			Date = date;
		}

		public void SetName(string version)
		{
			message.Headers[HeaderId.MimeVersion] = version;
		}

		/// <summary>
		/// Reads a whole message into this root node. MimeKit finds the parts' boundaries itself,
		/// so the boundary is not needed. An address list is null when its header is absent.
		/// </summary>
		public void Load(Stream stream, string boundary)
		{
			message = MimeMessage.Load(stream);
			To = ReadList(message.To, HeaderId.To);
			From = ReadList(message.From, HeaderId.From);
			Cc = ReadList(message.Cc, HeaderId.Cc);
			Bcc = ReadList(message.Bcc, HeaderId.Bcc);
		}

		public void Save(Stream stream)
		{
			WriteList(message.To, To);
			WriteList(message.From, From);
			WriteList(message.Cc, Cc);
			WriteList(message.Bcc, Bcc);
			message.WriteTo(stream);
		}

		public NodeList GetChildren()
		{
			List<Node> children = new List<Node>();
			if (Part() is Multipart multipart)
			{
				foreach (MimeEntity part in multipart)
				{
					children.Add(new Node(part));
				}
			}
			return new NodeList(children);
		}

		/// <summary>
		/// The disposition: Default = attachment, Compact = inline, Extended = none given,
		/// Verbose = any other.
		/// </summary>
		public ResponseMode GetMode()
		{
			ContentDisposition disposition = Part()?.ContentDisposition;
			if (disposition == null)
			{
				return ResponseMode.Extended;
			}
			if (disposition.Disposition.Equals(ContentDisposition.Attachment, StringComparison.OrdinalIgnoreCase))
			{
				return ResponseMode.Default;
			}
			return disposition.Disposition.Equals(ContentDisposition.Inline, StringComparison.OrdinalIgnoreCase) ? ResponseMode.Compact : ResponseMode.Verbose;
		}

		/// <summary>
		/// The media type: Setting3 = text/plain, Setting5 = text/html, Setting1 = other text,
		/// Setting8192 = multipart, Setting2048 = anything else.
		/// </summary>
		public FeatureFlags GetFeature()
		{
			MimeEntity part = Part();
			if (part is TextPart text)
			{
				return text.IsPlain ? FeatureFlags.Setting3 : text.IsHtml ? FeatureFlags.Setting5 : FeatureFlags.Setting1;
			}
			return part is Multipart ? FeatureFlags.Setting8192 : FeatureFlags.Setting2048;
		}

		/// <summary>
		/// The decoded text of a text part, or null for any other part.
		/// </summary>
		public string GetValue()
		{
			return (Part() as TextPart)?.Text;
		}

		private MimeEntity Part()
		{
			return message != null ? message.Body : entity;
		}

		private AddressList ReadList(InternetAddressList list, HeaderId id)
		{
			return message.Headers.Contains(id) ? new AddressList(list) : null;
		}

		private static void WriteList(InternetAddressList list, AddressList value)
		{
			list.Clear();
			if (value != null)
			{
				list.AddRange(value.Items());
			}
		}
	}

	public class NodeList
	{
		private readonly List<Node> nodes;

		internal NodeList(List<Node> nodes)
		{
			this.nodes = nodes;
		}

		public int Count()
		{
			return nodes.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return nodes.GetEnumerator();
		}
	}
}
