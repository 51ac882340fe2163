namespace App.Records
{
	/// <summary>
	/// Four independent strings, each null until assigned; setters accept any value unchecked.
	/// </summary>
	public class LabelSet
	{
		private string label1;

		private string label2;

		private string label3;

		private string label4;

		public string Value1
		{
			get { return label1; }
			set { label1 = value; }
		}

		public string Value2
		{
			get { return label2; }
			set { label2 = value; }
		}

		public string Body
		{
			get { return label3; }
			set { label3 = value; }
		}

		public string Subject
		{
			get { return label4; }
			set { label4 = value; }
		}
	}
}
