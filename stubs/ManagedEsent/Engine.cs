// Stands in for ManagedEsent's Instance, Session, Table and SystemParameters over Windows' esent.dll: a read-only
// engine over a database file in a plain XML format of its own (see Database below).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Isam.Esent.Interop.Vista;

namespace Microsoft.Isam.Esent.Interop
{
	public static class SystemParameters
	{
		/// <summary>
		/// The engine's page size: a database whose page size differs does not attach.
		/// </summary>
		public static int DatabasePageSize { get; set; }
	}

	public class InstanceParameters
	{
		public bool Recovery { get; set; } = true;
	}

	public class Instance
	{
		internal readonly Dictionary<string, Database> Attached = new Dictionary<string, Database>();

		public Instance(string name)
		{
		}

		public InstanceParameters Parameters { get; } = new InstanceParameters();

		/// <summary>
		/// Starts the engine: a database is read whole when it is attached, so there are no logs to replay.
		/// </summary>
		public void Init()
		{
		}

		public void Close()
		{
			Attached.Clear();
		}

		public static implicit operator JET_INSTANCE(Instance instance)
		{
			return new JET_INSTANCE { Instance = instance };
		}
	}

	public class Session : IDisposable
	{
		internal readonly Instance Instance;

		public Session(JET_INSTANCE instance)
		{
			Instance = instance.Instance;
		}

		public void Dispose()
		{
		}

		public static implicit operator JET_SESID(Session session)
		{
			return new JET_SESID { Session = session };
		}
	}

	/// <summary>
	/// A cursor on a table: the rows in the current index's order (the file's order when no index is set),
	/// the place in that order and the key being made.
	/// </summary>
	public class Table : IDisposable
	{
		internal readonly TableData Data;
		internal IndexInfo Index;
		internal int[] Order;
		internal int Position = -1;
		internal List<byte[]> Key;

		public Table(JET_SESID sesid, JET_DBID dbid, string name, OpenTableGrbit grbit)
		{
			Data = dbid.Database.GetTable(name);
			Order = Enumerable.Range(0, Data.Rows.Count).ToArray();
			JetTableid = new JET_TABLEID { Table = this };
		}

		public string Name => Data.Name;

		public JET_TABLEID JetTableid { get; }

		public void Dispose()
		{
		}

		public static implicit operator JET_TABLEID(Table table)
		{
			return table.JetTableid;
		}

		internal byte[] Current(JET_COLUMNID columnid)
		{
			if (Position < 0 || Position >= Order.Length)
			{
				throw new EsentErrorException("NoCurrentRecord", "The cursor is not on a record");
			}
			return Data.Rows[Order[Position]][columnid.Value];
		}

		/// <summary>
		/// A row's key in the current index: one segment per key column.
		/// </summary>
		internal List<byte[]> RowKey(int row)
		{
			return Index.IndexSegments.Select(s => Database.KeySegment(Data.Rows[row][s.Column.Columnid.Value], s.Column)).ToList();
		}
	}

	/// <summary>
	/// A database file, read whole. Its format: a root element database with attribute pageSize, holding
	/// table elements (attribute name), each with column elements (name; type, a JET_coltyp or VistaColtyp
	/// name; cp for text: 1200 for UTF-16, otherwise 1252), index elements (name; key, its key columns
	/// separated by commas, ascending) and row elements in the table's own order. A row holds v elements: c
	/// names the column, the text is the value (numbers and dates in invariant form, Bit as true or false, a
	/// GUID in its usual form, binary as hex); a column without a v is null.
	/// </summary>
	internal class Database
	{
		internal int PageSize;
		internal readonly List<TableData> Tables = new List<TableData>();

