// Stands in for ManagedEsent's handles, enums, column and index descriptions and errors (Microsoft.Isam.Esent,
// Microsoft.Isam.Esent.Interop, Microsoft.Isam.Esent.Interop.Vista); the enum values are ESE's own.
using System;
using System.Collections.Generic;

namespace Microsoft.Isam.Esent
{
	public class EsentException : Exception
	{
		public EsentException(string message) : base(message)
		{
		}
	}
}

namespace Microsoft.Isam.Esent.Interop
{
	/// <summary>
	/// An engine error, named as ESE names it (for example JET_errObjectNotFound).
	/// </summary>
	public class EsentErrorException : EsentException
	{
		public EsentErrorException(string error, string description) : base(description + " (JET_err" + error + ")")
		{
		}
	}

	public struct JET_INSTANCE
	{
		internal Instance Instance;
	}

	public struct JET_SESID
	{
		internal Session Session;
	}

	public struct JET_DBID
	{
		internal Database Database;
	}

	public struct JET_TABLEID
	{
		internal Table Table;
	}

	public struct JET_COLUMNID
	{
		internal int Value;
	}

	public enum JET_coltyp
	{
		Bit = 1, UnsignedByte = 2, Short = 3, Long = 4, Currency = 5, IEEESingle = 6, IEEEDouble = 7,
		DateTime = 8, Binary = 9, Text = 10, LongBinary = 11, LongText = 12
	}

	/// <summary>
	/// Only Unicode is named in this stub, while the library's JET_CP also names None (0) and ASCII
	/// (1252), so a 1252 column here carries an unnamed value.
	/// </summary>
	public enum JET_CP
	{
		Unicode = 1200
	}

	public enum OpenTableGrbit { ReadOnly = 0x4 }

	public enum AttachDatabaseGrbit { ReadOnly = 0x1 }

	public enum OpenDatabaseGrbit { ReadOnly = 0x1 }

	public enum MakeKeyGrbit { NewKey = 0x1 }

	public enum SeekGrbit { SeekEQ = 0x1, SeekGE = 0x8 }

	public enum SetTableSequentialGrbit { None = 0 }

	public enum ResetTableSequentialGrbit { None = 0 }

	public sealed class ColumnInfo
	{
		internal ColumnInfo(string name, JET_COLUMNID columnid, JET_coltyp coltyp, JET_CP cp)
		{
			Name = name;
			Columnid = columnid;
			Coltyp = coltyp;
			Cp = cp;
		}

		public string Name { get; }

		public JET_COLUMNID Columnid { get; }

		public JET_coltyp Coltyp { get; }

		public JET_CP Cp { get; }
	}

	/// <summary>
	/// The library's IndexSegment exposes ColumnName, Coltyp, IsAscending and IsASCII; this stub
	/// keeps only an internal column.
	/// </summary>
	public sealed class IndexSegment
	{
		internal IndexSegment(ColumnInfo column)
		{
			Column = column;
		}

		internal ColumnInfo Column { get; }
	}

	public sealed class IndexInfo
	{
		internal IndexInfo(string name, IList<IndexSegment> segments)
		{
			Name = name;
			IndexSegments = segments;
		}

		public string Name { get; }

		public IList<IndexSegment> IndexSegments { get; }
	}
}

namespace Microsoft.Isam.Esent.Interop.Vista
{
	public static class VistaColtyp
	{
		public const JET_coltyp UnsignedLong = (JET_coltyp)14;
		public const JET_coltyp LongLong = (JET_coltyp)15;
		public const JET_coltyp GUID = (JET_coltyp)16;
		public const JET_coltyp UnsignedShort = (JET_coltyp)17;
	}
}
