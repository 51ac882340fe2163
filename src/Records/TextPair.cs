/*
 * Mutable pair of strings, primary and secondary, with no logic; both stay null until a caller
 * sets them.
 */
namespace App.Records
{
	public class TextPair
	{
		private string primaryText;

		private string secondaryText;

		public string PrimaryText
		{
			get
			{
				return this.primaryText;
			}
			set
			{
				this.primaryText = value;
			}
		}

		public string SecondaryText
		{
			get
			{
				return this.secondaryText;
			}
			set
			{
				this.secondaryText = value;
			}
		}

		public TextPair()
		{
		}
	}
}
