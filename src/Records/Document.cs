using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace App.Records
{
	public class Document
	{
		private Node root;

		public Document()
		{
			
			root = new Node();
			root.SetId(IdFactory.NewId());
			
			root.SetTimestamp(DateTime.Now);
			root.SetName(StringTable.GetText848());
		}
		
		/// <summary>
		/// Cleans markup-laden text by applying fixed replacement rules in order; later rules see
		/// the output of earlier ones, so reordering changes the result.
		/// </summary>
		public static string Sanitize( string text)
		{
	
			string result = text.Replace(StringTable.GetText576(), StringTable.GetText296());
			result = result.Replace(StringTable.GetText583(), StringTable.GetText296());
			result = result.Replace(StringTable.GetText300(), string.Empty);
			result = Regex.Replace(result,StringTable.GetText849(), StringTable.GetText296());
			// Most rules match case-insensitively; the first literal replacements and the first
			// regex are case-sensitive.
			result = Regex.Replace(result, StringTable.GetText850(), StringTable.GetText851(), RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText852(),StringTable.GetText853(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText854(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText855(), StringTable.GetText856() ,RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText857(),StringTable.GetText858(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText859(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText860(), StringTable.GetText861() ,RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText862(),StringTable.GetText863(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText864(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText865(), StringTable.GetText300(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText866(),StringTable.GetText381(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText867(),StringTable.GetText381(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText868(), StringTable.GetText869(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText870(),StringTable.GetText869(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText871(), StringTable.GetText872(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText873(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText874(),StringTable.GetText296(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText875(), StringTable.GetText876(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText877(), StringTable.GetText292(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText878(), StringTable.GetText294(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText879(), StringTable.GetText880(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText881(),StringTable.GetText184(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText292(),StringTable.GetText292(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText294(),StringTable.GetText294(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText882(), StringTable.GetText883(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText884(), StringTable.GetText885(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText886(), string.Empty, RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText887(), StringTable.GetText872(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText888(), StringTable.GetText889(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText890(),StringTable.GetText891(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result,StringTable.GetText892(),StringTable.GetText893(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText894(),StringTable.GetText872(),RegexOptions.IgnoreCase);
			result = Regex.Replace(result, StringTable.GetText895(),StringTable.GetText893(),RegexOptions.IgnoreCase);
			string firstPattern = StringTable.GetText896();
			string secondPattern = StringTable.GetText897();
			// The pass count grows with the text length, and each pass lengthens both patterns by
			// one more unit, so longer runs are replaced too; a run longer than the text can never
			// match.
			for(int i=0;i<result.Length;++i)
			{
				result = result.Replace(firstPattern, StringTable.GetText872());
				result = result.Replace(secondPattern, StringTable.GetText898());
				firstPattern+=StringTable.GetText576();
				secondPattern+=StringTable.GetText300();
			}
			 
			return result;
		}
		
		public static void ReservedOverload(string arg1, string arg2, string arg3, string arg4, string arg5, string arg6, string arg7, string arg8)
		{
		}
		
		public static Document FromBytes(byte[] data)
		{
			// The stream is disposed when FromStream returns, so loading must finish reading
			// before then.
			using (MemoryStream memoryStream = new MemoryStream(data))
			{
				return Document.FromStream(memoryStream);
			}
		}
		
		public static Document FromFile(string path)
		{
			// A missing or locked file makes File.OpenRead throw before any document is built.
			using (FileStream fileStream = File.OpenRead(path))
			{
				return Document.FromStream(fileStream);
			}
		}
		
		public static Document FromStream(Stream stream)
		{
			// A fresh document already has a new id, the current time and a default name on its
			// root; Load then reads the stream into that same root.
			Document document = new Document();
			
			document.Root().Load(stream, null);
			return document;
		}

		public string ToText()
		{
			// Decoding uses the machine's default code page, so text outside it may not
			// round-trip.
			return System.Text.Encoding.Default.GetString(this.ToBytes());
		}

		public byte[] ToBytes()
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				this.WriteTo(memoryStream);
				// ToArray copies only the written bytes, not the stream's spare capacity.
				result = memoryStream.ToArray();
			}
			return result;
		}

		public void SaveToFile(string path)
		{
			// File.Create overwrites an existing file at the path.
			using (FileStream fileStream = File.Create(path))
			{
				this.WriteTo(fileStream);
			}
		}

		public void WriteTo(Stream stream)
		{
			root.Save(stream);
		}

		/// <summary>
		/// Depth-first pre-order walk: each node is added before its descendants, so a parent
		/// always precedes its children.
		/// </summary>
		private void CollectNodes(NodeList nodes, ArrayList list)
		{
			
			if (nodes != null)
			{
				foreach (Node node in nodes)
				{
					list.Add(node);
					if (node.GetChildren().Count() > 0)
					{
						this.CollectNodes(node.GetChildren(), list);
					}
				}
			}
		}

		public Node Root()
		{
			return root;
		}

		/// <summary>
		/// The root comes first, followed by every descendant in pre-order.
		/// </summary>
		public Node[] AllNodes()
		{
			ArrayList arrayList = new ArrayList();
			arrayList.Add(root);
			this.CollectNodes(root.GetChildren(), arrayList);
			return (Node[])arrayList.ToArray(typeof(Node));
		}

		/// <summary>
		/// Keeps only nodes whose mode is Default (attachment) or Compact (inline), in the same order as AllNodes.
		/// </summary>
		public Node[] VisibleNodes()
		{
			ArrayList arrayList = new ArrayList();
			foreach (Node node in this.AllNodes())
			{
				if (node.GetMode()== ResponseMode.Default || node.GetMode()== ResponseMode.Compact)
				{
					arrayList.Add(node);
				}
			}
			return (Node[])arrayList.ToArray(typeof(Node));
		}

		/// <summary>
		/// Returns the value of the first node in pre-order flagged Setting3 (text/plain), or null when there is
		/// none.
		/// </summary>
		public string Summary()
		{
			foreach (Node node in this.AllNodes())
			{
				if (node.GetFeature() == FeatureFlags.Setting3)
				{
					return node.GetValue();
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the value of the first node in pre-order flagged Setting5 (text/html), or null when there
		/// is none.
		/// </summary>
		public string Description()
		{
			foreach (Node node in this.AllNodes())
			{
				if (node.GetFeature() == FeatureFlags.Setting5)
				{
					return node.GetValue();
				}
			}
			return null;
		}
	}
}
