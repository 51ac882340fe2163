namespace App.Records
{
	/// <summary>
	/// Plain holder of eight independent strings with no validation; every field starts as null
	/// until set, so readers must handle null rather than assume empty text.
	/// </summary>
	public class TextRecord
	{
		private string text1;

		private string text2;

		private string text3;

		private string text4;

		private string text5;

		private string text6;

		private string text7;

		private string text8;

		/// <summary>
		/// Setters store the value as given, including null or empty strings.
		/// </summary>
		public string StartDate
		{
			get { return text1; }
			set { text1 = value; }
		}

		public string Value2
		{
			get { return text2; }
			set { text2 = value; }
		}

		public string Value3
		{
			get { return text3; }
			set { text3 = value; }
		}

		public string Title
		{
			get { return text4; }
			set { text4 = value; }
		}

		public string Subject
		{
			get { return text5; }
			set { text5 = value; }
		}

		public string Body
		{
			get { return text6; }
			set { text6 = value; }
		}

		public string Value7
		{
			get { return text7; }
			set { text7 = value; }
		}

		public string DueDate
		{
			get { return text8; }
			set { text8 = value; }
		}
	}
}
