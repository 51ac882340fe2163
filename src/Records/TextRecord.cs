/*
 * Holds eight mutable strings, each behind a property that stores and returns its own field with
 * no validation or conversion.
 */
namespace App.Records
{
	public class TextRecord
	{
		/// <summary>
		/// Every field stays null until its setter runs, since nothing initialises it.
		/// </summary>
		private string startDate;

		private string value2;

		private string value3;

		private string title;

		private string subject;

		private string body;

		private string value7;

		private string dueDate;

		/// <summary>
		/// Dates are kept as raw strings; nothing here parses them or checks that StartDate
		/// precedes DueDate.
		/// </summary>
		public string StartDate
		{
			get { return startDate; }
			set { startDate = value; }
		}

		public string Value2
		{
			get { return value2; }
			set { value2 = value; }
		}

		public string Value3
		{
			get { return value3; }
			set { value3 = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		public string Body
		{
			get { return body; }
			set { body = value; }
		}

		public string Value7
		{
			get { return value7; }
			set { value7 = value; }
		}

		public string DueDate
		{
			get { return dueDate; }
			set { dueDate = value; }
		}
	}
}
