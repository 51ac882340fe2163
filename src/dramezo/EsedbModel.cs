using System.Collections;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;

namespace dramezo
{
	/// <summary>
	/// A table of the database: its name and the id derived from it.
	/// </summary>
	public class Esedb_table_info
	{
		public string Table_Name { get; set; }
		public string table_id { get; set; }
	}

	/// <summary>
	/// One record read: a table per column, column name to its value as text.
	/// </summary>
	public class Esedb_Data_Rows
	{
		public List<Hashtable> Rows { get; set; }
	}

	/// <summary>
	/// A column of a table under its name.
	/// </summary>
	public class Esedb_table_column_info
	{
		public string Column_Name { get; set; }
		public ColumnInfo columnInfo { get; set; }
	}

	/// <summary>
	/// An index of a table.
	/// </summary>
	public class Esedb_table_column_index
	{
		public IndexInfo index { get; set; }
	}

	/// <summary>
	/// A key column of an index.
	/// </summary>
	public class Esedb_table_column_index_segment
	{
		public IndexSegment segment { get; set; }
	}
}