		internal static Database Load(string path)
		{
			if (!File.Exists(path))
			{
				throw new EsentErrorException("FileNotFound", "File not found: " + path);
			}
			Database database = new Database();
			try
			{
				XElement root = XDocument.Load(path).Root;
				if (root.Name != "database")
				{
					throw new XmlException("The root element is not database.");
				}
				database.PageSize = (int)root.Attribute("pageSize");
				foreach (XElement table in root.Elements("table"))
				{
					database.Tables.Add(new TableData(table));
				}
			}
			catch (Exception e)
			{
				throw new EsentErrorException("DatabaseCorrupted", "Not a database file: " + path + ": " + e.Message);
			}
			return database;
		}

		internal TableData GetTable(string name)
		{
			TableData table = Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
			if (table == null)
			{
				throw new EsentErrorException("ObjectNotFound", "No such table or object: " + name);
			}
			return table;
		}

		/// <summary>
		/// The stored size of a fixed-size column type; 0 for text and binary.
		/// </summary>
		internal static int Size(JET_coltyp coltyp)
		{
			switch (coltyp)
			{
				case JET_coltyp.Bit:
				case JET_coltyp.UnsignedByte:
					return 1;
				case JET_coltyp.Short:
				case VistaColtyp.UnsignedShort:
					return 2;
				case JET_coltyp.Long:
				case JET_coltyp.IEEESingle:
				case VistaColtyp.UnsignedLong:
					return 4;
				case JET_coltyp.Currency:
				case JET_coltyp.IEEEDouble:
				case JET_coltyp.DateTime:
				case VistaColtyp.LongLong:
					return 8;
				case VistaColtyp.GUID:
					return 16;
				default:
					return 0;
			}
		}

		internal static bool IsText(JET_coltyp coltyp)
		{
			return coltyp == JET_coltyp.Text || coltyp == JET_coltyp.LongText;
		}

		internal static Encoding TextEncoding(JET_CP cp)
		{
			return cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.GetEncoding(1252);
		}

		/// <summary>
		/// A value as the engine stores it: numbers little-endian, a date as an OLE Automation date, Bit as
		/// 0 or 0xFF, text in the column's code page.
		/// </summary>
		internal static byte[] ToBytes(string text, ColumnInfo column)
		{
			CultureInfo invariant = CultureInfo.InvariantCulture;
			switch (column.Coltyp)
			{
				case JET_coltyp.Bit:
					return new byte[] { (byte)(bool.Parse(text) ? 0xFF : 0) };
				case JET_coltyp.UnsignedByte:
					return new byte[] { byte.Parse(text, invariant) };
				case JET_coltyp.Short:
					return BitConverter.GetBytes(short.Parse(text, invariant));
				case JET_coltyp.Long:
					return BitConverter.GetBytes(int.Parse(text, invariant));
				case JET_coltyp.Currency:
				case VistaColtyp.LongLong:
					return BitConverter.GetBytes(long.Parse(text, invariant));
				case JET_coltyp.IEEESingle:
					return BitConverter.GetBytes(float.Parse(text, invariant));
				case JET_coltyp.IEEEDouble:
					return BitConverter.GetBytes(double.Parse(text, invariant));
				case JET_coltyp.DateTime:
					return BitConverter.GetBytes(DateTime.Parse(text, invariant).ToOADate());
				case VistaColtyp.UnsignedShort:
					return BitConverter.GetBytes(ushort.Parse(text, invariant));
				case VistaColtyp.UnsignedLong:
					return BitConverter.GetBytes(uint.Parse(text, invariant));
				case VistaColtyp.GUID:
					return new Guid(text).ToByteArray();
				case JET_coltyp.Text:
				case JET_coltyp.LongText:
					return TextEncoding(column.Cp).GetBytes(text);
				default:
					string hex = string.Concat(text.Where(c => !char.IsWhiteSpace(c)));
					return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
			}
		}

