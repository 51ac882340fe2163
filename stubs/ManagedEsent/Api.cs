// Stands in for ManagedEsent's Api over Windows' esent.dll: the calls the program makes, done by the read-only
// engine of Engine.cs on the database that JetAttachDatabase reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Isam.Esent.Interop
{
	public static class Api
	{
		public static void JetAttachDatabase(JET_SESID sesid, string database, AttachDatabaseGrbit grbit)
		{
			Database file = Database.Load(database);
			if (file.PageSize != SystemParameters.DatabasePageSize)
			{
				throw new EsentErrorException("PageSizeMismatch", "The database page size " + file.PageSize + " does not match the engine's " + SystemParameters.DatabasePageSize);
			}
			sesid.Session.Instance.Attached[Path.GetFullPath(database)] = file;
		}

		public static void JetOpenDatabase(JET_SESID sesid, string database, string connect, out JET_DBID dbid, OpenDatabaseGrbit grbit)
		{
			Database file;
			if (!sesid.Session.Instance.Attached.TryGetValue(Path.GetFullPath(database), out file))
			{
				throw new EsentErrorException("DatabaseNotFound", "The database is not attached: " + database);
			}
			dbid = new JET_DBID { Database = file };
		}

		public static IEnumerable<string> GetTableNames(JET_SESID sesid, JET_DBID dbid)
		{
			return dbid.Database.Tables.Select(t => t.Name).ToList();
		}

		public static IEnumerable<ColumnInfo> GetTableColumns(JET_SESID sesid, JET_DBID dbid, string tablename)
		{
			return dbid.Database.GetTable(tablename).Columns.ToList();
		}

		public static IEnumerable<IndexInfo> GetTableIndexes(JET_SESID sesid, JET_DBID dbid, string tablename)
		{
			return dbid.Database.GetTable(tablename).Indexes.ToList();
		}

		/// <summary>
		/// Sets the index the cursor follows (the file's order for no name) and moves to its first entry.
		/// </summary>
		public static void JetSetCurrentIndex(JET_SESID sesid, JET_TABLEID tableid, string index)
		{
			Table table = tableid.Table;
			table.Index = null;
			table.Order = Enumerable.Range(0, table.Data.Rows.Count).ToArray();
			if (!string.IsNullOrEmpty(index))
			{
				table.Index = table.Data.Indexes.FirstOrDefault(i => string.Equals(i.Name, index, StringComparison.OrdinalIgnoreCase));
				if (table.Index == null)
				{
					throw new EsentErrorException("IndexNotFound", "No such index: " + index);
				}
				table.Order = table.Order.OrderBy(table.RowKey, Comparer<List<byte[]>>.Create(Database.CompareKeys)).ToArray();
			}
			table.Position = 0;
			table.Key = null;
		}

		/// <summary>
		/// Adds the value of the next key column of the current index to the key (a new key with NewKey).
		/// </summary>
		public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, byte[] data, MakeKeyGrbit grbit)
		{
			Table table = tableid.Table;
			if ((grbit & MakeKeyGrbit.NewKey) != 0)
			{
				table.Key = new List<byte[]>();
			}
			if (table.Key == null)
			{
				throw new EsentErrorException("KeyNotMade", "No key has been started");
			}
			if (table.Index == null)
			{
				throw new EsentErrorException("NoCurrentIndex", "No index is set on the cursor");
			}
			if (table.Key.Count >= table.Index.IndexSegments.Count)
			{
				throw new EsentErrorException("KeyIsMade", "The current index has no further key column");
			}
			table.Key.Add(Database.KeySegment(data, table.Index.IndexSegments[table.Key.Count].Column));
		}

		public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, int data, MakeKeyGrbit grbit)
		{
			MakeKey(sesid, tableid, BitConverter.GetBytes(data), grbit);
		}

		/// <summary>
		/// Moves to the first entry of the current index whose key equals (SeekEQ) or follows (SeekGE) the
		/// key made; false when there is none.
		/// </summary>
		public static bool TrySeek(JET_SESID sesid, JET_TABLEID tableid, SeekGrbit grbit)
		{
			Table table = tableid.Table;
			List<byte[]> key = table.Key;
			if (key == null)
			{
				throw new EsentErrorException("KeyNotMade", "No key has been made");
			}
			table.Key = null;
			for (int i = 0; i < table.Order.Length; i++)
			{
				int compared = Database.CompareKeys(table.RowKey(table.Order[i]), key);
				if (compared >= 0)
				{
					if (compared > 0 && grbit == SeekGrbit.SeekEQ)
					{
						return false;
					}
					table.Position = i;
					return true;
				}
			}
			return false;
		}

		public static void MoveBeforeFirst(JET_SESID sesid, JET_TABLEID tableid)
		{
			tableid.Table.Position = -1;
		}

		public static bool TryMoveNext(JET_SESID sesid, JET_TABLEID tableid)
		{
			Table table = tableid.Table;
			if (table.Position < table.Order.Length)
			{
				table.Position++;
			}
			return table.Position < table.Order.Length;
		}

		/// <summary>
		/// A read-ahead hint for a scan; the engine holds the whole file, so there is nothing to read ahead.
		/// </summary>
		public static void JetSetTableSequential(JET_SESID sesid, JET_TABLEID tableid, SetTableSequentialGrbit grbit)
		{
		}

		public static void JetResetTableSequential(JET_SESID sesid, JET_TABLEID tableid, ResetTableSequentialGrbit grbit)
		{
		}

		public static byte[] RetrieveColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = tableid.Table.Current(columnid);
			return data == null ? null : (byte[])data.Clone();
		}

		public static string RetrieveColumnAsString(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, Encoding encoding)
		{
			byte[] data = tableid.Table.Current(columnid);
			return data == null ? null : encoding.GetString(data);
		}

		public static bool? RetrieveColumnAsBoolean(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 1);
			return data == null ? (bool?)null : data[0] != 0;
		}

		public static byte? RetrieveColumnAsByte(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 1);
			return data == null ? (byte?)null : data[0];
		}

		public static short? RetrieveColumnAsInt16(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 2);
			return data == null ? (short?)null : BitConverter.ToInt16(data, 0);
		}

		public static ushort? RetrieveColumnAsUInt16(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 2);
			return data == null ? (ushort?)null : BitConverter.ToUInt16(data, 0);
		}

		public static int? RetrieveColumnAsInt32(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 4);
			return data == null ? (int?)null : BitConverter.ToInt32(data, 0);
		}

		public static uint? RetrieveColumnAsUInt32(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 4);
			return data == null ? (uint?)null : BitConverter.ToUInt32(data, 0);
		}

		public static long? RetrieveColumnAsInt64(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 8);
			return data == null ? (long?)null : BitConverter.ToInt64(data, 0);
		}

		public static float? RetrieveColumnAsFloat(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 4);
			return data == null ? (float?)null : BitConverter.ToSingle(data, 0);
		}

		public static double? RetrieveColumnAsDouble(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 8);
			return data == null ? (double?)null : BitConverter.ToDouble(data, 0);
		}

		public static DateTime? RetrieveColumnAsDateTime(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 8);
			return data == null ? (DateTime?)null : DateTime.FromOADate(BitConverter.ToDouble(data, 0));
		}

		public static Guid? RetrieveColumnAsGuid(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid)
		{
			byte[] data = RetrieveFixed(tableid, columnid, 16);
			return data == null ? (Guid?)null : new Guid(data);
		}

		/// <summary>
		/// The current row's value of a fixed-size column; a value of another size is a column of another type.
		/// </summary>
		private static byte[] RetrieveFixed(JET_TABLEID tableid, JET_COLUMNID columnid, int size)
		{
			byte[] data = tableid.Table.Current(columnid);
			if (data != null && data.Length != size)
			{
				throw new EsentErrorException("InvalidColumnType", "The column's value is not " + size + " bytes long");
			}
			return data;
		}
	}
}
