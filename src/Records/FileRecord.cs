/*
 * Plain data holder of ten string fields describing one file; every setter stores its value
 * unchanged, and nothing validates the fields or links them to each other.
 */
using System;
using System.Windows.Forms;

namespace App.Records
{
	public class FileRecord
	{
		private string title;

		private string author;

		private string publisher;

		private string version;

		/// <summary>
		/// Size is kept as text rather than a number, so any unit or formatting is chosen by
		/// callers.
		/// </summary>
		private string size;

		private string path;

		private string comment;

		private string category;

		/// <summary>
		/// Tags is a single string; nothing here splits it or defines a separator.
		/// </summary>
		private string tags;

		private string notes;

		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}

		public string Author
		{
			get
			{
				return this.author;
			}
			set
			{
				this.author = value;
			}
		}

		public string Publisher
		{
			get
			{
				return this.publisher;
			}
			set
			{
				this.publisher = value;
			}
		}

		public string Version
		{
			get
			{
				return this.version;
			}
			set
			{
				this.version = value;
			}
		}

		public string Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}

		public string Path
		{
			get
			{
				return this.path;
			}
			set
			{
				this.path = value;
			}
		}

		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}

		public string Category
		{
			get
			{
				return this.category;
			}
			set
			{
				this.category = value;
			}
		}

		public string Tags
		{
			get
			{
				return this.tags;
			}
			set
			{
				this.tags = value;
			}
		}

		public string Notes
		{
			get
			{
				return this.notes;
			}
			set
			{
				this.notes = value;
			}
		}

		/// <summary>
		/// Leaves every field null; callers fill the properties one by one after construction.
		/// </summary>
		public FileRecord()
		{
		}
	}
}