		/// <summary>
		/// One key segment, made so that segments compare byte by byte as their values sort: null is empty
		/// and comes first; any other value is 0x7F then the value, numbers big-endian with the sign turned
		/// over, text upper-cased.
		/// </summary>
		internal static byte[] KeySegment(byte[] data, ColumnInfo column)
		{
			if (data == null)
			{
				return new byte[0];
			}
			JET_coltyp coltyp = column.Coltyp;
			byte[] key = data;
			if (IsText(coltyp))
			{
				key = Encoding.BigEndianUnicode.GetBytes(TextEncoding(column.Cp).GetString(data).ToUpperInvariant());
			}
			else if (Size(coltyp) != 0 && coltyp != VistaColtyp.GUID)
			{
				if (data.Length != Size(coltyp))
				{
					throw new EsentErrorException("InvalidBufferSize", "The key does not fit column " + column.Name);
				}
				key = data.Reverse().ToArray();
				bool floating = coltyp == JET_coltyp.IEEESingle || coltyp == JET_coltyp.IEEEDouble || coltyp == JET_coltyp.DateTime;
				if (floating && key[0] >= 0x80)
				{
					key = key.Select(b => (byte)~b).ToArray();
				}
				else if (floating || coltyp == JET_coltyp.Short || coltyp == JET_coltyp.Long || coltyp == JET_coltyp.Currency || coltyp == VistaColtyp.LongLong)
				{
					key[0] ^= 0x80;
				}
			}
			return new byte[] { 0x7F }.Concat(key).ToArray();
		}

		/// <summary>
		/// Compares two keys segment by segment, over the segments both have.
		/// </summary>
		internal static int CompareKeys(IList<byte[]> a, IList<byte[]> b)
		{
			for (int i = 0; i < a.Count && i < b.Count; i++)
			{
				for (int j = 0; j < a[i].Length && j < b[i].Length; j++)
				{
					if (a[i][j] != b[i][j])
					{
						return a[i][j].CompareTo(b[i][j]);
					}
				}
				if (a[i].Length != b[i].Length)
				{
					return a[i].Length.CompareTo(b[i].Length);
				}
			}
			return 0;
		}
	}

	internal class TableData
	{
		internal readonly string Name;
		internal readonly List<ColumnInfo> Columns = new List<ColumnInfo>();
		internal readonly List<IndexInfo> Indexes = new List<IndexInfo>();
		internal readonly List<byte[][]> Rows = new List<byte[][]>();

		internal TableData(XElement table)
		{
			Name = (string)table.Attribute("name");
			foreach (XElement column in table.Elements("column"))
			{
				string type = (string)column.Attribute("type");
				JET_coltyp coltyp;
				if (!Enum.TryParse(type, out coltyp))
				{
					coltyp = (JET_coltyp)typeof(VistaColtyp).GetField(type).GetValue(null);
				}
				int cp = (int?)column.Attribute("cp") ?? (Database.IsText(coltyp) ? 1252 : 0);
				Columns.Add(new ColumnInfo((string)column.Attribute("name"), new JET_COLUMNID { Value = Columns.Count }, coltyp, (JET_CP)cp));
			}
			foreach (XElement index in table.Elements("index"))
			{
				List<IndexSegment> segments = ((string)index.Attribute("key")).Split(',').Select(name => new IndexSegment(GetColumn(name.Trim()))).ToList();
				Indexes.Add(new IndexInfo((string)index.Attribute("name"), segments));
			}
			foreach (XElement row in table.Elements("row"))
			{
				byte[][] values = new byte[Columns.Count][];
				foreach (XElement value in row.Elements("v"))
				{
					ColumnInfo column = GetColumn((string)value.Attribute("c"));
					values[column.Columnid.Value] = Database.ToBytes(value.Value, column);
				}
				Rows.Add(values);
			}
		}

		private ColumnInfo GetColumn(string name)
		{
			ColumnInfo column = Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
			if (column == null)
			{
				throw new EsentErrorException("ColumnNotFound", "No such column: " + name);
			}
			return column;
		}
	}
}
