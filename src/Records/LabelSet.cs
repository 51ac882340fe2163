/*
 * Holds four mutable strings, each behind a property that reads and writes its own field without
 * checks, so fields stay null until set.
 */
namespace App.Records
{
	public class LabelSet
	{
		private string value1;

		private string value2;

		private string body;

		private string subject;

		public string Value1
		{
			get { return value1; }
			set { value1 = value; }
		}

		public string Value2
		{
			get { return value2; }
			set { value2 = value; }
		}

		public string Body
		{
			get { return body; }
			set { body = value; }
		}

		public string Subject
		{
			get { return subject; }
			set { subject = value; }
		}
	}
}
