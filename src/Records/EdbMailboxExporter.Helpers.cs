using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using dramezo;

namespace App.Records
{
	public partial class EdbMailboxExporter
	{
		/// <summary>
		/// Hex text (two digits a byte) decoded as UTF-8.
		/// </summary>
		private string HexToUtf8(string hex)
		{
			return Encoding.UTF8.GetString(HexStringToBytes(hex));
		}

		private string DecodeHexUtf8Text(string hex)
		{
			return HexToUtf8(hex);
		}

		/// <summary>
		/// Two hex digits a byte; an odd last digit is dropped, any other character throws.
		/// </summary>
		private static byte[] HexStringToBytes(string hex)
		{
			byte[] bytes = new byte[hex.Length / 2];
			for (int i = 0; i < bytes.Length; i++)
			{
				bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
			}
			return bytes;
		}

		private byte[] HexToBytes(string hex)
		{
			return HexStringToBytes(hex);
		}

		private string BytesToHex(byte[] data)
		{
			StringBuilder hex = new StringBuilder(data.Length * 2);
			foreach (byte value in data)
			{
				hex.Append(value.ToString("X2"));
			}
			return hex.ToString();
		}

		/// <summary>
		/// Reads a time as a FILETIME (16 hex digits of a little-endian Int64, or the Int64 as a
		/// number) or as date text, and writes it in the given format. A value that does not
		/// convert gives an empty string.
		/// </summary>
		private string ParseFileTimeValue(string value, string format)
		{
			try
			{
				long fileTime;
				if (value.Length == 16 && value.All(Uri.IsHexDigit))
				{
					fileTime = BitConverter.ToInt64(HexToBytes(value), 0);
				}
				else if (!long.TryParse(value, out fileTime))
				{
					return DateTime.Parse(value).ToString(format);
				}
				return DateTime.FromFileTimeUtc(fileTime).ToString(format);
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Text decoded from a binary property keeps the bytes around the value as control or
		/// replacement characters: they are removed, and the rest is trimmed.
		/// </summary>
		private string CleanMessageText(string text)
		{
			return new string(text.Where(c => !IsNoise(c)).ToArray()).Trim();
		}

		/// <summary>
		/// The first run of text between such binary characters, trimmed.
		/// </summary>
		private string ExtractFirstSegment(string text)
		{
			int start = 0;
			while (start < text.Length && IsNoise(text[start]))
			{
				start++;
			}
			int end = start;
			while (end < text.Length && !IsNoise(text[end]))
			{
				end++;
			}
			return text.Substring(start, end - start).Trim();
		}

		private static bool IsNoise(char c)
		{
			return char.IsControl(c) || c == '\uFFFD';
		}

		/// <summary>
		/// The value of the first header of that name (names compare trimmed and ignoring case), or
		/// an empty string when there is none.
		/// </summary>
		private string GetMimeHeaderValue(List<MimeHeader> headers, string name)
		{
			foreach (MimeHeader header in headers)
			{
				if (header.propertyName.Trim().Equals(name.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					return header.propertyValue.Trim();
				}
			}
			return string.Empty;
		}

		private static readonly string[] SkippedDestinations = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "object", "header", "footer", "listtable", "listoverridetable", "themedata", "datastore", "latentstyles", "rsidtbl", "generator", "xmlnstbl", "fldinst" };

		/// <summary>
		/// The plain text of an RTF document: groups that hold no text (tables, pictures, "\*"
		/// destinations) are left out, paragraph and line breaks become new lines, and escaped
		/// characters are decoded (\'hh in the document's ANSI code page, \uN as UTF-16).
		/// </summary>
		private static string ConvertDocToText(string rtf)
		{
			StringBuilder text = new StringBuilder();
			Stack<bool> groups = new Stack<bool>();
			bool skip = false;
			int unicodeSkip = 1;
			int pending = 0;
			Encoding encoding = Encoding.GetEncoding(1252);
			Action<string> append = value =>
			{
				if (skip)
				{
					return;
				}
				if (pending > 0)
				{
					pending--;
					return;
				}
				text.Append(value);
			};
			for (int i = 0; i < rtf.Length; i++)
			{
				char c = rtf[i];
				if (c == '{')
				{
					groups.Push(skip);
				}
				else if (c == '}')
				{
					skip = groups.Count > 0 && groups.Pop();
				}
				else if (c == '\r' || c == '\n')
				{
				}
				else if (c != '\\' || i + 1 == rtf.Length)
				{
					append(c.ToString());
				}
				else if (!char.IsLetter(rtf[i + 1]))
				{
					char symbol = rtf[++i];
					if (symbol == '\'' && i + 2 < rtf.Length)
					{
						append(encoding.GetString(new byte[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) }));
						i += 2;
					}
					else if (symbol == '*')
					{
						skip = true;
					}
					else if (symbol == '~')
					{
						append("\u00A0");
					}
					else if (symbol == '\r' || symbol == '\n')
					{
						append(Environment.NewLine);
					}
					else if (symbol == '\\' || symbol == '{' || symbol == '}')
					{
						append(symbol.ToString());
					}
				}
				else
				{
					int start = ++i;
					while (i < rtf.Length && char.IsLetter(rtf[i]))
					{
						i++;
					}
					string word = rtf.Substring(start, i - start);
					int number = i;
					if (i < rtf.Length && (rtf[i] == '-' || char.IsDigit(rtf[i])))
					{
						i++;
						while (i < rtf.Length && char.IsDigit(rtf[i]))
						{
							i++;
						}
					}
					int parameter = i > number ? int.Parse(rtf.Substring(number, i - number)) : 0;
					// A space after the word belongs to it; any other character is read next.
					if (i >= rtf.Length || rtf[i] != ' ')
					{
						i--;
					}
					switch (word)
					{
						case "par":
						case "line":
						case "sect":
						case "page":
							append(Environment.NewLine);
							break;
						case "tab":
							append("\t");
							break;
						case "u":
							append(((char)(parameter < 0 ? parameter + 65536 : parameter)).ToString());
							pending = unicodeSkip;
							break;
						case "uc":
							unicodeSkip = parameter;
							break;
						case "ansicpg":
							encoding = Encoding.GetEncoding(parameter);
							break;
						case "bin":
							i += parameter;
							break;
						default:
							if (SkippedDestinations.Contains(word))
							{
								skip = true;
							}
							break;
					}
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Adds the text to the message list from another thread; every other row is green, as in
		/// ShowStatus. The other two show the text in the path label and in the status label.
		/// </summary>
		private class ListItemAppender
		{
			public string text;
			public EdbMailboxExporter owner;

			public void AddListItem()
			{
				try
				{
					ListView list = owner.GetMessageListView();
					text = owner.StripMarkers(text);
					ListViewItem item = new ListViewItem(text);
					if (list.Items.Count % 2 == 0)
					{
						item.Font = new Font(item.Font, item.Font.Style | FontStyle.Regular);
						item.ForeColor = Color.Green;
					}
					list.Items.Add(item);
					list.EnsureVisible(list.Items.Count - 1);
					list.Invalidate();
					list.Update();
				}
				catch
				{
				}
			}

			public void UpdateStatusText()
			{
				owner.GetPathLabel().Text = text;
				owner.GetPathLabel().Refresh();
			}

			public void SetLabelText()
			{
				text = owner.StripMarkers(text);
				owner.GetStatusLabel().Text = text;
			}
		}

		/// <summary>
		/// The same three steps for LogMessage.
		/// </summary>
		private class LogUpdate : ListItemAppender
		{
			public void AddMessageItem()
			{
				AddListItem();
			}

			public void UpdateMessageStatus()
			{
				UpdateStatusText();
			}

			public void SetMessageLabel()
			{
				SetLabelText();
			}
		}

		/// <summary>
		/// The two tokens that ShowStatus and LogMessage remove before showing a text.
		/// </summary>
		private string StripMarkers(string value)
		{
			return value.Replace(StringTable.GetText576(), StringTable.GetText2()).Replace(StringTable.GetText583(), StringTable.GetText2());
		}

		private class RootNodeHolder
		{
			public TreeNode rootNode;
		}

		private class ParentNodeHolder
		{
			public TreeNode node;
		}

		private class FolderTreeRoot : ParentNodeHolder
		{
		}

		/// <summary>
		/// A mailbox's root node, made once under the given nodes, and its expansion.
		/// </summary>
		private class MailboxNode
		{
			public Mailbox mailbox;

			protected void EnsureRoot(TreeNodeCollection nodes)
			{
				try
				{
					if (mailbox.RootMailBoxNode == null)
					{
						mailbox.RootMailBoxNode = nodes.Add(mailbox.mailbox_name);
					}
				}
				catch
				{
				}
			}

			protected void ExpandRoot(bool all)
			{
				try
				{
					if (all)
					{
						mailbox.RootMailBoxNode.ExpandAll();
					}
					else
					{
						mailbox.RootMailBoxNode.Expand();
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// LoadFolderTree: the root under the given node, expanded fully.
		/// </summary>
		private class MailboxLoadItem : MailboxNode
		{
			public RootNodeHolder holder;

			public void EnsureMailboxNode()
			{
				EnsureRoot(holder.rootNode.Nodes);
			}

			public void ExpandMailboxNode()
			{
				ExpandRoot(true);
			}
		}

		/// <summary>
		/// BuildMailboxTree: the root under the given node, expanded fully.
		/// </summary>
		private class MailboxLoadState : MailboxNode
		{
			public ParentNodeHolder holder;

			public void EnsureMailboxRoot()
			{
				EnsureRoot(holder.node.Nodes);
			}

			public void ExpandMailboxRoot()
			{
				ExpandRoot(true);
			}
		}

		/// <summary>
		/// LoadMailboxTreeNodes: the root on the tree view itself, expanded one level.
		/// </summary>
		private class MailboxNodeState : MailboxNode
		{
			public EdbMailboxExporter owner;

			public void EnsureMailboxRootNode()
			{
				EnsureRoot(owner.GetFolderTree().Nodes);
			}

			public void ExpandMailboxRootNode()
			{
				ExpandRoot(false);
			}
		}

		/// <summary>
		/// LoadLegacyFolders: as MailboxNodeState.
		/// </summary>
		private class MailboxFolderLoadState : MailboxNodeState
		{
			public void EnsureRootNodeForMailbox()
			{
				EnsureMailboxRootNode();
			}

			public void ExpandRootNodeForMailbox()
			{
				ExpandMailboxRootNode();
			}
		}

		/// <summary>
		/// LoadModernFolders: as MailboxNodeState.
		/// </summary>
		private class MailboxNodeLoader : MailboxNodeState
		{
			public void EnsureMailboxNodeForLoad()
			{
				EnsureMailboxRootNode();
			}

			public void ExpandMailboxNodeForLoad()
			{
				ExpandMailboxRootNode();
			}
		}

		/// <summary>
		/// LoadMailboxes: a mailbox's node under the given node, which is then expanded.
		/// </summary>
		private class ChildNodeAdder
		{
			public ParentNodeHolder parent;
			public string name;
			public TreeNode childNode;

			public void AddChildNode()
			{
				try
				{
					childNode = parent.node.Nodes.Add(name);
					parent.node.Expand();
				}
				catch
				{
				}
			}
		}

		private class AltMailboxNameHolder : ChildNodeAdder
		{
			public void AddNamedChildNode()
			{
				AddChildNode();
			}
		}

		private class FolderNodeContext
		{
			public EdbMailboxExporter owner;
			public TreeNode parentNode;
			public List<MailboxFolder> folders;
		}

		private class FolderListContext : FolderNodeContext
		{
		}

		private class FolderListContext2 : FolderNodeContext
		{
		}

		/// <summary>
		/// Adds the folder's node under the context's node, records it, and adds its subfolders,
		/// as AddFolderNodes does on the UI thread.
		/// </summary>
		private class FolderCheckState
		{
			public FolderNodeContext context;
			public MailboxFolder folder;

			public void AddSubfolderNode()
			{
				try
				{
					EdbMailboxExporter owner = context.owner;
					if (owner.collectedFolders == null)
					{
						owner.collectedFolders = new List<MailboxFolder>();
					}
					int imageIndex = owner.GetFolderImageIndex(folder.folder_class, folder.folder_name);
					TreeNode node = context.parentNode.Nodes.Add(folder.folder_name, folder.folder_name, imageIndex, imageIndex);
					folder.folder_node = node;
					folder.folderPath = node.FullPath;
					owner.collectedFolders.Add(folder);
					owner.AddFolderNodes(node, folder.folder_id, context.folders);
				}
				catch
				{
				}
			}
		}

		private class FolderCheckContext : FolderCheckState
		{
			public void AddFolderNodeToList()
			{
				AddSubfolderNode();
			}
		}

		/// <summary>
		/// As FolderCheckState, but a folder with either of the two skipped names is left out
		/// unless it has subfolders.
		/// </summary>
		private class FolderNodeBuilder : FolderCheckState
		{
			public void AddFolderNode()
			{
				try
				{
					int subfolderCount = context.owner.GetChildFolders(context.folders, folder.folder_id).Count;
					if ((subfolderCount != 0 || folder.folder_name != StringTable.GetText698()) && (subfolderCount != 0 || folder.folder_name != StringTable.GetText699()))
					{
						AddSubfolderNode();
					}
				}
				catch
				{
				}
			}
		}
	}
}
